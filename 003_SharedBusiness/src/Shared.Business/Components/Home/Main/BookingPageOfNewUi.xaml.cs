/*
 * Code-behind for a booking page: it builds the XAML, passes its map view to the page's
 * BookingPageViewModel, and returns false from IsUseSafeArea.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]    
    public partial class BookingPageOfNewUi
    {
        public BookingPageOfNewUi()
        {
            // This creates XMapView, so the map update below must come after it.
            InitializeComponent();

            var bindingContext = ObjectExtender.CastObject<BookingPageViewModel>(this.BindingContext);
            
            bindingContext.UpdateMapInfo(XMapView);
        }

        protected override bool IsUseSafeArea()
        {
            return false;
        }
    }
}
