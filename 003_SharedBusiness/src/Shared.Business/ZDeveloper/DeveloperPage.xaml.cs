/*
 * Builds a developer menu page whose list rows pair a label with an action, and tapping a record
 * row runs that action to push a diagnostic page onto the navigation stack. A separate tap handler
 * asks for confirmation, then flips a persisted test-server flag, redraws its icon, returns to the
 * root page, clears stored user and version data and restarts the app. The constructor puts the
 * given view model in a static property and sets the icon from the stored flag.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Business.ZDeveloper.AppInformation;
using Shared.Business.ZDeveloper.Domain;
using Shared.Business.ZDeveloper.Http;
using Shared.Business.ZDeveloper.Storage;
using Shared.Business.ZDeveloper.UI;
using Shared.Business.ZDeveloper.ZUtils;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeveloperPage
    {
        /// <summary>
        /// Static, so every page instance shares one value and each new page overwrites it;
        /// building the page with no argument resets it to null.
        /// </summary>
        public static BookingPageViewModel BookingPageViewModel { get; set; }

        public DeveloperPage(BookingPageViewModel viewModel = null)
        {
            BookingPageViewModel = viewModel;
            InitializeComponent();

            // Each entry is a display label and the action its row runs when tapped, and list
            // order is display order.
            SfListViewName.ItemsSource = new List<Tuple<string, Action>>
            {
                new Tuple<string, Action>("Thông tin thiết bị",
                    () => { Navigation.PushAsync(new DeviceInfoView()); }),
                new Tuple<string, Action>("Thông tin ứng dụng",
                    () => { Navigation.PushAsync(new ApplicationInfo()); }),
                new Tuple<string, Action>("Lịch sử build ứng dụng",
                    () => { Navigation.PushAsync(new VersionTrackingView()); }),
                new Tuple<string, Action>("Kiểm tra dữ liệu database",
                    () => { Navigation.PushAsync(new DatabaseView()); }),
                new Tuple<string, Action>("Dữ liệu lưu trữ trong Shared",
                    () => { Navigation.PushAsync(new ZSharedCachePage()); }),
                new Tuple<string, Action>("Thông tin trong Param Store",
                    async () =>
                    {
                        // The parameter dictionary is read when the row is tapped, so it shows the
                        // store's contents at that moment.
                        await Navigation.PushAsync(
                            new ZRealDataDetail("Thông tin Param", Business.Storage.ParameterStore.GetDictStore())
                        );
                    }),
                new Tuple<string, Action>("Kiểm tra dữ liệu realtime",
                    () => Navigation.PushAsync(new RealData.ZRealData())),
                new Tuple<string, Action>("Chức năng tiện ích",
                    () => Navigation.PushAsync(new TestUtils())),
                new Tuple<string, Action>("Kiểm tra thông số cấu hình",
                    () => Navigation.PushAsync(new ConfigParamView())),
                new Tuple<string, Action>("Kiểm tra giao diện theo api",
                    () => Navigation.PushAsync(new ApiUtils())),
                new Tuple<string, Action>("Kiểm tra giao diện",
                    () => Navigation.PushAsync(new TestUi())),
                new Tuple<string, Action>("Thay đổi domain",
                    () => Navigation.PushAsync(new DomainConfigView())),

                new Tuple<string, Action>("Điểm đến t2",
                    () => Navigation.PushAsync(new ZMultipleDestinationPage()))
            };

            SfListViewName.ItemTapped += (sender, args) =>
            {
                // Ignores taps with no item data and taps on any row whose type is not Record, so
                // only real menu entries run an action.
                if (args.ItemData == null || args.ItemType != Syncfusion.ListView.XForms.ItemType.Record)
                {
                    return;
                }

                // The cast relies on every item in ItemsSource being a Tuple<string, Action>,
                // which the list built above keeps.
                var tuple = (Tuple<string, Action>) args.ItemData;
                tuple.Item2?.Invoke();
            };

            // Draws the icon from the persisted flag so it matches the stored setting before any
            // toggle.
            SetUseServerTest(Business.Storage.Preference.SharedCache.IsUseServerTest);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Nothing changes unless the user accepts; dismissing the dialog leaves the flag and
            // stored data as they were.
            Core.Dialog.PairDialog.Get()
                .SetMessage(
                    "Bạn phải khởi động lại ứng dụng để áp dụng thay đổi này")
                .SetAcceptLabel(Strings.BtnRestart)
                .SetAcceptAction(async popup =>
                {
                    // Writes the inverted flag to the shared preference cache, where the next app
                    // start reads it.
                    Business.Storage.Preference.SharedCache.IsUseServerTest = !Business.Storage.Preference.SharedCache.IsUseServerTest;

                    SetUseServerTest(Business.Storage.Preference.SharedCache.IsUseServerTest);

                    // Returns to the root page first, then deletes stored users and version data
                    // before restarting, so the restarted app has no user or version records from
                    // the previous server choice.
                    await PageMap.GoToRootAsync();
                    Business.Storage.Dao.UserDao.DeleteAll();
                    Business.Storage.Dao.VersionDataDao.DeleteAll();
                    UiUtils.RestartApp();
                })
                .ShowAsync();
        }

        /// <summary>
        /// True gives the solid font family with the primary color, false the light font family
        /// with dim gray; font and glyph are set together because the glyph code is drawn from the
        /// chosen icon font.
        /// </summary>
        private void SetUseServerTest(bool b)
        {
            if (b)
            {
                UserServerTestIcon.FontFamily = Core.Resources.FontFamilyCore.FontAwesome5Solid;
                UserServerTestIcon.Text = "\uf14a";
                UserServerTestIcon.TextColor = Core.Resources.Colors.Primary;
            }
            else
            {
                UserServerTestIcon.FontFamily = Core.Resources.FontFamilyCore.FontAwesome5ProLight;
                UserServerTestIcon.Text = "\uf0c8";
                UserServerTestIcon.TextColor = Xamarin.Forms.Color.DimGray;
            }
        }
    }
}
