/*
 * Plain data holder pairing a stored history address and favorite search with a type name and
 * placeholder.
 */
using Shared.Business.Storage.Bo;

namespace Shared.Business.Components.Search
{
    public class FavoriteAddressModel
    {
        public AddressHistory AddressHistory { get; set; }
        public string AddressTypeName { get; set; }
        public FavoriteSearch FavoriteSearch { get; set; }
        public string PlaceHolder { get; set; }
    }
}
