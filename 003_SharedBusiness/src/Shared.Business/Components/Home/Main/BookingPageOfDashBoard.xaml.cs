/*
 * Page code-behind that gives its map control to the booking view model in its binding context and
 * turns off safe-area padding.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingPageOfDashBoard : LfContentPage
    {
        public BookingPageOfDashBoard()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the XAML-defined XMapView exists before it is
            // passed to the view model.
            BindingContext.CastObject<BookingPageViewModel>().UpdateMapInfo(XMapView);
        }

        protected override bool IsUseSafeArea()
        {
            return false;
        }
    }
}
