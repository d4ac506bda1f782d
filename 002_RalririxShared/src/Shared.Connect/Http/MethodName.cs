namespace Shared.Connect.Http;

/// <summary>
/// Each value is a const string, so assemblies that reference it embed the value at compile time
/// and must be rebuilt after a change. Where nameof is used, renaming the constant changes the
/// string itself.
/// </summary>
public static class MethodName
{
    public const string Register = nameof(Register);
    
    public const string RegisterV2 = nameof(RegisterV2);

    public const string RegisterV3 = nameof(RegisterV3);

    public const string CustLogin = nameof(CustLogin);

    /// <summary>
    /// The value is Onboarding, not the constant's name, so renaming GetOverview leaves the string
    /// unchanged.
    /// </summary>
    public const string GetOverview = "Onboarding";

    public const string Validate = nameof(Validate);

    public const string AppFeedback = nameof(AppFeedback);

    public const string SyncDataV3 = nameof(SyncDataV3);

    public const string SyncDataV4 = nameof(SyncDataV4);

    public const string SyncDataV5 = nameof(SyncDataV5);

    public const string SyncDataV6 = nameof(SyncDataV6);

    public const string SyncDataAlteTra = nameof(SyncDataAlteTra);

    public const string OnlineHistory = nameof(OnlineHistory);

    public const string OnlineHistoryV2 = nameof(OnlineHistoryV2);

    public const string GetCustomerHelper = nameof(GetCustomerHelper);

    /// <summary>
    /// The value is Delete2, not Delete; the literal keeps it fixed under renames.
    /// </summary>
    public const string Delete = "Delete2";

    /// <summary>
    /// The value is Trusted2, as with Delete above.
    /// </summary>
    public const string Trusted = "Trusted2";

    public const string RealTimeCarInfo3 = nameof(RealTimeCarInfo3);
    
    /// <summary>
    /// Tra thong tin xe le hoac contract
    /// </summary>
    public const string RealTimeCarInfo4 = nameof(RealTimeCarInfo4);

    public const string CalcPriceNewV3 = nameof(CalcPriceNewV3);

    /// <summary>
    /// Lấy về toàn bộ điểm nghi ngờ 
    /// </summary>
    public const string GetAddress = nameof(GetAddress);

    /// <summary>
    /// Hàm gọi api lấy các mã khuyến mại đang có a
    /// </summary>
    public const string GetSaleOffCode = nameof(GetSaleOffCode);
    
    /// <summary>
    /// Hàm gọi api lấy các mã khuyến mại 1 chiều
    /// </summary>
    public const string GetSaleOffCodeV3 = nameof(GetSaleOffCodeV3);
    
    /// <summary>
    /// Hàm gọi api lấy các mã khuyến mại đa tầng
    /// </summary>
    public const string GetSaleOffCodeV4 = nameof(GetSaleOffCodeV4);
    
    /// <summary>
    /// Hàm kiểm tra mã khuyến mại còn hiệu lực (có mức giảm thêm multi flags
    /// </summary>
    public const string CheckSaleOffCodeV2 = nameof(CheckSaleOffCodeV2);
    
    /// <summary>
    /// Hàm kiểm tra mã khuyến mại còn hiệu lực (có mức giảm thêm enum 1 (enum cũ))
    /// </summary>
    public const string CheckSaleOffCodeV3 = nameof(CheckSaleOffCodeV3);

    /// <summary>
    /// These literals equal their names, so renaming the constant keeps the string, unlike the
    /// nameof entries.
    /// </summary>
    public const string GetPromotionNews = "GetPromotionNews";

    public const string DriverFeedback = "DriverFeedback";

    public const string DriverFeedbackLater = "DriverFeedbackLater";

    public const string ExistsRating = "ExistsRating";
    
    public const string LikeDriver = "LikeDriver";

    public const string CancelScheduleBooking = "CancelScheduleBooking";

    /// <summary>
    /// The value ends in HTTP in capitals while the name ends in Http, so a case-sensitive match
    /// against the name would fail.
    /// </summary>
    public const string BookingViaHttp = "BookingViaHTTP";

    public const string UpdateDeviceToken = "UpdateDeviceToken";

    public const string CustomerNews = "CustomerNews";

    public const string PopupNews = "PopupNews";
    public const string PopupNewsV2 = "PopupNewsV2";

    public const string GetFixedRoute = nameof(GetFixedRoute);

    public const string GetFixedTruck = nameof(GetFixedTruck);

    /// <summary>
    /// The value is GetFixedCar, not the constant's name.
    /// </summary>
    public const string GetFixedContract = "GetFixedCar";

    public const string GetFeedbackMenu = nameof(GetFeedbackMenu);

    public const string GetHelper = nameof(GetHelper);

    public const string CheckPriceAndSaleOffCode = "CheckPriceAndSaleOffCode";

    public const string CheckPriceAndSaleOffCodeV2 = nameof(CheckPriceAndSaleOffCodeV2);

    public const string CheckPriceAndSaleOffCodeV3 = nameof(CheckPriceAndSaleOffCodeV3);

    public const string CheckPriceAndSaleOffCodeV4 = nameof(CheckPriceAndSaleOffCodeV4);

    public const string CheckPriceAndSaleOffCodeV5 = nameof(CheckPriceAndSaleOffCodeV5);

    public const string AlertEmergency = nameof(AlertEmergency);

    public const string CustGetCardDetail = nameof(CustGetCardDetail);

    /// <summary>
    /// Hàm đặt trước chuyến đi
    /// </summary>
    public const string BookingSchedule = nameof(BookingSchedule);

    /// <summary>
    /// Hàm hủy đặt trước chuyến đi
    /// </summary>
    public const string BookingScheduleCancel = nameof(BookingScheduleCancel);

    public const string CustGetRewardDetail = nameof(CustGetRewardDetail);

    public const string ExchangePointToMoney = nameof(ExchangePointToMoney);

    public const string ExchangeGetPointInfo = nameof(ExchangeGetPointInfo);

    /// <summary>
    /// Hàm kiểm tra có hiển thị nút nhập mã khuyến mại kết hợp giảm giá với xe
    /// Bình thường
    /// Sân bay
    /// Hợp đồng
    /// </summary>
    public const string CheckSaleCodeInDashboard = nameof(CheckSaleCodeInDashboard);

    public const string CustCardCharge = nameof(CustCardCharge);
    
    public const string CustChangeAddress = nameof(CustChangeAddress);
    
    public const string LogSyncError = nameof(LogSyncError);
    
    public const string UpsertCustAddress = nameof(UpsertCustAddress);
    
    public const string GetAllVehicleOnline = nameof(GetAllVehicleOnline);
}
