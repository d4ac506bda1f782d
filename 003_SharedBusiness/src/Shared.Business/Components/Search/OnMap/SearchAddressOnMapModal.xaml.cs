/*
 * Builds a modal map page and hands the search parameters and its map control to the page's view
 * model.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Search.OnMap
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SearchAddressOnMapModal : LfModalPage
	{
		public SearchAddressOnMapModal(SearchAddressPageParams param)
		{
			InitializeComponent();
			// XMap only exists after InitializeComponent runs, so this call must come after it.
			BindingContext.CastObject<SearchAddressOnMapModalViewModel>().UpdateParam(param, XMap);
		}
	}
}
