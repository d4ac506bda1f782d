/*
 * Carries the data that a caller passes into AddFavouriteLocationModalViewModel.UpdateParam,
 * including the starting and default addresses, the address type, the source and the callbacks run
 * on confirm.
 */
using Shared.Business.Components.Search;
using Shared.Connect.Model;
using Shared.Core.MVVM;
using Shared.Data.RealmEntity;
using System;

namespace Shared.Business.Components.HighlightLocation
{
    public class AddFavouriteLocationParams
    {
        public SourceSearch Source { get; set; }
        public FavoriteSearch FavoriteSearch { get; set; }
        public string Title { get; set; }
        public Address CurrentAddress { get; set; }
        public Address DefaultAddress { get; set; }
        /// <summary>
        /// Called on confirm with the new Address and a string, which the modal passes as empty.
        /// </summary>
        public Action<Address, string> HandleAddress { get; set; }
        public Action Back { get; set; }
        public string SearchText { get; set; }
        public int Distance { get; set; }
        /// <summary>
        /// Home and Company make the name fixed, and any other value uses CustomLocationName.
        /// </summary>
        public AddressHistoryType AddressHistoryType { get; set; }
        public string CustomLocationName { get; set; }
    }
}
