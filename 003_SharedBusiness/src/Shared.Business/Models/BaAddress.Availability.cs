namespace Shared.Business.Models
{
    public partial class BaAddress
    {
        /// <summary>
        /// No place chosen yet: no coordinates.
        /// </summary>
        public bool IsEmpty()
        {
            // Gives the same result as IsOrigin.
            return IsOrigin();
        }

        /// <summary>
        /// A place with coordinates and an address.
        /// </summary>
        public bool IsAvailableAddress()
        {
            // Gives the same result as IsAvailable.
            return IsAvailable();
        }
    }
}
