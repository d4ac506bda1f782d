using System.Collections.Generic;
using Shared.Connect.Model;

namespace Shared.Connect.Common
{
    /// <summary>
    /// Nhật ký các tin TCP đã gửi và nhận
    /// </summary>
    public static class TcpLogModelUtils
    {
        public static List<TcpLogModel> TcpLogModels { get; } = new List<TcpLogModel>();

        public static void Add(TcpLogModel model)
        {
            lock (TcpLogModels)
            {
                TcpLogModels.Add(model);
            }
        }
    }
}
