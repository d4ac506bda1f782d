/*
 * Plain data for one server entry: which server it is (Key), the company it belongs to, HTTP, TCP
 * and web addresses with the TCP port, and the app name with its two colors.
 */
namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Địa chỉ máy chủ (HostRealmDao maps it from HostRealm)
    /// </summary>
    public class HostRealmEntity
    {
        public int Id { get; set; }
        public HostRealmKey Key { get; set; }
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string HttpDomain { get; set; }
        public string TcpDomain { get; set; }
        /// <summary>
        /// The port that goes with TcpDomain.
        /// </summary>
        public int TcpPort { get; set; }
        public string WebDomain { get; set; }
        public string PrimaryColor { get; set; }
        public string SecondColor { get; set; }
        public string AppName { get; set; }
    }
}
