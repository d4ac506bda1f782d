namespace Shared.Data.Constant
{
    /// <summary>
    /// What a found address shows: place name, address, or place name and address
    /// (setting AUTOCOMPLETE_ADD).
    /// </summary>
    public enum AddressVisibleType
    {
        PlaceNameAndAddress = 2
    }
}
