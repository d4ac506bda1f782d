/*
 * Backs the route picker of the booking screen. The list is built once in the constructor from the
 * active region's routes, each given the active route id. UpdateParam must supply the fragment
 * view model and the change callback before a tap is handled. A tap either shows a message, a
 * popup or a limousine page, or selects the route, updates the list's look and hands the route to
 * the active booking and the booking process.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Limousine;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Book
{
    public class RouteSelectionViewModel : BindableBase
    {
        public BookingFragmentViewModel BookingFragmentViewModel { get; set; }
        private System.Action _changeRoute;

        private ObservableCollection<RoutesModel> _routesList;

        public ObservableCollection<RoutesModel> RoutesList
        {
            get => _routesList;
            set => SetProperty(ref _routesList, value);
        }

        public DelegateCommand<object> ListRouteTapCommand { get; set; }

        public RouteSelectionViewModel()
        {
            ListRouteTapCommand = new DelegateCommand<object>(ListRouteTapExecute, 500);
            GetRouteList();
        }

        public void UpdateParam(BookingFragmentViewModel viewModel,
            System.Action changeRoute)
        {
            _changeRoute = changeRoute;
            this.BookingFragmentViewModel = viewModel;
        }

        private void GetRouteList()
        {
            // With no active route, 0 is passed as the active id; a null region leaves RoutesList
            // null.
            var activeRouteId = SessionStore.ActiveBooked.Route?.RouteId ?? 0;

            RoutesList = SessionStore.ActiveBooked.ActiveRegion?.Routes
                .Select(route => new RoutesModel(route, activeRouteId))
                .ToObservableCollection();
        }

        private async void ListRouteTapExecute(object obj)
        {
            // Only taps on record rows that hold a RoutesModel go on; other row types are ignored.
            if (obj is ItemTappedEventArgs {ItemType: ItemType.Record} eventArgs)
                if (eventArgs.ItemData is RoutesModel {Model: var route})
                {
                    if (route.RouteOption?.RouteActionType == RouteActionType.IsUpdate)
                    {
                        Toast.Show(Shared.Business.Resources.Strings.FeatureIsUnderDevelopment,
                            ToastDuration.Long);
                        return;
                    }

                    // Car booking and self-driving routes show a popup built from the route
                    // option's banner, phone, web link and content instead of selecting the route.
                    if (route.RouteOption?.RouteActionType == RouteActionType.BookingCar
                        || route.RouteOption?.RouteActionType == RouteActionType.SelfDriving)
                    {

                        var model = new RoutePopupModel(route.RouteOption?.ImageBanner,
                            route.RouteOption?.PhoneNumber,
                            route.RouteOption?.LinkWeb,
                            route.RouteOption?.Content
                        );

                        await RoutePopup.Show(model);
                        return;
                    }

                    
                    // setting limousine
                    if (route.RouteOption?.RouteActionType == RouteActionType.BookingLimousine)
                    {
                        // A non-blank LinkWeb is formatted with the user's phone. Otherwise the
                        // address is built from the DOMAIN_LIMOUSINE config value, with the phone,
                        // escaped and empty when null, as the user name.
                        var url = !string.IsNullOrWhiteSpace(route.RouteOption?.LinkWeb)
                            ? route.RouteOption?.LinkWeb?.Formats(SessionStore.User.Phone)
                            : $"http://{ConfigParam.GetString("DOMAIN_LIMOUSINE")}/customer/search?userName={System.Uri.EscapeDataString(SessionStore.User.Phone ?? string.Empty)}";

                        PageMap.Next(new LimousinePage(url, route.RouteNameVi));
                        return;
                    }

                    // Update active route status
                    foreach (var each in RoutesList)
                    {
                        // Exactly the tapped route is selected at full opacity and the rest are
                        // dimmed. With ids 1, 2 and 3 and a tap on 2, route 2 gets opacity 1 and
                        // routes 1 and 3 get 0.5.
                        each.IsSelected = each.Model.RouteId == route.RouteId;
                        each.Opacity = (each.IsSelected ? 1 : 0.5);
                    }

                    // update to active booked and page route & vehicle
                    SessionStore.ActiveBooked.SetRouteByAction(route, _changeRoute);

                    // update route head
                    BookingFragmentViewModel.BookingProcess.PressRouteTab(route);
                }
        }
    }
}
