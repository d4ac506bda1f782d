namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// InitBook's BookTripType
    /// </summary>
    public enum BookType
    {
        /// <summary>
        /// Keep the explicit 0, since Normal is also the enum's default value.
        /// </summary>
        Normal = 0
    }
}
