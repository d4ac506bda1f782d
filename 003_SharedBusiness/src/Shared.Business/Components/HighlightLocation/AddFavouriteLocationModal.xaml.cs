/*
 * Page that passes its constructor parameters, XMap and SearchTextEntry to its view model, and
 * lets that view model handle back presses.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.HighlightLocation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddFavouriteLocationModal : LfContentPage
    {
        public AddFavouriteLocationModal(AddFavouriteLocationParams param)
        {
            InitializeComponent();

            // Runs after InitializeComponent so XMap and SearchTextEntry already exist when passed
            // on.
            BindingContext.CastObject<AddFavouriteLocationModalViewModel>().UpdateParam(param, XMap, SearchTextEntry);
        }

        protected override bool OnBackButtonPressed()
        {
            // True consumes the back press, and false allows the default back navigation.
            return BindingContext.CastObject<AddFavouriteLocationModalViewModel>().BackButtonPressed();
        }
    }
}
