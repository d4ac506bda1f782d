/*
 * Builds a developer menu whose list items each pair a label with an action, and runs the action
 * when a record row is tapped. The constructor loads the XAML, fills the Syncfusion list with
 * these pairs, then attaches one tap handler that looks up the tapped pair and invokes its
 * delegate. Actions either push diagnostic pages, call native helper services, or send requests
 * through controllers whose error and completion callbacks report back with toasts. Several
 * actions read shared state such as CoreStore, SessionStore and SharedCache, and the
 * cache-clearing entry resets SharedCache.LastSyncTime that the news request reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.StoreReview;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.Search;
using Shared.Business.Storage;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Business.ZDeveloper.Http;
using Shared.Business.ZDeveloper.Tcp;
using Shared.Business.ZDeveloper.UI;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Core;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.FcmApns;
using Shared.Core.FirebaseService;
using Shared.Core.ZDeveloper.FontAwasome;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.ZUtils;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TestUtils
{
    public TestUtils()
    {
        // InitializeComponent must run first so that SfListViewName exists before its ItemsSource
        // and ItemTapped are set below.
        InitializeComponent();
        // Item1 of each tuple is the label and Item2 is the delegate run on tap; the async lambdas
        // become async void Actions, so the tap handler starts them without awaiting and their
        // exceptions are not caught there.
        SfListViewName.ItemsSource = new List<Tuple<string, Action>>
        {
            new("Giao diện GalteTix", () => { Navigation.PushAsync(new GalteTixTheme()); }),
            new("Một số link web", () => { Navigation.PushAsync(new ZWebLink()); }),
            new("Bản tin Tcp", () => { Navigation.PushAsync(new TcpMessagePage()); }),
            new("Khởi động lại ứng dụng", () => NativeHelperService.Current.RestartActivity()),
            new("Tắt ứng dụng", () => NativeHelperService.Current.FinishActivity()),
            new("Mở ứng dụng trên store", () => NativeHelperService.Current.OpenAppStore(AppInfo.PackageName)),
            new("Thiết lập vị trí ảo (Fake Location)", () => { Navigation.PushAsync(new ZMapPage()); }),
            new("Kiểm tra phát âm thanh", () => { Navigation.PushAsync(new ZPlayMedia()); }),
            new("Hiện thị thông báo qua notification từ server", async () =>
            {
                // Without a Firebase token the server has no device to target, so the user is told
                // and no dialog opens.
                if (string.IsNullOrWhiteSpace(CoreStore.Current.TokenFirebase))
                {
                    Toast.Show("Bạn chưa có token key để nhận thông báo");
                    return;
                }

                // The request is sent only from the accept action, so cancelling the dialog sends
                // nothing.
                await PairDialog.Get()
                    .SetTitle("Thông báo")
                    .SetMessage($"Hiện thị thông báo lên thanh Notification với TokenKey:{CoreStore.Current.TokenFirebase}")
                    .SetCancelLabel("Tắt thông báo")
                    .SetAcceptLabel("Hiện thông báo")
                    .SetAcceptAction(async popup =>
                    {
                        // The OS type enum is cast to int for the request, and the same stored
                        // token that passed the check above is sent as the device token.
                        var request = new TestPushNotificationRequest
                        {
                            OSType = (int)ModelUtils.OsType,
                            DeviceToken = CoreStore.Current.TokenFirebase
                        };

                        await new TestPushNotificationController().OnSubscribe(request)
                            .OnError((i, response) => { Toast.Show("Gửi thông báo không thành công"); })
                            .OnComplete(response => { Toast.Show("Gửi thông báo thành công"); });
                    })
                    .Show();
            }),
            new("Kiểm tra font awasome", async () => await Navigation.PushAsync(new FontAwasomePage())),
            new("Firebase Kiểm tra báo cáo lỗi", async () =>
            {
                // The custom key, log line and user id are set before the throw so they are
                // attached to the crash that the thrown exception produces.
                CrossFirebaseCrashlytics.Current.SetCustomKey("value", 100);
                CrossFirebaseCrashlytics.Current.Log("test");
                CrossFirebaseCrashlytics.Current.SetUserId("12345");
                throw new Exception("Kiểm tra báo cáo lỗi");
            }),
            new("Test PopupNewsV3",
                async () =>
                {
                    // The request uses the cached LastSyncTime, so after the cache-clearing entry
                    // resets it this behaves like the next entry that sends 0.
                    await new PopupNewsV3Controller()
                        .IsWaiting()
                        .OnSubscribe(new PopupNewsV3Request
                        {
                            Phone = SessionStore.User.Phone,
                            Password = SessionStore.User.Password,
                            LastSyncTime = SharedCache.LastSyncTime
                        })
                        .OnError((i, response) => { Toast.Show("Error"); })
                        .OnNoResult((response) => { Toast.Show($"{response.Data.NewsV3s?.Count}"); })
                        .OnComplete((response) => { Toast.Show($"{response.NewsV3s?.Count}"); });
                }),
            new("Test PopupNewsV3 last synctime=0",
                async () =>
                {
                    // Sending LastSyncTime as 0 differs from the entry above only in that value;
                    // the no-result callback reads the count through response.Data while the
                    // complete callback reads it from response directly, and a null list makes the
                    // toast text empty.
                    await new PopupNewsV3Controller()
                        .IsWaiting()
                        .OnSubscribe(new PopupNewsV3Request
                        {
                            Phone = SessionStore.User.Phone,
                            Password = SessionStore.User.Password,
                            LastSyncTime = 0
                        })
                        .OnError((i, response) => { Toast.Show("Error"); })
                        .OnNoResult((response) => { Toast.Show($"{response.Data.NewsV3s?.Count}"); })
                        .OnComplete((response) => { Toast.Show($"{response.NewsV3s?.Count}"); });
                }),
            new("Xóa Cache",
                async () =>
                {
                    // Clearing the device key and zeroing LastSyncTime together make the next
                    // sync-based request start from 0.
                    NativeHelperService.Current.RemoveDeviceKey();
                    SharedCache.LastSyncTime = 0;
                    Shared.Core.Dialog.Toast.Show("Xóa thành công");
                }),
            new("Download File",
                async () =>
                {
                    // Only the downloaded stream's length is logged; a null stream logs null
                    // through the null-conditional access.
                    await new HttpDownloadAction()
                        .IsWaiting()
                        .SetUrl("http://test.example:8080/Media/Uploads/cartypeicononmap/12.png")
                        .OnComplete(response =>
                        {
                            Shared.Core.Log.Logger.Debug("response.Stream?.Length =>>>", response.Stream?.Length);
                        });
                }),
            new("Hiện thị thông báo không dùng Firbase",
                () => { NotificationManager.AddNotification("Hiện thị thông báo không dùng Firbase", "Test thông báo qua notification"); }),
            new("Hiện thị thông báo khi mở ứng dụng",
                async () =>
                {
                    await UiUtils.CheckPopupNews();
                }),
            new("appstore rating",
                async () =>
                {
                    await CrossStoreReview.Current.RequestReview(false);
                }),
            new("mở trang chọn danh bạ",
                async () =>
                {
                    try
                    {
                        var contact = await Contacts.PickContactAsync();
                        if (contact == null)
                            return;

                        var name = contact.DisplayName;
                        // The always-true predicate makes this the first phone entry or null, and
                        // a null Phones list also yields null, so the toast below may receive
                        // null.
                        var phone = contact.Phones?.FirstOrDefault(data => true);


                        Toast.Show(phone?.PhoneNumber);
                    }
                    catch (Exception e)
                    {
                    }
                }),
            new("mở trang thêm điểm yêu thích",
                () =>
                {
                    // The modal is pushed on PageMap's navigation stack rather than this page's,
                    // and the Back callback pops from that same stack so push and pop stay paired.
                    PageMap.Navigation.PushModalAsync(new AddFavouriteLocationModal(new AddFavouriteLocationParams
                    {
                        Source = SourceSearch.To,
                        FavoriteSearch = FavoriteSearch.None,
                        Back = () => { PageMap.Navigation.PopModalAsync(); },
                        HandleAddress = (address, s) =>
                        {
                            Toast.Show($"Name:{address.Name},Formated:{address.FormattedAddress}");
                        }
                    }));
                }),
        };
        // The handler is attached once in the constructor, so each tap runs at most one action.
        SfListViewName.ItemTapped += (sender, args) =>
        {
            // Taps on rows that are not records, or whose data is not a label-action tuple, are
            // ignored so that only menu entries trigger actions.
            if (args.ItemData is not Tuple<string, Action> tuple || args.ItemType != ItemType.Record)
                return;

            // The null-conditional invoke skips an entry whose action is null instead of throwing.
            tuple.Item2?.Invoke();
        };
    }
}
