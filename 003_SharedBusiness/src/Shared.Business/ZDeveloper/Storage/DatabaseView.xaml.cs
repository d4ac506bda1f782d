/*
 * Builds a developer page that lists local Realm entity types and opens a viewer for whichever one
 * is tapped. The constructor fills the Syncfusion list with one Table entry per entity type and
 * subscribes to row taps. A tap hands the tapped Table and the page's Navigation to that entry's
 * Action, which by default pushes a TableView built from the entry.
 */
using System;
using System.Collections.Generic;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.Storage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DatabaseView : ContentPage
    {
        public DatabaseView()
        {
            InitializeComponent();

            // The list is built once, in the constructor, and rows appear in this order. Each
            // title pairs a display label with the entity name in parentheses, and the Type is the
            // Realm class that title stands for.
            SfListViewName.ItemsSource = new List<Table>()
            {
                new Table("Bảng địa chỉ (AddressHistory)", typeof(Shared.Data.RealmEntity.AddressHistoryRealm))
                , new Table("Bảng cuốc khách(BookedHistory)", typeof(Shared.Data.RealmEntity.BookedHistoryRealm))
                , new Table("Bảng công ty (Company)", typeof(Shared.Data.RealmEntity.CompanyRealm))
                , new Table("Bảng cấu hình (ConfigParam)", typeof(Shared.Data.RealmEntity.SettingRealm))
                , new Table("Bảng loại phản hồi (FeedbackType)", typeof(Shared.Data.RealmEntity.FeedbackTypeRealm))
                , new Table("Bảng Vùng (Landmark)", typeof(Shared.Data.RealmEntity.LandmarkRealm))
                , new Table("Bảng giá tiền cho loại xe (Price)", typeof(Shared.Data.RealmEntity.PriceRealm))
                , new Table("Bảng đánh giá (RateNote)", typeof(Shared.Data.RealmEntity.RateNoteRealm))
                , new Table("Bảng danh sách tuyến (Route)", typeof(Shared.Data.RealmEntity.RouteRealm))
                , new Table("Bảng loại xe trong tuyến (RouteVehicle)", typeof(Shared.Data.RealmEntity.RouteVehicleRealm))
                , new Table("Bảng thông tin khách hàng (User)", typeof(Shared.Data.RealmEntity.UserRealm))
                , new Table("Bảng loại xe (VehicleType)", typeof(Shared.Data.RealmEntity.VehicleTypeRealm))
                , new Table("Bảng điểm nổi bật (HighlightAddress)", typeof(Shared.Data.RealmEntity.HighlightAddressRealm))
                , new Table("Bảng version đồng bộ dữ liệu (VersionData)", typeof(Shared.Data.RealmEntity.VersionDataRealm))
                , new Table("Bảng thông tin cuốc đặt lịch (BookSchedule)", typeof(Shared.Data.RealmEntity.ScheduleRealm))
                , new Table("Bảng đơn hàng (OrderTrip)", typeof(Shared.Data.RealmEntity.OrderTripRealm))
                , new Table("Bảng Giỏ hàng (ScheduleOrder)", typeof(Shared.Data.RealmEntity.ScheduleOrderRealm))
                , new Table("Bảng tiện ích (UtilitiesService)", typeof(Shared.Data.RealmEntity.UtilitiesServiceRealm))
                , new Table("Bảng Domain (HostRealm)", typeof(Shared.Data.RealmEntity.HostRealm))
            };

            SfListViewName.ItemTapped += (ett, args) =>
            {
                // Taps on anything other than a record row, or with no item data, are ignored, so
                // the cast below only ever sees Table items.
                if (args.ItemData == null || args.ItemType != ItemType.Record) return;

                ((Table)args.ItemData).Action?.Invoke(((Table)args.ItemData), Navigation);
            };
        }
    }

    /// <summary>
    /// Display entry that pairs a row title with an entity Type and carries the action run when its
    /// row is tapped.
    /// </summary>
    public class Table
    {
        public Table(string title, Type type)
        {
            Title = title;
            Type = type;
        }

        public string Title { get; set; }
        public Type Type { get; set; }

        /// <summary>
        /// A public, per-instance field, so one entry's tap behaviour can be replaced without
        /// affecting the others. The tap handler invokes it with ?., so setting it to null makes
        /// that row do nothing when tapped.
        /// </summary>
        public Action<Table, INavigation> Action = (item, navigation) =>
        {
            navigation.PushAsync(new TableView(item));
        };
    }
}
