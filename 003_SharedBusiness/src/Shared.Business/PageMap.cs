/*
 * Provides static navigation for the app. Pages are either set as Application.Current.MainPage,
 * usually wrapped in a NavigationPage with white bar text and the primary bar colour, or pushed
 * onto the current main page's navigation stack. Replace first calls OnDestroy on the current top
 * LfContentPage. Startup goes from the load screen through the location permission check to the
 * main booking flow, which starts notification receiving, initializes AppsFlyer and chooses either
 * the dashboard or the home booking page. NavigationNextPage, stored on the Current singleton,
 * lets a host supply its own home pages and call popup. Web links are validated, then opened in
 * the app, in the system browser or in an external browser.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Business.Components;
using Shared.Business.Components.Account;
using Shared.Business.Components.FixedContract;
using Shared.Business.Components.FixedRoute;
using Shared.Business.Components.FixedTruck;
using Shared.Business.Components.History;
using Shared.Business.Components.LoadApp;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.Notify;
using Shared.Business.Components.Permissions;
using Shared.Business.Components.Promotion;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Popups;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Fcm;
using Shared.Connect;
using Shared.Business.ZDeveloper;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business
{
    public class PageMap
    {
        /// <summary>
        /// Read live from the application. Navigation dereferences it, so any call that uses
        /// Navigation needs a non-null MainPage.
        /// </summary>
        private static Page MainPage => Application.Current.MainPage;
        public static INavigation Navigation => MainPage.Navigation;
        private NavigationNextPage _navigationNextPage;

        /// <summary>
        /// Optional host-supplied page provider. It is kept on the singleton instance and exposed
        /// statically, so every caller sees the same value.
        /// </summary>
        public static NavigationNextPage NavigationNextPage
        {
            get => Current._navigationNextPage;
            set => Current._navigationNextPage = value;
        }

        public static readonly PageMap Current = new PageMap();

        /// <summary>
        /// Replaces the whole navigation with a new load screen. It is called on start, when the
        /// app background event fires, and from RestartApp.
        /// </summary>
        public static void ToLoadScreen()
        {
            var page = new NavigationPage(new LoadScreenPage())
            {
                BarTextColor = Color.White,
                BarBackgroundColor = Colors.Primary
            };
            Replace(page);
        }

        public static void ToMainBooking()
        {
            NotificationRecvUtils.Start();
            var advertisementConfig = ConfigParam.GetAdvertisementConfig();
            // Debug builds pass the debug AppsFlyer key and other builds the release key. The
            // callback runs only when both Option and InitAppsFlyer are set.
            SessionStore.Option?.InitAppsFlyer?.Invoke(Utils.IsDebug() ? advertisementConfig.AppsFlyerDebug : advertisementConfig.AppsFlyer);
            
            // The dashboard theme takes precedence over the booking page; the booking page is
            // reached only when IsDashboard is false.
            if (AppThemeConfigUtils.IsDashboard)
            {
                ToDashboard();
                return;
            }

            ToHomeBookingPage(true);
        }

        /// <summary>
        /// async void, so the caller continues at once and cannot observe exceptions. A denied
        /// permission leads to the alert page, a granted one to the booking flow.
        /// </summary>
        public static async void ShowPermissionPage()
        {
            var isGranted = await PermissionUtils.IsLocationPermission();
            if (!isGranted)
            {
                ShowAlertLocationPermissionPage();
            }
            else
            {
                ToMainBooking();
            }
        }

        public static void ShowAlertLocationPermissionPage()
        {
            var page = new NavigationPage(new AlertLocationPermissionPage())
            {
                BarTextColor = Color.White,
                BarBackgroundColor = Colors.Primary
            };
            Replace(page);
        }

        /// <summary>
        /// With isReplace true, the page becomes the root of a new NavigationPage; with false, it
        /// is pushed onto the current stack. For example, ToMainBooking passes true and
        /// NextHomeBookingPage pushes. In both cases AfterNewNavigationPage runs after the page is
        /// placed.
        /// </summary>
        private static void ToHomeBookingPage(bool isReplace = false)
        {
            // The host's booking page is used when available; BookingPageOfNewUi is the default
            // when NavigationNextPage is null or returns null.
            var page = NavigationNextPage?.GetHomeBookingPage() ?? new BookingPageOfNewUi();

            if (isReplace)
            {
                var navigationPage = new NavigationPage(page)
                {
                    BarTextColor = Color.White,
                    BarBackgroundColor = Colors.Primary
                };
                Replace(navigationPage);
            }
            else
            {
                Next(page);
            }
            page.AfterNewNavigationPage();
        }

        public static void NextHomeBookingPage()
        {
            ToHomeBookingPage();
        }

        private static void ToDashboard()
        {
            // The dashboard root comes only from NavigationNextPage; no default page is built
            // here.
            var page = new NavigationPage(NavigationNextPage.GetHomeDashboardTabPage())
            {
                BarTextColor = Color.White, BarBackgroundColor = Colors.Primary
            };
            Replace(page);
        }


        public static void ShowNotifyPage()
        {
            Next(new NotifyPage());
        }

        public static void ShowPromotionPage()
        {
            Next(new PromotionInfoPage());
        }

        public static void ShowMemberCardPage(CustGetCardDetailV3Response response)
        {
            Next(new MemberCardPage(response));
        }

        public static void ShowHistoryPage(string title = null, HistoryPageParam param = null)
        {
            Next(new HistoryPage(title, param));
        }

        public static async void ToDeveloper()
        {
            var developerConfig = ConfigParam.GetDeveloperConfig();
            // Access is granted without a password in debug builds, when the user's phone is in
            // the developer config, or for the American system type. Otherwise a password popup is
            // shown.
            var isDeveloper = Utils.IsDebug() || developerConfig.ContainPhone(SessionStore.User?.Phone)
                              || SessionStore.Option.SystemType == SystemType.American;
            if (isDeveloper)
            {
                ShowDeveloper();
            }
            else
            {
                await LfPopupPage.Show(new EntryPopupPage(Strings.EnterPasswordLabel, password =>
                {
                    var devPass = ConfigParam.GetDeveloperConfig().Password;
                    // An empty or whitespace configured password accepts any entry. Otherwise the
                    // entry is compared case-insensitively under the current culture, so a
                    // configured "abc" accepts "ABC".
                    if (!string.IsNullOrWhiteSpace(devPass) && !devPass.Equals(password,StringComparison.CurrentCultureIgnoreCase))
                    {
                        Toast.Show(Strings.DevPassError);
                    }
                    else
                    {
                        ShowDeveloper();
                    }
                }));
            }
        }

        private static void ShowDeveloper(BookingPageViewModel mainProcess = null)
        {
            var page = new DeveloperPage(mainProcess);

            // With no main page, the developer page becomes the root. Because Next does not await
            // PushAsync, the catch below handles only exceptions thrown synchronously and then
            // replaces the stack instead.
            if (MainPage is null)
            {
                Replace(new NavigationPage(page));
            }
            else
            {
                try
                {
                    Next(page);
                }
                catch (Exception)
                {
                    Replace(new NavigationPage(page));
                }
            }
        }

        public static void Replace(Page page)
        {
            // Only the top page gets OnDestroy before the swap; other pages in the old stack are
            // not notified.
            var lastPage = PageUtils.GetTopPage();
            (lastPage as LfContentPage)?.OnDestroy();
            Application.Current.MainPage = page;
        }

        public static void Next(Page page)
        {
            // Fire-and-forget: the method returns before the push completes, and faults in the
            // returned task are not observed.
            Navigation.PushAsync(page);
        }

        public static void ShowWebView(WebViewPageParams pageParams)
        {
            // Invalid links are ignored silently. External links open in a browser, and all others
            // open in the in-app WebViewPage.
            if (!pageParams.WebUrl.IsValidWebLink())
            {
                return;
            }

            if (WebViewProcess.IsExternalLink(pageParams.WebUrl))
            {
                ShowSystemPreferredWeb(pageParams.WebUrl);
            }
            else
            {
                Next(new WebViewPage(pageParams));
            }
        }

        /// <summary>
        /// Fallback chain: the system-preferred browser first, then an external browser if opening
        /// throws, then a dialog if that fails too.
        /// </summary>
        public static async void ShowSystemPreferredWeb(string link)
        {
            if (string.IsNullOrWhiteSpace(link) || !link.IsValidWebLink())
            {
                return;
            }

            try
            {
                await Browser.OpenAsync(link, new BrowserLaunchOptions()
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Show,
                });
            }
            catch (Exception)
            {
                ShowExternalWeb(link);
            }
        }

        public static async void ShowExternalWeb(string link)
        {
            if (string.IsNullOrWhiteSpace(link) || !link.IsValidWebLink())
            {
                return;
            }

            try
            {
                await Browser.OpenAsync(link, new BrowserLaunchOptions()
                {
                    LaunchMode = BrowserLaunchMode.External,
                    TitleMode = BrowserTitleMode.Show,
                });
            }
            catch (Exception)
            {
                // On Android, the dialog offers an action that opens Chrome through the native
                // helper. Other platforms show a message containing the unsupported link.
                if (Utils.Android)
                {
                    await PairDialog.Get()
                        .SetMessage(Strings.RequireChrome)
                        .SetAcceptLabel(Core.Resources.Strings.BtnSetting)
                        .SetAcceptAction(popup =>
                        {
                            NativeHelperService.OpenAppChrome();
                        })
                        .Show();
                }
                else
                {
                    await UnitDialog.Get().SetMessage($"{Strings.LinkNotSupport}: {link}").Show();
                }
            }
        }

        /// <summary>
        /// Awaitable pop. Back below does the same without waiting, and GoToRoot is the async void
        /// form of GoToRootAsync.
        /// </summary>
        public static async Task GoBack()
        {
            await Navigation.PopAsync();
        }
        
        public static async Task GoToRootAsync()
        {
            await Navigation.PopToRootAsync();
        }
        
        public static async void GoToRoot()
        {
            await Navigation.PopToRootAsync();
        }

        public static void Back()
        {
            Navigation.PopAsync();
        }

        public static void ShowSearchAddressPage(SearchAddressPageParams param)
        {
            Next(new SearchAddressPage(param));
        }

        public static void ShowEditNotePage(EditNotePageParams notePageParams)
        {
            Next(new EditNotePage(notePageParams));
        }

        public static void ShowFixedRoutePage()
        {
            Next(new FixedRoutePage());
        }

        public static void ShowFixedContractPage()
        {
            Next(new FixedContractPage());
        }

        public static void ShowFixedTruckPage()
        {
            Next(new FixedTruckPage());
        }

        public static void RestartApp()
        {
            // The pop to root is not awaited, and the load screen then replaces MainPage
            // regardless.
            Navigation?.PopToRootAsync();
            ToLoadScreen();
        }

        public static async void ShowEditImagePage(EditImageParam param)
        {
            // The wait indicator is shown before the permission request. If permission is denied,
            // the method returns without pushing the edit page.
            await WaitCircle.Show();
            var granted = await PermissionUtils.RequestWritePhotos();
            if (!granted) return;
            Next(new EditImagePage(param));
        }

        public static async void ShowCallPopup(Action showPopup = null)
        {
            // With no host provider, the default call popup lists the companies from the current
            // session.
            if (NavigationNextPage == null)
            {
                CallCompanyPopupViewModel.Show(SessionStore.Current.Companies, showPopup);
                return;
            }
            NavigationNextPage.ShowCallPopup(showPopup);
        }

        public static void ShowPaymentPriceModal(VehicleTypeModel model, ActiveBookedStore activeBooked)
        {
            List<VehicleTypeModel> modals;
            // A null list or fewer than two sub car types shows the model itself as the only
            // entry.
            if (model.SubCarTypeIds == null || model.SubCarTypeIds.Count < 2)
            {
                modals = new List<VehicleTypeModel> {model};
                Navigation.PushModalAsync(new PaymentPriceModal(modals));
                return;
            }
            
            modals = new List<VehicleTypeModel>();
            
            foreach (var id in model.SubCarTypeIds)
            {
                // Checked inside the loop, so a null activeBooked stops the method without showing
                // a modal only when there are two or more sub types.
                if (activeBooked == null) return;
                // The price can be null when no child price matches the id; the price-based fields
                // below use null-conditional access in that case.
                var price = activeBooked.ChildPrices.Find(item => item.CarType == id);
                var carType = activeBooked.GetVehiclesInRoute().Find(item => item.VehicleId == id);
                var priceEstimate =
                    ConfirmProcess.FormatPriceByPromotionOfAllVehicle(activeBooked.DistanceAb, price);
                var originPrice = ConfirmProcess.FormatPriceOfAllVehicle(activeBooked.DistanceAb, price);
                var distance = Utils.ConvertDistanceToString(activeBooked.DistanceAb);
                // Sub types without a NameVi on a matching route vehicle are skipped. For example,
                // for ids 3 and 5 where only 3 has a name, the modal lists one entry.
                if (string.IsNullOrWhiteSpace(carType?.NameVi)) continue;

                var modal = new VehicleTypeModel(new VehicleType {VehicleId = id})
                {
                    VehicleName = carType.NameVi,
                    PriceEstimate = new LabelLabelViewModel<string, string, double>
                    {
                        Text = priceEstimate,
                        IsVisible = !string.IsNullOrWhiteSpace(priceEstimate)
                    },
                    OriginPrice = originPrice,
                    Distance = distance,
                    ShowOriginPrice = activeBooked.IsValidPromotion() && activeBooked.DistanceAb > 0,
                    PromotionCode = price?.SuggestSaleCode,
                    Description = price?.Description,
                    SubCarTypeIds = price?.SubCarTypeIds
                };
                
                modals.Add(modal);
            }
            Navigation.PushModalAsync(new PaymentPriceModal(modals));
        }
        
        /// <summary>
        /// Opens the same modal from a history entry; the next method opens it by booking id for
        /// the current trip.
        /// </summary>
        public static async void ShowPaymentPriceModalByHistory(HistoryModel history)
        {
            await Navigation.PushModalAsync(new PaymentPriceModal(history));
        }

        public static async void ShowPaymentPriceModalForCurrentTrip(string bookId)
        {
            await Navigation.PushModalAsync(new PaymentPriceModal(bookId));
        }
    }
}
