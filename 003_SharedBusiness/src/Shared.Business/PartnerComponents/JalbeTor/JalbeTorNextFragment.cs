/*
 * Supplies the booking screen pieces for this partner: a custom view-car TCP process, a company
 * filter keyed on motorbike routes, a top-right button that opens favourite selection, and a
 * booking button that shows a time. Company filtering reads SessionStore regions, the active
 * booking and the company list each time it is called.
 */
using System.Collections.Generic;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Components.Home.ViewModels;
using Shared.Business.Components.Dashboard;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class JalbeTorNextFragment : NextFragment
    {
        public JalbeTorNextFragment(IPageViewModel pageViewModel) : base(pageViewModel)
        {

        }
        public override ViewCarTcpProcess CreateViewCarTcpProcess(BookingPageViewModel model)
        {
            return new ViewCarTcpProcessJalbeTor(model);
        }

        public override List<Company> CompaniesByActiveRoute()
        {
            // Each region contributes at most its first motorbike route, because Find returns the
            // first match.
            var routeMotorBike = new List<Route>(1);
            foreach (var routeArea in SessionStore.Current.Regions)
            {
                var route = routeArea.Value.Routes.Find(r =>
                    r.RouteOption.RouteActionType == RouteActionType.MotorBike);

                if (route != null)
                {
                    routeMotorBike.Add(route);
                }
            }

            if (routeMotorBike.Count == 0)
            {
                // When no region has a motorbike route, no filtering is done.
                return SessionStore.Current.Companies;
            }

            // The active booking's route is checked against the motorbike routes. If the booking
            // has no route, the null-conditional gives null for the comparison.
            var activeRoute = routeMotorBike.Find(r => r.RouteId == SessionStore.ActiveBooked.Route?.RouteId);
            if (activeRoute != null)
            {
                // The booking is on a motorbike route, so only companies that own one of the
                // motorbike routes are kept, matched by CompanyId against CompanyKey.
                return SessionStore.Current.Companies.FindAll(company =>
                {
                    var route = routeMotorBike.Find(r => r.CompanyId == company.CompanyKey);
                    return route != null;
                });
            }


            // The booking is on some other route, so companies that own a motorbike route are
            // excluded. For example, if company 5 owns the only motorbike route, every company
            // except 5 is returned.
            return SessionStore.Current.Companies.FindAll(company =>
            {
                var route = routeMotorBike.Find(r => r.CompanyId == company.CompanyKey);
                return route == null;
            });
        }

        public override Xamarin.Forms.View BookingTopRightView
        {
            get
            {
                // There is no button until the booking has a route. A new button is built on each
                // read.
                if (SessionStore.ActiveBooked.Route == null) return null;
                // The callback reads NextFragment when the button is tapped, so the list is
                // computed at tap time rather than now.
                var button = new SelectCompanyButton(() => IPageViewModel.NextFragment.CompaniesByActiveRoute());
                button.Padding = new Xamarin.Forms.Thickness(3);
                button.BackgroundColor = Xamarin.Forms.Color.White;
                button.BorderColor = Shared.Core.Resources.Colors.Primary;
                button.BorderWidth = 2;
                button.CornerRadius = 8f;
                // The button is shown only when the SELECT_FAVORITE_COMPANY config flag is on and
                // the active route is neither motorbike nor delivery.
                button.IsVisible = ConfigParam.GetBoolean("SELECT_FAVORITE_COMPANY") && !RouteUtils.IsActiveMotorBike && !RouteUtils.IsDelivery;
                return button;
            }
        }

        public override Xamarin.Forms.View CreateBookingButtonView(LabelLabelViewModel<string, string, Xamarin.Forms.View> viewModel)
        {
            var button = new BookingButtonWithTime();
            // The bindings use property names on the view model that becomes the BindingContext;
            // Title feeds the button's Time property.
            button.SetBinding(BookingButtonWithTime.TextProperty, nameof(viewModel.Text));
            button.SetBinding(BookingButtonWithTime.CommandProperty, nameof(viewModel.Command));
            button.SetBinding(BookingButtonWithTime.TimeProperty, nameof(viewModel.Title));
            button.BindingContext = viewModel;
            return button;
        }

       
    }
}
