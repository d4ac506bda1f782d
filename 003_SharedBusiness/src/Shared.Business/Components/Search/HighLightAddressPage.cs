/*
 * Builds the page's XAML view, then hands the search parameters to its HighLightAddressViewModel
 * binding context.
 */
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Search
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class HighLightAddressPage : Shared.Core.Widget.LfContentPage
    {
        public HighLightAddressPage (SearchAddressPageParams param)
        {
            InitializeComponent ();
            // Assumes the binding context already holds a HighLightAddressViewModel by this point.
            this.BindingContext.CastObject<HighLightAddressViewModel> ().UpdateParam (param);
        }
    }
}
