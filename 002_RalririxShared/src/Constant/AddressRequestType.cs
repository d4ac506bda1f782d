namespace Shared.Connect.Constant
{
    /// <summary>
    /// Nguồn tra cứu địa chỉ
    /// </summary>
    public enum AddressRequestType
    {
        Google = 1,

        ValneFen = 2,
    }
}
