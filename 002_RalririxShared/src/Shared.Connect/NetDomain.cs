namespace Shared.Connect
{
    /// <summary>
    /// Một bộ địa chỉ máy chủ: TCP (IpAddress, Port), Api (Http), trang web (Admin)
    /// </summary>
    public class NetDomain
    {
        public string IpAddress { get; set; }

        public int Port { get; set; }

        public string Http { get; set; }

        public string Admin { get; set; }
    }
}
