/*
 * Supplies the GalteTix variant of the app's navigation: each override returns this partner's own
 * page, popup, tab view, link or onboarding list in place of the NavigationNextPage default.
 * Sign-in and sign-up reuse the JalbeTor2023 pages. The popup methods await LfPopupPage.Show.
 * Members not overridden here keep the base behaviour.
 */
using Shared.Business.Components;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.PartnerComponents.JalbeTor2023.Book;
using Shared.Business.PartnerComponents.JalbeTor2023.Rating;
using Shared.Business.PartnerComponents.JalbeTor2023.Register;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Widget;
using Shared.Connect.Http;
using Xamarin.Forms;
using Shared.Business.Resources;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Shared.Business.PartnerComponents.GalteTix
{
    public class NavigationNextPageByGalteTix : NavigationNextPage
    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            // A new fragment bound to the given view model is built on each call.
            return new Book.NextFragmentGalteTix(pageViewModel);
        }

        public override Page GetSignInPage(string phoneNumber = null)
        {
            // The optional phone number is passed to the sign-in page unchanged, and may be null.
            return new SignInJalbeTorPage(phoneNumber);
        }

        public override Page GetHomeDashboardTabPage()
        {
            return new Dashboard.HomeDashboardSfTabPageGalteTix();
        }

        /// <summary>
        /// Being async void, callers cannot await this popup or catch its exceptions.
        /// </summary>
        public override async void ShowThankPopup(TripResource resource = null)
        {
            NotifyPageParam notifyPageParam = new NotifyPageParam()
            {
                Title = Strings.ThankYouTitle,
                Content = Strings.ThankYouContent,
                Icon = "\U0000f058"
            };

            await LfPopupPage.Show(new NotifyPagePopup(notifyPageParam));
        }

        public override async Task ShowVehicleNotEnoughWalletPopup(List<CheckBeforeBookOrderItem> prices)
        {
            // A single wallet popup is shown whatever prices are passed in.
            await LfPopupPage.Show(new WalletNotEnoughPopup());
        }

        public override async Task ShowNoCarPopup(ViewCarTcpProcess tcpProcess, string str)
        {
            // The TCP process is handed to the popup so it can work with the ongoing car search.
            await LfPopupPage.Show(new NoCarPopupGalteTix(tcpProcess));
        }

        public override Page GetSignUpPage(string phoneNumber)
        {
            return new SignUpJalbeTorPage(phoneNumber);
        }

        public override string ElectronicContactLink
        {
            // Read from ConfigSystem on each access, so a changed setting is picked up.
            get { return ConfigSystem.ElectronicContactNewLink; }
        }

        public override string AdminExternalLink
        {
            // A fixed value, not read from configuration.
            get { return "https://app.partner.example/"; }
        }

        protected override PopupPage GetVehicleTypePopup(Components.Home.Confirm.VehicleTypeParam param)
        {
            // Protected, so callers reach it through the base class; it builds this partner's
            // popup from the same param.
            return new Book.VehicleTypePopupGalteTix(param);
        }

        public override List<OverviewItem> GetOverviewItemDefault()
        {
            // A new list is built on each call, ordered from title 5 down to title 1, with each
            // title paired to its same-numbered image.
            return new List<OverviewItem>()
            {
                new OverviewItem()
                {
                    Title = Strings.BoardingTitle5,
                    ImageUrl = "OnBoarding_05.png"
                },
                new OverviewItem()
                {
                    Title = Strings.BoardingTitle4,
                    ImageUrl = "OnBoarding_04.png"
                },
                new OverviewItem()
                {
                    Title = Strings.BoardingTitle3,
                    ImageUrl = "OnBoarding_03.png"
                },
                new OverviewItem()
                {
                    Title = Strings.BoardingTitle2,
                    ImageUrl = "OnBoarding_02.png"
                },
                new OverviewItem()
                {
                    Title = Strings.BoardingTitle1,
                    ImageUrl = "OnBoarding_01.png"
                }
            };
        }

        public override Layout<View> GetDashboardHistoryTabView(bool isVisibleHeader)
        {
            // The header flag is passed to the history view unchanged.
            return new History.HistoryTabViewGalteTix(isVisibleHeader);
        }
    }
}
