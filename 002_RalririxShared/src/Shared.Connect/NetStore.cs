using System.Collections.Generic;
using Shared.Connect.Common;
using Shared.Connect.Model;

namespace Shared.Connect
{
    /// <summary>
    /// Cấu hình kết nối: domain chính (major), domain phụ (minor, lấy từ gateway, được ưu tiên khi có),
    /// ngôn ngữ gửi kèm Api, giờ máy chủ và nhật ký Api
    /// </summary>
    public class NetStore
    {
        public static NetStore Current { get; } = new NetStore();

        private NetDomain _minorDomain;

        public NetDomain MajorDomain { get; private set; } = new NetDomain();

        private NetDomain ActiveDomain => _minorDomain ?? MajorDomain;

        public string IpAddress => ActiveDomain.IpAddress;

        public int Port => ActiveDomain.Port;

        public string Http => ActiveDomain.Http;

        public string Admin => ActiveDomain.Admin;

        /// <summary>
        /// Header Language của Api (mô tả của LocaleLanguage)
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Giờ máy chủ, từ header TimeNow của lần gọi Api gần nhất
        /// </summary>
        public long RealServerTime { get; set; }

        /// <summary>
        /// Ghi log Api ra file thay vì Debug
        /// </summary>
        public bool IsWriteLogApi { get; set; }

        public List<ApiLogModel> ApiLogModels { get; } = new List<ApiLogModel>();

        /// <summary>
        /// Nhật ký bản tin Tcp (giữ ở TcpLogModelUtils)
        /// </summary>
        public List<TcpLogModel> TcpLogModels => TcpLogModelUtils.TcpLogModels;

        /// <summary>
        /// The app's own server, registered at start: a company's server (minor domain) from before is gone until the
        /// load screen registers it again
        /// </summary>
        public void RegistryMajorDomain(string ipAddress, int port, string http, string admin)
        {
            MajorDomain = new NetDomain { IpAddress = ipAddress, Port = port, Http = http, Admin = admin };
            _minorDomain = null;
        }

        public void RegistryMinorDomain(string ipAddress, int port, string http, string admin)
        {
            _minorDomain = new NetDomain { IpAddress = ipAddress, Port = port, Http = http, Admin = admin };
        }

        public static void AddApiLog(ApiLogModel model)
        {
            lock (Current.ApiLogModels)
            {
                Current.ApiLogModels.Add(model);
            }
        }
    }
}
