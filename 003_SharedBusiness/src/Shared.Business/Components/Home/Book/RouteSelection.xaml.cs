/*
 * Passes the booking view model and a route-change action to the RouteSelectionViewModel that
 * InitializeComponent sets as the binding context.
 */
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RouteSelection
    {
        public RouteSelection(BookingFragmentViewModel viewModel, System.Action changeRoute)
        {
            InitializeComponent();

            BindingContext.CastObject<RouteSelectionViewModel>().UpdateParam(viewModel, changeRoute);
        }
    }
}
