namespace Shared.Connect.Controller.OrderTrip;

/// <summary>
/// The values are not consecutive (0, 1, 2, 10, 11, 20, 25, 30...), so never step through them or
/// cast by position.
/// </summary>
public enum OrderStatus
{
    /// <summary>
    /// Chưa khởi tạo
    /// </summary>
    None = 0,
    
    /// <summary>
    /// Hệ thống nhận được chuyến
    /// </summary>
    SystemReceivedOrder = 1,

    /// <summary>
    /// Đang chờ tài xế nhận chuyến
    /// </summary>
    WaitingDriverReceive = 2,

    /// <summary>
    /// Tài xế đã nhận chuyến
    /// </summary>
    DriverReceived = 10,

    /// <summary>
    /// Đã nhận hàng
    /// </summary>
    CaughtCar = 11,

    /// <summary>
    /// Đang giao hàng
    /// </summary>
    Delivering = 20,

    /// <summary>
    /// Giao hàng thành công
    /// </summary>
    Done = 30,

    /// <summary>
    /// Hoàn trả hàng
    /// </summary>
    Returning = 40,
    
    /// <summary>
    /// Hoàn trả hàng xong
    /// </summary>
    Returned = 50,

    /// <summary>
    /// Tài xế hết thời gian nhận chuyến
    /// </summary>
    DriverTimeout = 58,

    /// <summary>
    /// Khách yêu cầu hủy chuyến
    /// </summary>
    CustCancel = 59,
    
    /// <summary>
    /// Khách đã hủy chuyến
    /// </summary>
    CustCanceled = 60,

    /// <summary>
    /// Tài xế hủy chuyến
    /// </summary>
    DriverCancel = 70,

    /// <summary>
    /// Tổng đài ko điều độ được
    /// </summary>
    CantNominate = 90,

    // Other names the code uses: aliases of the values above, or new values
    Accepting = SystemReceivedOrder,
    /// <summary>
    /// Many aliases share one value. Enum.ToString on such a value may return any of its names, and
    /// a switch rejects two aliases of one value as duplicate case labels.
    /// </summary>
    Accept = SystemReceivedOrder,
    ACCEPT = SystemReceivedOrder,
    ORDER_STATE_INIT = SystemReceivedOrder,
    ORDER_STATE_CUSTOMER_BOOK_AGAIN = SystemReceivedOrder,
    Waiting = WaitingDriverReceive,
    ORDER_STATE_RECEIVED = WaitingDriverReceive,
    Booked = DriverReceived,
    ORDER_STATE_DRIVER_ACCEPT = DriverReceived,
    BookedLockSuccess = CaughtCar,
    Coming = Delivering,
    ORDER_STATE_DELIVERING_PRODUCT = Delivering,
    /// <summary>
    /// Arrived (25) is the only new value among the aliases. It falls between Delivering (20) and
    /// Done (30).
    /// </summary>
    Arrived = 25,
    ORDER_STATE_DRIVER_DELIVERED = Arrived,
    Success = Done,
    COMPLETED = Done,
    OrderTripFinish = Done,
    StaffConfirmDoneOrder = Done,
    ORDER_STATE_RECV_PRODUCT = Done,
    /// <summary>
    /// ORDER_STATE_UNKNOWN is None (0), the default of an unset field.
    /// </summary>
    ORDER_STATE_UNKNOWN = None,
    ORDER_STATE_CUSTOMER_CANCEL = CustCanceled,
    CANCEL = CustCanceled,
    Cancel = CustCanceled,
    CANCELED_AFTER_ACCEPT = CustCanceled,
    CustomerCancelBookingB = CustCanceled,
    DriverCanceled = DriverCancel,
    /// <summary>
    /// StaffCancelOrder shares DriverCancel's value 70, so a staff cancel cannot be told apart from
    /// a driver cancel.
    /// </summary>
    StaffCancelOrder = DriverCancel,
    REJECT = CantNominate,
}
