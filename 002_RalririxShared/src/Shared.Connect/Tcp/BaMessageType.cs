/*
 * Gives every TCP message a number and tags it with a BaMessageType attribute holding three
 * settings. The first is the PriorityType that decides its timeout handling. The second is the
 * reader type that parses it, which is null for every 12xx member. The third is the CipherType,
 * which says whether the frame uses the session key. The 21xx members all have a reader class
 * whose name ends in its own code, for example InviteMessage2106. Unknown (-1) marks an unset
 * type.
 */
using Shared.Connect.Constant;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Danh sách loại dữ liệu trong hệ thống BA tại 3.12.2019
    /// </summary>
    public enum BaMessageType
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        [BaMessageType(PriorityType.None, null, CipherType.None)]
        Unknown = -1,

        /// <summary>
        /// Đăng nhập
        /// </summary>
        [BaMessageType(PriorityType.Connection, null, CipherType.NotSessionKey)]
        Login = 1201,

        /// <summary>
        /// Khởi tạo cuốc xe
        /// </summary>
        [BaMessageType(PriorityType.None, null, CipherType.SessionKey)]
        InitBook = 1209,

        /// <summary>
        /// Bắt được khách
        /// </summary>
        [BaMessageType(PriorityType.None, null, CipherType.SessionKey)]
        CatchedCar = 1203,

        /// <summary>
        /// Nhịp tim
        /// </summary>
        [BaMessageType(PriorityType.Looper, null, CipherType.SessionKey)]
        Ping = 1205,

        /// <summary>
        /// Although it has an Ack name, this member has code 1218 and no reader type, unlike
        /// OrderTripInfo at 2118.
        /// </summary>
        [BaMessageType(PriorityType.None, null, CipherType.SessionKey)]
        AckOrderTripInfo = 1218,

        /// <summary>
        /// Khách hủy cuốc xe
        /// </summary>
        [BaMessageType(PriorityType.None, null, CipherType.SessionKey)]
        ClientCancel = 1251,

        /// <summary>
        /// Server yêu cầu login lại
        /// </summary>
        [BaMessageType(PriorityType.None, null, CipherType.NotSessionKey)]
        Relogin = 1252,

        /// <summary>
        /// Driver bỏ khách
        /// </summary>
        [BaMessageType(PriorityType.None, null, CipherType.SessionKey)]
        DriverMissed = 1254,
        
        /// <summary>
        /// Thông tin theo cả dòng
        /// </summary>
        [BaMessageType(PriorityType.None, null, CipherType.NotSessionKey)]
        CommandInfo = 1255,

        /// <summary>
        /// AckLogin and AckRelogin are marked NotSessionKey, as are Login, Relogin and CommandInfo.
        /// Every other member except Unknown uses the session key.
        /// </summary>
        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.AckLoginMessage2101), CipherType.NotSessionKey)]
        AckLogin = 2101,

        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.AckInitBookMessage2102), CipherType.SessionKey)]
        AckInitBook = 2102,

        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.CarsInfoMessage2105), CipherType.SessionKey)]
        CarsInfo = 2105,

        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.InviteMessage2106), CipherType.SessionKey)]
        Invite = 2106,

        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.CatcherUserMessage2107), CipherType.SessionKey)]
        CatcherUser = 2107,

        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.AckReloginMessage2108), CipherType.NotSessionKey)]
        AckRelogin = 2108,

        /// <summary>
        /// Ping, AckPing and TcpServerViewCar are the Looper members, which PriorityType describes
        /// as timing out repeatedly until the connection is dropped.
        /// </summary>
        [BaMessageType(PriorityType.Looper, typeof(Tcp.Reader.AckPingMessage2109), CipherType.SessionKey)]
        AckPing = 2109,

        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.DoneInfoMessage2110), CipherType.SessionKey)]
        DoneInfo = 2110,

        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.AckClientCancelMessage2114), CipherType.SessionKey)]
        AckClientCancel = 2114,

        [BaMessageType(PriorityType.Looper, typeof(Tcp.Reader.ServerViewCarMessage2115), CipherType.SessionKey)]
        TcpServerViewCar = 2115,

        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.OperatorDispatchingMessage2116), CipherType.SessionKey)]
        OperatorDispatching = 2116,
        
        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.ChangeDriverMessage2117), CipherType.SessionKey)]
        ChangeDriver = 2117,

        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.OrderTripMessage2118), CipherType.SessionKey)]
        OrderTripInfo = 2118,

        /// <summary>
        /// Xác nhận điều độ viên hủy cuốc xe
        /// </summary>
        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.OperatorCancelMessage2151), CipherType.SessionKey)]
        OperatorCancel = 2151,

        /// <summary>
        /// AckDriverMissed is the only reply marked PriorityType.Connection; the only other
        /// Connection member is Login.
        /// </summary>
        [BaMessageType(PriorityType.Connection, typeof(Tcp.Reader.AckDriverMissedMessage2154), CipherType.SessionKey)]
        AckDriverMissed = 2154,

        /// <summary>
        /// Phản hồi nhận thông tin theo cả dòng
        /// </summary>
        [BaMessageType(PriorityType.None, typeof(Tcp.Reader.AckCommandInfoMessage2155), CipherType.SessionKey)]
        AckCommandInfo = 2155,

        // Names Shared.Business uses for the same values
        BOOK_LOGIN_ACK = AckLogin,
        /// <summary>
        /// Each alias has the same number as its target, so a switch on either name matches the
        /// same message, and Enum.ToString may return either name.
        /// </summary>
        BOOK_ACK_INIT_BOOK = AckInitBook,
        BOOK_CARS_INFO = CarsInfo,
        /// <summary>
        /// BOOK_CATCH_USER maps to Invite (2106), not to CatcherUser. CATCH_CAR_MESSAGE on the next
        /// line is the alias for CatcherUser (2107).
        /// </summary>
        BOOK_CATCH_USER = Invite,
        CATCH_CAR_MESSAGE = CatcherUser,
        BOOK_LOGIN_SESSION_ACK = AckRelogin,
        BOOK_DONE_INFO = DoneInfo,
        COMMAND_CLIENT_CANCEL_MESSAGE = AckClientCancel,
        BOOK_UPDATE_VEHICLE_CARINFO = TcpServerViewCar,
        OPERATOR_DISPATCHING_MESSAGE = OperatorDispatching,
        BOOK_CHANGE_DRIVER = ChangeDriver,
        ORDER_TRIP_MESSAGE = OrderTripInfo,
        OPERATOR_CANCEL = OperatorCancel,
        BOOK_DRIVER_MISSED = AckDriverMissed,
        BOOK_ACK_COMMAND = AckCommandInfo,
        /// <summary>
        /// BOOK_CATCHED_CAR and COMMAND_CLIENT_CANCEL alias the reader-less members CatchedCar
        /// (1203) and ClientCancel (1251).
        /// </summary>
        BOOK_CATCHED_CAR = CatchedCar,
        COMMAND_CLIENT_CANCEL = ClientCancel,
    }
}
