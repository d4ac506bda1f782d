using System;
using Shared.Data.Interface;
using Realms;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// Realm persists every public auto-property here, so renaming, removing or changing the type
    /// of any property changes the stored schema and needs a schema version bump with a migration.
    /// Realm does not generate primary keys, so the caller must assign a unique Id before adding.
    /// Adding a second object with an existing Id fails unless it is added in update mode, which
    /// overwrites the stored row. Changes to a managed instance must happen inside a write
    /// transaction.
    /// </summary>
    public class ScheduleOrderRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Mã đặt xe
        /// </summary>
        /// <remarks>PRIMARY KEY</remarks>
        [PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// Thời gian tạo
        /// </summary>
        /// <remarks>DATETIME2(7)</remarks>
        public DateTimeOffset? CreateDate { get; set; }

        /// <summary>
        /// Thời gian cập nhật
        /// </summary>
        /// <remarks>DATETIME2(7)</remarks>
        public DateTimeOffset? UpdateDate { get; set; }

        /// <summary>
        /// Mã công ty
        /// </summary>
        /// <remarks>int</remarks>
        public int CompanyId { get; set; }

        /// <summary>
        /// Mã công ty của tài xế
        /// </summary>
        /// <remarks>int</remarks>
        public int CompanyKeyOfDriver { get; set; }
        /// <summary>
        /// Mã xe
        /// </summary>
        /// <remarks>int</remarks>
        public int VehicleId { get; set; }

        /// <summary>
        /// Thời gian cho đón
        /// </summary>
        /// <remarks>DATETIME2(7)</remarks>
        public DateTimeOffset CatchedTime { get; set; }


        /// <summary>
        /// Số lượng xe
        /// </summary>
        /// <remarks>int</remarks>
        public int CountCar { get; set; }


        /// <summary>
        /// Vĩ độ nơi đi
        /// </summary>
        /// <remarks>DOUBLE</remarks>
        public double SrcLat { get; set; }

        /// <summary>
        /// Kinh độ nơi đi
        /// </summary>
        /// <remarks>DOUBLE</remarks>
        public double SrcLng { get; set; }

        /// <summary>
        /// Tên bệnh viện đi
        /// </summary>
        /// <remarks>nvarchar(200)</remarks>
        public string SrcLocationName { get; set; }

        /// <summary>
        /// Địa chỉ đón
        /// </summary>
        /// <remarks>nvarchar(200)</remarks>
        public string SrcAddress { get; set; }

        /// <summary>
        /// Vĩ độ nơi đến
        /// </summary>
        /// <remarks>double precession</remarks>
        public double DstLat { get; set; }

        /// <summary>
        /// Kinh độ nơi đến
        /// </summary>
        /// <remarks>double precession</remarks>
        public double DstLng { get; set; }

        /// <summary>
        /// Bệnh viện đến 1
        /// </summary>
        /// <remarks>nvarchar(200)</remarks>
        public string DstLocationName { get; set; }

        /// <summary>
        /// Địa chỉ đến 1
        /// </summary>
        /// <remarks>nvarchar(200)</remarks>
        public string DstAddress { get; set; }

        /// <summary>
        /// Vĩ độ nơi đến 2
        /// </summary>
        /// <remarks>double precession</remarks>
        public double DstLat2 { get; set; }

        /// <summary>
        /// Kinh độ nơi đến 2
        /// </summary>
        /// <remarks>double precession</remarks>
        public double DstLng2 { get; set; }


        /// <summary>
        /// Bệnh viện đến 2
        /// </summary>
        /// <remarks>nvarchar(200)</remarks>
        public string DstLocationName2 { get; set; }

        /// <summary>
        /// địa chỉ đến 2
        /// </summary>
        /// <remarks>nvarchar(200)</remarks>
        public string DstAddress2 { get; set; }

        /// <summary>
        /// Khuyến mãi
        /// </summary>
        /// <remarks>nvarchar(500)</remarks>
        public string Promotion { get; set; }

        /// <summary>
        /// Ghi chú
        /// </summary>
        /// <remarks>nvarchar(500)</remarks>
        public string Comment { get; set; }

        /// <summary>
        /// Trạng thái (0 - tạo mới, 1 - chỉ định tài xế, 2 - hoàn thành, 3 hủy, 4 - đã lái, 5 đã đón, 6 dừng điểm 1)
        /// </summary>
        /// <remarks>int</remarks>
        public int State { get; set; }

        /// <summary>
        /// Mã đặt chỗ
        /// </summary>
        /// <remarks>char(15)</remarks>
        public string BookCode { get; set; }

        /// <summary>
        /// Số xe
        /// </summary>
        public string VehicleNo { get; set; }

        /// <summary>
        /// Biển số xe
        /// </summary>
        public string VehiclePlate { get; set; }

        /// <summary>
        /// loại xe
        /// </summary>
        public string VehicleTypeName { get; set; }

        /// <summary>
        /// tên xe
        /// </summary>
        public string VehicleName { get; set; }

        /// <summary>
        /// ảnh xe
        /// </summary>
        public string VehicleImage { get; set; }

        /// <summary>
        /// Màu xe
        /// </summary>
        public string VehicleColor { get; set; }

        /// <summary>
        /// Số ghế
        /// </summary>
        public int SeatNumber { get; set; }

        /// <summary>
        /// thông tin tài xế
        /// </summary>
	    public string DriverInfo { get; set; }

        /// <summary>
        ///  Thời gian cập nhật
        /// </summary>
        public DateTimeOffset UpdatedDate { get; set; }

        /// <summary>
        ///  Danh sách các giá theo số chỗ
        /// </summary>
        public string Estimates { get; set; }

        /// <summary>
        ///  Có nhiều khách đặt chung chuyến hay không.
        /// </summary>
        public bool IsShareBooking { get; set; }

        /// <summary>
        /// A stored bool that defaults to false when not set, like IsShareBooking.
        /// </summary>
        public bool IsCatcherCar { get; set; }

        /// <summary>
        /// tiền sales
        /// </summary>
        public int MoneySale { get; set; }

        /// <summary>
        /// phần trăm sales
        /// </summary>
        public int PercentSale { get; set; }

        /// <summary>
        /// tổng tiền
        /// </summary>
        public int TotalMoney { get; set; }

        /// <summary>
        /// id tuyến đường
        /// </summary>
        public int RouteId { get; set; }

        /// <summary>
        /// danh sách khuyến mãi của cửa hàng trả về
        /// </summary>
        public string PromotionStore { get; set; }


        /// <summary>
        /// số thứ tự của booking
        /// </summary>
        public int OrderNumber { get; set; }

        /// <summary>
        /// id địa danh
        /// </summary>
        public int LandmarkId { get; set; }


        /// <summary>
        /// polyline đường đi
        /// </summary>
        public string Polyline { get; set; }

        /// <summary>
        /// polyline đường đi 2
        /// </summary>
        public string Polyline2 { get; set; }
        /// <summary>
        /// id người dùng
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// Khoảng cách giữa nơi đi và nơi đến 1
        /// </summary>
        public int Distance { get; set; }
    }
}
