/*
 * Carries the inputs for the address search page: the search source, an optional favorite search,
 * a title, current and default addresses, the initial search text and a distance. It also holds
 * two callbacks, one that takes an Address with a string and one with no arguments for going back.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using FFImageLoading.Forms;
using Shared.Connect.Model;
using Shared.Core.Widget;
using Shared.Core.Resources;

namespace Shared.Business.Components.Search
{
    public class SearchAddressPageParams
    {
        public SourceSearch Source { get; set; }
        public FavoriteSearch FavoriteSearch { get; set; }
        public string Title { get; set; }
        public Address CurrentAddress { get; set; }
        public Address DefaultAddress { get; set; }
        public Action<Address,string> HandleAddress { get; set; }
        public Action Back { get; set; }
        public string SearchText { get; set; }
        public int Distance { get; set; }
    }
}
