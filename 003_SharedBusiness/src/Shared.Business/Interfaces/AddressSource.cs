using Shared.Business.Components.Search;

namespace Shared.Business.Interfaces
{
    /// <summary>
    /// Address roles of a search, under the names the place-search providers use
    /// </summary>
    public static class AddressSource
    {
        /// <summary>
        /// The pick-up place: the search's From address
        /// </summary>
        public const SourceSearch PlaceDrop = SourceSearch.From;
    }
}
