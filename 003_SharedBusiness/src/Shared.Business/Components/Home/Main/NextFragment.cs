/*
 * Picks which fragment the home booking page shows at each step of a booking, through the page's
 * ShowView. The booking, booking-confirm and rating fragments are shown directly. The confirm,
 * wait-for-driver and driver-info steps are passed to the current NextRoute, which the constructor
 * sets to the taxi route and SetDeliveryRoute replaces with the delivery route. NextRoute's
 * constructor writes SessionStore.ActiveBooked.Resource, so each switch of route also replaces the
 * trip texts kept in the session. Most members are virtual so that a subclass can change single
 * steps.
 */
using System.Collections.Generic;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// Which fragment the home booking page shows at each step of a booking; partners override the steps they change
    /// </summary>
    public class NextFragment
    {
        protected IPageViewModel IPageViewModel { get; }

        /// <summary>
        /// The steps after booking of the active kind of trip (taxi or delivery)
        /// </summary>
        protected NextRoute NextRoute { get; set; }

        public NextFragment(IPageViewModel pageViewModel)
        {
            IPageViewModel = pageViewModel;
            // This virtual call runs from the constructor, so an override of SetTaxiRoute in a
            // subclass runs before that subclass's own constructor body and field initializers
            // have taken effect.
            SetTaxiRoute(pageViewModel);
        }

        /// <summary>
        /// Check the wallet before booking
        /// </summary>
        public virtual bool IsUseWallet => ConfigParam.GetConfirmConfig().IsWallet;

        /// <summary>
        /// Check the off-time of the promotion before booking
        /// </summary>
        public virtual bool IsCheckOffTime => ConfigParam.GetConfirmConfig().IsCheckOffTime;

        /// <summary>
        /// View at the top right of the booking fragment
        /// </summary>
        public virtual View BookingTopRightView => null;

        /// <summary>
        /// Returns the session's whole company list, whatever route is active.
        /// </summary>
        public virtual List<Company> CompaniesByActiveRoute()
        {
            return SessionStore.Current.Companies;
        }

        public virtual View CreateBookingButtonView(LabelLabelViewModel<string, string, View> viewModel)
        {
            var button = new IconTextButton
            {
                CornerRadius = 8,
                BackgroundColor = Business.Resources.Colors.BookingButton,
                IconText = "\uF1B9",
                IconFontFamily = FontFamilyCore.FontAwesome5Solid,
                IconColor = Color.White,
                TextColor = Color.White,
                TextAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // nameof gives the plain names "Text" and "Command", which are resolved against the
            // BindingContext set just below.
            button.SetBinding(IconTextButton.TextProperty, nameof(viewModel.Text));
            button.SetBinding(IconTextButton.CommandProperty, nameof(viewModel.Command));
            button.BindingContext = viewModel;
            return button;
        }

        public virtual ViewCarTcpProcess CreateViewCarTcpProcess(BookingPageViewModel model)
        {
            return new ViewCarTcpProcess(model);
        }

        public virtual void SetTaxiRoute(IPageViewModel pageViewModel)
        {
            NextRoute = new NextRoute(pageViewModel);
        }

        public virtual void SetDeliveryRoute(IPageViewModel pageViewModel)
        {
            NextRoute = new NextRouteDelivery(pageViewModel);
        }

        public virtual void ShowBookingFragment(BookingFragmentParam param)
        {
            IPageViewModel.ShowView(new BookingFragment(param));
        }

        protected virtual void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            IPageViewModel.ShowView(new BookingConfirmFragment(param));
        }

        public void ShowBookingFragmentOfTrip(BookingFragmentByTrip type)
        {
            // The no-car popup only shows when the page is a BookingPageViewModel; for any other
            // page the cast gives null and the call is skipped.
            ShowBookingFragment(new BookingFragmentParam(type));
            (IPageViewModel as BookingPageViewModel)?.ShowNoCarPopupCallPhone();
        }

        public virtual void ShowConfirmFragment(ConfirmFragmentParam param = null)
        {
            // Handing the step to NextRoute lets the delivery route show its own confirm fragment
            // in place of the taxi one.
            NextRoute.ShowConfirmFragment(param);
        }

        public virtual void ShowConfirmFragment(BookingFragmentParam bookingFragmentParam, ConfirmFragmentParam param = null)
        {
            // Only param is forwarded, to the virtual overload, so an override of that overload
            // applies here too.
            ShowConfirmFragment(param);
        }

        /// <summary>
        /// Back from the confirm fragment: to the dashboard it came from, or to the booking fragment
        /// </summary>
        public virtual bool OnBackPressedConfirmFragment(ActiveBookedStore activeBooked, ConfirmFragmentParam param)
        {
            // The other person and the comment are cleared on both paths out of the confirm
            // fragment.
            activeBooked.ResetOtherUser();
            activeBooked.ResetComment();
            // A null param takes the booking-fragment path.
            if (param != null && param.BackToDashboard)
            {
                BookingUtils.OnBackButtonPressedToDashboard(activeBooked);
                return true;
            }

            // The destinations and the vehicle price are cleared only on this path; the dashboard
            // path leaves its clean-up to BookingUtils.
            activeBooked.ResetDstAddress();
            activeBooked.ResetDstAddress2();
            activeBooked.ResetVehiclePrice();
            ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BackFormConfirm));
            return true;
        }

        public virtual void ShowViewCarFragment(BookingPageViewModel model)
        {
            NextRoute.ShowViewCarFragment();
        }

        /// <summary>
        /// Waits for a driver again, on the same TCP process, after a booking is retried
        /// </summary>
        public void ShowViewCarFragmentByRetry(BookingPageViewModel model)
        {
            // This method is not virtual, so an override of ShowViewCarFragment does not change
            // what a retry shows; both reach NextRoute.ShowViewCarFragment.
            NextRoute.ShowViewCarFragment();
        }

        public void ShowViewCarDriverInfoFragment()
        {
            NextRoute.ShowViewCarDriverInfoFragment();
        }

        public virtual void ShowBookingRating()
        {
            // The rating page is shown directly, not through NextRoute, so it is the same for taxi
            // and delivery routes.
            IPageViewModel.ShowView(new RatingPage());
        }
    }
}
