/*
 * Provides a developer test screen whose list view shows one labelled row per test action and runs
 * that row's action when it is tapped. The constructor builds the list as string/Action tuples, so
 * the first item is the row text and the second is the code that opens a page, popup or modal, or
 * calls a controller. Several actions first seed SessionStore with sample booking data before they
 * open the screen that reads it. CheckPopupNews fetches news items and shows a popup only when the
 * first item passes its type, time-window and content checks.
 */
using System;
using System.Collections.Generic;
using Rg.Plugins.Popup.Extensions;
using Shared.Business.Components.History;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Register;
using Shared.Business.PartnerComponents.JalbeTor2023.Book;
using Shared.Business.PartnerComponents.JalbeTor2023.Rating;
using Shared.Business.PartnerComponents.JalbeTor2023.Register;
using Shared.Business.PartnerComponents.GalteTix.Book;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;
using Shared.Business.PartnerComponents.GalteTix.History;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using DateTimeExtender = Shared.Core.Extender.DateTimeExtender;
using System.Linq;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Strings = Shared.Business.Resources.Strings;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)] 
    public partial class GalteTixTheme
    {
        private IPageViewModel IPageViewModel { get; set; }

        public GalteTixTheme()
        {
            // InitializeComponent creates the XAML-named SfListViewName, so it must run before the
            // list view is touched below.
            InitializeComponent();

            // Async lambdas assigned to System.Action become async void. The tap handler therefore
            // returns at their first await, and it never sees exceptions thrown after that point.
            this.SfListViewName.ItemsSource = new List<Tuple<string, System.Action>>()
            {
                new Tuple<string, System.Action>("Overview page", () =>
                {
                    Navigation.PushModalAsync(new OverviewPage());
                }),
                new Tuple<string, System.Action>("new sign in page", () =>
                {
                    PageMap.Replace(new NavigationPage(new SignInJalbeTorPage("")));
                }),
                new Tuple<string, System.Action>("thank you page", async () =>
                {
                    // The Icon value is passed through to the popup unchanged as a single glyph
                    // character.
                    var param = new NotifyPageParam()
                    {
                        Title = Shared.Business.Resources.Strings.ThankYouTitle,
                        Content = Shared.Business.Resources.Strings.ThankYouContent,
                        Icon = "\uF058"
                    };
                    
                    await LfPopupPage.Show(new NotifyPagePopup(param));
                }),
                new Tuple<string, System.Action>("Thông báo nạp tiền", async () =>
                {
                    await LfPopupPage.Show(new WalletNotEnoughPopup());
                }),
                new Tuple<string, System.Action>("Thông báo không xe", async () =>
                {
                    await LfPopupPage.Show(new NoCarPopupGalteTix(null));
                }),
                new Tuple<string, System.Action>("register", async () =>
                {
                    var nav = new NavigationPage(new SignUpJalbeTorPage(""))
                    {
                        BarTextColor = Color.White,
                        BarBackgroundColor = Colors.Primary
                    };
                    PageMap.Replace(nav);
                }),
                new Tuple<string, System.Action>("ShowValidateSmsPage", async () =>
                {
                    PageMap.Next(new ValidateSmsV2Page());
                }),
                new Tuple<string, System.Action>("ShowUtilitiesPopup", async () =>
                {
                    // IsCheckActive is false on this request, and the response is shown only
                    // through the callbacks below.
                    var taskHttp = new GetActiveUtilitiesController().OnSubscribe(new GetActiveUtilitiesRequest()
                    {
                        IsCheckActive = false
                    });
                    // A failed request only shows a long toast. A successful one wraps each
                    // returned utility in a UtilityItemViewModel and passes them to the popup as
                    // an observable collection.
                    await taskHttp.OnError((i,response) =>
                    {
                        Toast.Show("err", ToastDuration.Long);
                    }).OnComplete(async (res) =>
                    {
                        await LfPopupPage.Show(new UtilitiesPopup(new UtilitiesModalParam()
                        {
                            List = res.Utilities.Select(item => new UtilityItemViewModel(item)).ToObservableCollection(),
                            Callback = (list) =>
                            {
                            }
                        }));
                    });
                }),
                new Tuple<string, System.Action>("Thử PanUpdate", async () =>
                {
                    await this.Navigation.PushAsync(new BottomDrawerTest());
                }),
                new Tuple<string, System.Action>("Ảnh Modal quảng cáo", () =>
                {
                    BackRouteAdvertisePopup.Show(new BackRouteAdvertiseParam()
                    {
                        LinkImage = "https://promo.example/images/banner-768x768.jpg" ,
                        LinkWeb = "https://promo.example/offers/"
                    });
                }),
                new Tuple<string, System.Action>("màn hình đánh giá", () =>
                {
                    // Fills the session's active booking with sample values before the rating grid
                    // is created, so the rating screen has booking, driver and time data to show.
                    SessionStore.ActiveBooked.BookCode = "123456";
                    SessionStore.ActiveBooked.DriverInfo = new DriverInfo()
                    {
                        Name = "Nguyen Van A",
                        DriverCode = "fake driver code"
                    };
                    SessionStore.ActiveBooked.CaughtTime = DateTime.Now;
                    
                    var ratingMainGrid = new RatingMainGrid();
                    // Gets the grid's view model by casting its BindingContext, which the grid
                    // sets up itself.
                    var ratingMainGridViewModel =
                        ratingMainGrid.BindingContext.CastObject<RatingMainGridViewModel>();

                    // PushAsync is not awaited, so InitView can run before the page has finished
                    // appearing.
                    Navigation.PushAsync(new TestSubView(ratingMainGrid, "màn hình đánh giá"));
                    ratingMainGridViewModel.InitView();
                }),
                new Tuple<string, System.Action>("test carousel", () =>
                {
                    PageMap.Next(new ZCarouselTest());
                }),
                new Tuple<string, System.Action>("Hợp đồng điện tử", () =>
                {
                    var param = new WebViewPageParams();
                    param.Header = Strings.DriverInElectronicContact;
                    // string.Format fills the link template's {0} to {3} in order: the admin value
                    // from SessionStore.Net, the current time in milliseconds from CurrentMillis,
                    // a fixed GUID string, and an empty string.
                    param.WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink, SessionStore.Net.Admin,
                        (DateTime.Now).CurrentMillis(),
                        "00000000-0000-0000-0000-000000000000", string.Empty);
                    PageMap.Next(new WebViewV2Page(param));
                }),
                new Tuple<string, System.Action>("bộ lọc lịch sử", () =>
                {
                    PageMap.Navigation.PushModalAsync(new HistoryFilterModal(new HistoryPageParam()));
                }),
            };
            // Taps on anything but a data record, such as headers or group rows, or on rows with
            // no data, are ignored. Any other tap runs the tuple's action.
            this.SfListViewName.ItemTapped += (sender, args) =>
            {
                if (args.ItemData == null || args.ItemType != ItemType.Record)
                {
                    return;
                }

                // ItemsSource holds only these tuples, so the cast matches every record row.
                var dataModel = args.ItemData as Tuple<string, System.Action>;
                dataModel.Item2?.Invoke();
            };
        }

        /// <summary>
        /// Requests popup news with the stored phone and password and LastSyncTime 0. IsError
        /// treats a null response, or one with an empty ChildPrices list, as an error, so
        /// OnComplete only receives at least one item. The error handler does nothing.
        /// </summary>
        private async void CheckPopupNews()
        {
            var taskHttp =
                new PopupNewsController().OnSubscribe(new PopupNewsRequest()
                {
                    Phone = SessionStore.User.Phone,
                    Pass = SessionStore.User.Password,
                    LastSyncTime = 0
                });
            await taskHttp.IsError(response => response?.ChildPrices.Empty() ?? true)
                .OnError((i, response) =>
                {
                })
                .OnComplete(async (response) =>
                {
                    // Only the first item is considered, and a null first item ends the check.
                    var item = response.ChildPrices[0];
                    if (item == null)
                    {
                        return;
                    }

                    // Items whose Type is greater than 2 are never shown.
                    if (item.Type > 2)
                    {
                        return;
                    }

                    // The item is shown only when BeginTime <= now <= EndTime, in server-adjusted
                    // seconds. For example, with Begin 1000 and End 2000, now = 1500 passes, while
                    // now = 2500 logs and returns.
                    long time = DateTime.Now.ServerCurrentSeconds();
                    if (item.BeginTime > time || item.EndTime < time)
                    {
                        Logger.Debug("CheckPopupNews Quá hạn thời gian", null);
                        return;
                    }

                    // An item needs either text content or an external link, otherwise the popup
                    // would have nothing to display.
                    if (string.IsNullOrWhiteSpace(item.Content) && string.IsNullOrWhiteSpace(item.ExternalLink))
                    {
                        return;
                    }

                    await LfPopupPage.Show(new NewsPopup(item));
                });
        }
    }
}
