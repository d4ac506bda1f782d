/*
 * Provides the JalbeTor2023 versions of the pages, popups and data that the shared
 * NavigationNextPage flow asks for. Most overrides return a new partner page or popup on each
 * call. The dashboard tab page is the exception: every call receives the single ViewModel field,
 * so all tab pages built by one navigator share its state. The call popup's company list comes
 * from CompaniesByCallPhone.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Resources;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023
{
    public class NavigationNextPageByJalbeTor2023 : NavigationNextPage
    {
        /// <summary>
        /// Created once per navigator instance and passed to each dashboard tab page that
        /// GetHomeDashboardTabPage builds.
        /// </summary>
        public JalbeTor2023.Dashboard.HomeDashboardSfTabPageViewModelJalbeTor ViewModel = new Dashboard.HomeDashboardSfTabPageViewModelJalbeTor();
        
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel) =>
            new Book.NextFragmentJalbeTor2023(pageViewModel);

        /// <summary>
        /// Distinct with the group-name comparer keeps the first company seen for each group. The
        /// survivors are then ordered by ParentId, with Name breaking ties.
        /// </summary>
        public override List<Company> CompaniesByCallPhone() =>
            SessionStore.Current.Companies
                .Distinct(new CompanyCompareByGroupName())
                .OrderBy(c => c.ParentId)
                .ThenBy(c => c.Name)
                .ToList();

        public override Page GetHomeDashboardTabPage() =>
            new Dashboard.HomeDashboardSfTabPageJalbeTor(ViewModel);

        protected override PopupPage GetVehicleTypePopup(VehicleTypeParam param) =>
            new Book.VehicleTypePopupJalbeTor(param);

        public override string ElectronicContactLink => ConfigSystem.PassengerElectronicContactLink;

        /// <summary>
        /// Returns null rather than an empty list, so callers get no default overview items.
        /// </summary>
        public override List<OverviewItem> GetOverviewItemDefault() => null;
        public override void ShowCallPopup(Action showPopup = null) => Form.CallCompanyPopupViewModel.Show(CompaniesByCallPhone(), showPopup);

        public override Page GetSignInPage(string phoneNumber = null) =>
            new Register.SignInJalbeTorPage(phoneNumber);

        /// <summary>
        /// Shows a fixed thank-you notification with the shared title, content and icon, whatever
        /// resource is passed. As async void, callers cannot await the popup.
        /// </summary>
        public override async void ShowThankPopup(TripResource resource = null)
        {
            var notifyItemParam = new Rating.NotifyPageParam()
            {
                Title = Strings.ThankYouTitle,
                Content = Strings.ThankYouContent,
                Icon = "\uf058"
            };

            await LfPopupPage.Show(new Rating.NotifyPagePopup(notifyItemParam));
        }

        /// <summary>
        /// Shows the wallet-not-enough popup. The returned task finishes when LfPopupPage.Show's
        /// task does.
        /// </summary>
        public override async Task ShowVehicleNotEnoughWalletPopup(List<CheckBeforeBookOrderItem> prices)
        {
            await LfPopupPage.Show(new Book.WalletNotEnoughPopup());
        }

        public override Page GetSignUpPage(string phoneNumber) =>
            new Register.SignUpJalbeTorPage(phoneNumber);

        public override void ShowAccountDetailPage() => PageMap.Next(new Components.Account.AccountDetailV2Page());
        public override Layout<View> GetDashboardHistoryTabView(bool isVisibleHeader) =>
            new History.HistoryTabViewJalbeTor(isVisibleHeader);
    }
}
