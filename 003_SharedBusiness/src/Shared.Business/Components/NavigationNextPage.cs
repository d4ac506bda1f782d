/*
 * Builds the pages, popups and views that the app navigates to, such as sign-in, sign-up, SMS
 * validation, booking, account, dashboard and promotion screens. Each factory is virtual so a
 * subclass can swap in different page types while callers keep using the same methods. A few
 * methods also push pages through PageMap or show popups themselves, reading the active booking
 * from SessionStore and one-time flags from SharedCache.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Shared.Business;
using Shared.Business.Components.Account;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.History;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Preference;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components
{
    public class NavigationNextPage
    {
        public virtual NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new NextFragment(pageViewModel);
        }

        public virtual List<Company> CompaniesByCallPhone()
        {
            return SessionStore.Current.Companies;
        }

        public virtual LfContentPage GetHomeBookingPage()
        {
            // The dashboard theme gets the dashboard booking page, and every other theme gets the
            // new-UI booking page.
            if (AppThemeConfigUtils.IsDashboard) return new BookingPageOfDashBoard();
            return new BookingPageOfNewUi();
        }

        public virtual Page GetSignInPage(string phoneNumber = null)
        {
            return new SignInPageV2(phoneNumber);
        }

        public virtual Page GetSignUpPage(string phoneNumber)
        {
            return new SignUpPageV2(phoneNumber);
        }

        public virtual Page GetValidateSmsPage()
        {
            return new ValidateSmsV2Page();
        }

        public virtual Page GetSetupPasswordPage(SetupPasswordParam param)
        {
            return new SetupPasswordPage(param);
        }

        public virtual Page GetHomeDashboardTabPage()
        {
            return new HomeDashboardTabPage();
        }

        public void ShowPermissionPage()
        {
            // The stored SMS wait time is cleared on both paths, before the overview check.
            SharedCache.TimeWaitSmsV2 = null;
            // The overview appears only once: the flag is cleared before Replace, so later calls
            // go to the permission page. Replace is used rather than Next.
            if (ConfigParam.GetAccountConfig().IsOverView && SharedCache.IsShowOverView)
            {
                SharedCache.IsShowOverView = false;
                PageMap.Replace(new OverviewPage());
                return;
            }
            PageMap.ShowPermissionPage();
        }

        public virtual void ShowThankPopup(TripResource resource = null)
        {
            ThankPopup.Show(resource);
        }

        public virtual async Task ShowVehicleNotEnoughWalletPopup(List<CheckBeforeBookOrderItem> prices)
        {
            // The prices passed in are paired with the vehicle types from the active booking's
            // route.
            await VehicleNotEnoughWalletPopup.Show(new VehicleNotEnoughWalletParam
            {
                Prices = prices,
                VehicleTypes = SessionStore.ActiveBooked.Route.VehicleTypes
            });
        }

        public virtual async Task ShowNoCarPopup(ViewCarTcpProcess tcpProcess, string str)
        {
            await LfPopupPage.Show(new NoCarPopup(tcpProcess, str));
        }

        public virtual void ShowCallPopup(System.Action showPopup = null)
        {
            // A non-blank company phone on the active booking is dialled directly and no popup is
            // shown. A missing booking, a missing company, or a blank phone instead opens the
            // company list, passing showPopup through.
            var phone = SessionStore.ActiveBooked?.Company?.Phone;
            if (!string.IsNullOrWhiteSpace(phone))
            {
                Utils.CallPhone(phone);
                return;
            }

            CallCompanyPopupViewModel.Show(CompaniesByCallPhone(), showPopup);
        }

        public virtual string ElectronicContactLink => ConfigSystem.PassengerElectronicContactLink;

        public virtual string AdminExternalLink => SessionStore.Net.Admin;

        public virtual void ShowAccountDetailPage()
        {
            PageMap.Next(new AccountDetailPage());
        }

        public virtual void ShowAccountEditPage()
        {
            PageMap.Next(new AccountEditPage());
        }

        public virtual void ShowAccountPage()
        {
            PageMap.Next(new AccountPage());
        }

        /// <summary>
        /// async void means the method returns at the first await, so callers cannot wait for the
        /// popup to finish.
        /// </summary>
        public async void ShowVehicleTypePopup(VehicleTypeParam param)
        {
            // A null route, null vehicle types, or Empty() returning true all show the "vehicle
            // not exist" toast, and no popup opens.
            if (SessionStore.ActiveBooked.Route?.VehicleTypes?.Empty() ?? true)
            {
                Toast.Show(Strings.VehicleNotExist);
                return;
            }

            // Vehicle types supplied by the caller are kept. Only a null list is filled from the
            // route, and that changes the caller's param object.
            if (param.VehicleTypes == null) param.VehicleTypes = SessionStore.ActiveBooked.Route?.VehicleTypes;
            await LfPopupPage.Show(GetVehicleTypePopup(param));
        }

        /// <summary>
        /// Subclasses can override this hook to supply a different popup for ShowVehicleTypePopup
        /// without copying its checks.
        /// </summary>
        protected virtual PopupPage GetVehicleTypePopup(VehicleTypeParam param)
        {
            return new VehicleTypePopup(param);
        }

        /// <summary>
        /// The base class supplies no overview items and returns null, so callers must handle null.
        /// </summary>
        public virtual List<OverviewItem> GetOverviewItemDefault()
        {
            return null;
        }

        public virtual Layout<View> GetDashboardHistoryTabView(bool isVisibleHeader)
        {
            return new DashboardHistoryTabView(isVisibleHeader);
        }

        public virtual void ShowConfirmPromotion(PromotionPageParam param)
        {
            PageMap.Next(new PromotionPage(param));
        }
    }
}
