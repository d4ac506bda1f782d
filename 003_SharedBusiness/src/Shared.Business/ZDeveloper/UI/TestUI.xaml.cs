/*
 * Builds a developer test menu of labeled actions in a Syncfusion list view, where tapping a row
 * runs its action. Actions push test pages on the page's own Navigation stack, go through PageMap
 * helpers, or open popups filled with sample data. Each row is a Tuple of label and Action, and
 * the tap handler casts the tapped item back to that same type to run it.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home;
using Shared.Business.Components.Home.Confirm.BookOtherUser;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Components.Register;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Button = Xamarin.Forms.Button;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestUi
    {
        public TestUi()
        {
            InitializeComponent();
            // The list view is only available after InitializeComponent, so the item source is
            // assigned after it; Item1 is the shown label and Item2 the action run on tap.
            SfListViewName.ItemsSource = new List<Tuple<string, Action>>
            {
                new Tuple<string, Action>("Kiểm tra giao diện dialog",
                    () => Navigation.PushAsync(new ZDialogUnitTest())),
                new Tuple<string, Action>("Hiện thị font xamarin",
                    () => Navigation.PushAsync(new FontSizeView())),
                new Tuple<string, Action>("Giao diện NoResult",
                    () => Navigation.PushAsync(new TestSubView(new NoResult(), "Không có kết quả"))),
                new Tuple<string, Action>("Giao diện ErrorView", async () =>
                {
                    // The command only shows a short toast, so triggering it from the error view
                    // can be seen without any other side effect.
                    var error = new ErrorView
                    {
                        Command = new Command(o=>Toast.Show("Vào đây không",ToastDuration.Short))
                    };
                    await Navigation.PushAsync(new TestSubView(error, "Giao diện lỗi"));
                    // Description is changed three seconds after the push, while the view is
                    // already on screen, which shows whether the view picks up a later change.
                    await Task.Delay(3000);
                    error.Description = "Lỗi rồi";
                }),
                new Tuple<string, Action>("Giao diện WaitLayout",
                    async () => await Navigation.PushAsync(new WaitLayoutPage())),
                new Tuple<string, Action>("Kiểm tra các Widget",
                    async () => await Navigation.PushAsync(new TestWidgetPage())),
                new Tuple<string, Action>("Sửa ghi chú",
                    () => { PageMap.ShowEditNotePage(new EditNotePageParams
                    {
                        Title = Business.Resources.Strings.RatingContentNote,
                        Text = "Nhập nội dung",
                        TextHolder = Business.Resources.Strings.DialogRateContentNote,
                        Accept = (text) =>
                        {
                            // Accept gets the entered text, shows it, then pops the editor with
                            // PageMap.Back; Cancel pops without a toast.
                            Toast.Show("Nội dung nhập: "+text, ToastDuration.Short);
                            PageMap.Back();
                        },
                        Cancel = ()=>PageMap.Back()
                    });}),
                new Tuple<string, Action>("Kiểm tra bản đồ",async () => await Navigation.PushAsync(new MapPage())),
                new Tuple<string, Action>("Popup cảm ơn sau khi kết thúc cuốc",()=>PageMap.NavigationNextPage.ShowThankPopup(null)),
                new Tuple<string, Action>("Popup danh sách hotline",()=>PageMap.ShowCallPopup(null)),
                new Tuple<string, Action>("Popup Thông tin lái xe",async()=>
                {
                    // With no companies, FirstOrDefault gives null and CompanyId falls back to 0.
                    var company = SessionStore.Current.Companies.FirstOrDefault();
                    await DriverInfoPopup.Show(new ScheduleOrder()
                    {
                        DriverInfo = new DriverInfo
                        {
                            CompanyId = company?.Id ?? 0,
                            Name = "Lái xe Demo",
                            Rating = 5,
                            Phone = "0987654321",
                            DriverCode  = "driver01",
                            VehicleColor = "Màu đỏ",
                            VehicleName = "Toyota"
                        },
                        VehicleInfo = new VehicleInfo {VehicleNo = "0341"},
                        Comment = "Đặt xe từ công ty mẫu"
                    });
                }),
                new Tuple<string, Action>("Hiện thị ảnh",()=>PageMap.Next(new ImageViewerPage("https://media.example/Media/Uploads/ảnh_lx/Screenshot_2020-08-12-17-13-35.png"))),
                new Tuple<string, Action>("Chọn danh sách xe yêu thích",()=> Navigation.PushAsync(new VehicleOnlinePage())),
                new Tuple<string, Action>("Giao diện đặt hộ",()=>
                {
                    // The callback passed to the popup reads the current booking's other user for
                    // the toast, then clears that user.
                    LfPopupPage.ShowAsync(new BookCarForOtherUserPopup(() =>
                    {
                        var activeBooked = SessionStore.ActiveBooked;
                        Toast.Show(string.Format(Business.Resources.Strings.BookOtherUserInitBookComment,activeBooked.OtherUser.Name, activeBooked.OtherUser.Phone, "Test đặt hộ"),ToastDuration.Short);
                        // The reset is chained on a one-second delay and not awaited, so the
                        // callback returns at once and the clearing happens later.
                        Task.Delay(1000).ContinueWith(task=>SessionStore.ActiveBooked.ResetOtherUser());
                    }));
                }),
                new Tuple<string, Action>("Kiểm tra hiện thị hình ảnh",()=>Navigation.PushAsync(new ZCacheImage(""))),
                new Tuple<string, Action>("SmsOtpPopup",()=>PageMap.Next(new ValidateSmsV2Page())),
            };
            
            SfListViewName.ItemTapped += (sender, args) =>
            {
                // Rows that are not records, such as headers or footers, and null data are
                // ignored, so the cast below only sees items from the tuple list.
                if (args.ItemData == null || args.ItemType != ItemType.Record) return;
                var itemData = (Tuple<string, Action>) args.ItemData;
                // The null-conditional call skips a row whose action is null instead of throwing.
                itemData.Item2?.Invoke();
            };
        }
    }
}
