namespace Shared.Core.AddressSearch
{
    /// <summary>
    /// An address of the address search (named by an alias of the driver info view model; no member is used).
    /// </summary>
    public class Address
    {
    }
}
