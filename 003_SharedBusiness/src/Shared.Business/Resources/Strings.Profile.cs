/*
 * Supplies the display texts for the profile, phone-verification, booking, scheduling,
 * address-search and trip-progress screens as static read-only properties on the shared Strings
 * class. In most getters, GetString receives a lookup key equal to the property name, followed by
 * three texts in the order Vietnamese, English, Chinese. Some getters call GetDefaultString
 * instead, which receives only the three texts and no key. Both helpers come from the
 * StringExtended base. Nothing is stored here: every read makes a fresh call, so callers need no
 * setup and no order of calls. Several texts are composite format strings with {0} or {1} slots
 * that callers fill, and some contain a literal [AppName] token.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Resources
{
    public sealed partial class Strings: StringExtended
    {

        /// <summary>
        /// Returns the same "00:05:00" text for all three languages, so the result does not change
        /// with language. Read as an hh:mm:ss TimeSpan it is five minutes:
        /// TimeSpan.Parse("00:05:00").TotalSeconds is 300. Any caller that parses it depends on the
        /// text keeping that shape.
        /// </summary>
        public static string AccountsUserActiveTry{
            get{
                return GetString("AccountsUserActiveTry", "00:05:00", "00:05:00", "00:05:00");
            }
        }
        #region Profile Page
        /// <summary>
        /// Title for the profile page. The first argument is the key passed to GetString. It
        /// repeats the property name, so searching for either one finds the other.
        /// </summary>
        public static string UserProfileTitle
        {
            get
            {
                return GetString("UserProfileTitle", "Thông tin cá nhân", "Profile", "个人资料讯息");
            }
        }

        /// <summary>
        /// Field labels in this group keep their trailing colon in every language. A caller
        /// therefore places the value after the label and adds no punctuation of its own.
        /// </summary>
        public static string UserProfileInfoEmail
        {
            get
            {
                return GetString("UserProfileInfoEmail", "Email:", "Email:", "邮箱:");
            }
        }
        public static string UserProfileInfoPass
        {
            get
            {
                return GetString("UserProfileInfoPass", "Mật khẩu:", "Password:", "密码:");
            }
        }

        /// <summary>
        /// Label form of the phone field, ending in a colon. UserProfileInfoPhoneHint below is the
        /// matching hint text, which has no colon.
        /// </summary>
        public static string UserProfileInfoPhone
        {
            get
            {
                return GetString("UserProfileInfoPhone", "Điện thoại:", "Phone:", "电话:");
            }
        }

        public static string UserProfileInfoPhoneHint
        {
            get
            {
                return GetString("UserProfileInfoPhoneHint", "Số điện thoại", "Phone number", "电话号码");
            }
        }

        /// <summary>
        /// Hint text for password input. Unlike the UserProfileInfoPass label above, it has no
        /// trailing colon.
        /// </summary>
        public static string UserProfileManagerHintPass
        {
            get
            {
                return GetString("UserProfileManagerHintPass", "Nhập mật khẩu", "Password", "密码");
            }
        }

        public static string UserProfileManagerHintEmail
        {
            get
            {
                return GetString("UserProfileManagerHintEmail", "Tài khoản Email", "Email", "邮箱");
            }
        }

        /// <summary>
        /// Uses GetDefaultString, which receives only the three texts. Unlike the GetString
        /// getters, this entry has no key to identify it, so any text change is made directly in
        /// these literals.
        /// </summary>
        public static string UserProfileManagerLogout
        {
            get
            {
                return GetDefaultString("Đăng xuất", "Logout", "登出");
            }
        }

        public static string UserProfileManagerDelete
        {
            get
            {
                return GetDefaultString("Xóa tài khoản", "Delete", "删除");
            }
        }

        /// <summary>
        /// Confirmation text before signing out. Each language is a single literal with no format
        /// slot, so callers show it unchanged.
        /// </summary>
        public static string UserProfileManagerLogoutAlert
        {
            get
            {
                return GetDefaultString("Bạn có chắc muốn đăng xuất không?", "Do you want to sign out?", "你想退出吗?");
            }
        }

        /// <summary>
        /// Body of the account-deletion confirmation. Each language is one long literal that states
        /// the deletion consequence and asks the question, with no format slots.
        /// </summary>
        public static string UserProfileManagerDeleteAlert
        {
            get
            {
                return GetDefaultString("Sau khi xóa tài khoản tất cả các thông tin liên quan đến tài khoản sẽ bị xóa. Bạn có muốn xóa tài khoản không?", "After deleted all account related information will be deleted. Do you want to sign out?", "注销后所有账户相关信息将被删除. 你想退出吗?");
            }
        }

        /// <summary>
        /// Title for the profile-picture chooser. The album and camera texts that follow name its
        /// two source choices.
        /// </summary>
        public static string ManagerSelecterAvatar
        {
            get
            {
                return GetString("ManagerSelecterAvatar", "Chọn ảnh đại diện", "Choose your profile picture", "选择您相片");
            }
        }

        public static string ManagerSelecterAlbum
        {
            get
            {
                return GetString("ManagerSelecterAlbum", "Thư viện", "Photo library", "相簿");
            }
        }

        public static string ManagerSelecterCamera
        {
            get
            {
                // The Vietnamese and English texts are identical here; only the Chinese text
                // differs.
                return GetString("ManagerSelecterCamera", "Camera", "Camera", "相机");
            }
        }
        #endregion Profile Page
        #region User Verify Phone Page

        /// <summary>
        /// Button text for requesting the verification SMS again.
        /// </summary>
        public static string UserVerifyTryBtn
        {
            get
            {
                return GetString("UserVerifyTryBtn", "Gửi lại mã đăng ký", "Re-send SMS", "再次转送SMS ");
            }
        }
        /// <summary>
        /// Ends in a colon and a space in Vietnamese and English, so anything appended directly
        /// reads cleanly. For example, appending "00:04:59" gives "Re-send SMS after: 00:04:59".
        /// The Chinese text ends in a colon with no trailing space.
        /// </summary>
        public static string UserVerifyTryBtnTime
        {
            get
            {
                return GetString("UserVerifyTryBtnTime", "Gửi lại SMS sau: ", "Re-send SMS after: ", "稍后再转送SMS :");
            }
        }

        /// <summary>
        /// Sentence shown next to the resend action when no OTP has arrived. It ends with a full
        /// stop, so it stands as its own sentence.
        /// </summary>
        public static string IfNotReceiveOTP
        {
            get
            {
                return GetString("IfNotReceiveOTP", "Nếu bạn không nhận được mã OTP.", "If you don't receive OTP.", "如果您没有收到 OTP.");
            }
        }

        /// <summary>
        /// Label for the one-time-code input.
        /// </summary>
        public static string OTPCode
        {
            get
            {
                return GetString("OTPCode", "Mã OTP", "OTP Code", "一次性密码)");
            }
        }

        public static string ResendOTP
        {
            get
            {
                return GetString("ResendOTP", "Gửi lại", "Resend", "重发");
            }
        }

        /// <summary>
        /// Text for the choice of entering an activation code that is already held.
        /// AccountsUserActiveCancel below holds the matching skip text.
        /// </summary>
        public static string AccountsUserActiveHasCode
        {
            get
            {
                return GetString("AccountsUserActiveHasCode", "Đã có mã đăng ký", "Has the activation code", "已经登记使用的编号");
            }
        }

        public static string AccountsUserActiveCancel
        {
            get
            {
                return GetString("AccountsUserActiveCancel", "Bỏ qua", "Cancel", "取消");
            }
        }
        #endregion Verify Phone Page

        /// <summary>
        /// Button text that opens the list of blocked drivers. It sits outside any region block, as
        /// does the fare-by-meter text that follows.
        /// </summary>
        public static string ProfileDriverBlockedBtn
        {
            get
            {
                return GetString("ProfileDriverBlockedBtn", "Danh sách lái xe bị chặn", "Blocked driver list", "被停止服务的司机名单");
            }
        }
        /// <summary>
        /// States that payment follows the taxi's meter, in contrast to a fixed estimate.
        /// </summary>
        public static string EstimateAlertByClockTaxi
        {
            get
            {
                return GetString("EstimateAlertByClockTaxi", "Thanh toán theo đồng hồ trên xe", "Pay by taxi clock", "看表付费");
            }
        }

        #region Book Taxi Page
        public static string BookTaxiTitle
        {
            get
            {
                return GetString("BookTaxiTitle", "Đặt taxi", "Taxi Booking", "订车");
            }
        }

        /// <summary>
        /// BookConfirmTitle and BookTaxiConfirm share the Vietnamese text "Xác nhận" but differ in
        /// English ("Confirm" vs "Confirm booking") and in Chinese. Swapping one for the other
        /// changes what English and Chinese users see.
        /// </summary>
        public static string BookConfirmTitle
        {
            get
            {
                return GetString("BookConfirmTitle", "Xác nhận", "Confirm", "确认");
            }
        }

        public static string BookTaxiBtn
        {
            get
            {
                return GetString("BookTaxiBtn", "Đặt xe", "Book", "订");
            }
        }


        public static string BookTaxiConfirm
        {
            get
            {
                return GetString("BookTaxiConfirm", "Xác nhận", "Confirm booking", "确认订车");
            }
        }
        public static string BookAddress
        {
            get
            {
                return GetString("BookAddress", "Địa chỉ", "Address", "地址");
            }
        }

        /// <summary>
        /// Message for when no address could be resolved for the chosen point.
        /// </summary>
        public static string BookAddressNull
        {
            get
            {
                return GetString("BookAddressNull", "Không lấy được địa chỉ", "Could not fetch address at this point", "找不到地址");
            }
        }

        /// <summary>
        /// Message for when neither route information nor a price could be obtained. One text
        /// covers both failures.
        /// </summary>
        public static string BookPolylineNull
        {
            get
            {
                return GetString("BookPolylineNull", "Lỗi không lấy được thông tin lộ trình, giá tiền", "Error not getting route information, price", "未获取路线信息、价格时出错");
            }
        }

        /// <summary>
        /// Pick-up and drop-off labels, paired with BookAddressTo below; the "From" and "To" name
        /// parts map to pick-up and drop-off.
        /// </summary>
        public static string BookAddressFrom
        {
            get
            {
                return GetString("BookAddressFrom", "Điểm đi", "Pick-up point", "上车地点");
            }
        }
        public static string BookAddressTo
        {
            get
            {
                return GetString("BookAddressTo", "Điểm đến", "Drop-off point", "下车地点");
            }
        }
        /// <summary>
        /// Validation text for a missing pick-up address. Its English and Vietnamese wordings
        /// differ in meaning: one says the address is invalid, the other asks the user to choose
        /// one.
        /// </summary>
        public static string BookAddressFromEmpty
        {
            get
            {
                return GetString("BookAddressFromEmpty", "Bạn vui lòng chọn địa chỉ trước khi đặt xe!", "Your address is invalid", "请确认正确地址");
            }
        }
        public static string BookAddressToEmpty
        {
            get
            {
                return GetString("BookAddressToEmpty", "Bạn vui lòng chọn địa chỉ đến trước khi đặt xe", "Please select your destination first", "请先选择您的目的地");
            }
        }

        /// <summary>
        /// Top and bottom texts of an out-of-area notice, read together with BookNotSupportBottom.
        /// </summary>
        public static string BookNotSupportTop
        {
            get
            {
                return GetString("BookNotSupportTop", "Ngoài vùng", "Not supported area", "这个地区没有服务");
            }
        }
        public static string BookNotSupportBottom
        {
            get
            {
                return GetString("BookNotSupportBottom", "Hỗ trợ", "Support", "协助");
            }
        }

        public static string BookCheckAllowCall
        {
            get
            {
                return GetString("BookCheckAllowCall", "Nhận cuộc gọi từ", "Allow receiving call from Taxi operator", "同意接收总台讯息");
            }
        }
        /// <summary>
        /// The A and B suffixes map to pick-up and drop-off: A's texts speak of the pick-up
        /// location and B's of the drop-off location.
        /// </summary>
        public static string BookAddressReselectA
        {
            get
            {
                return GetString("BookAddressReselectA", "Chưa có vị trí điểm đón", "Pick-up location’s information is invalid", "没有收到上车地点讯息");
            }
        }
        public static string BookAddressReselectB
        {
            get
            {
                return GetString("BookAddressReselectB", "Chưa có vị trí điểm đến", "Drop-off location’s information is invalid", "没有收到下车地点讯息");
            }
        }
        /// <summary>
        /// Button text for saving a location. EnterLocationName below is the prompt for naming it.
        /// </summary>
        public static string SavePoint
        {
            get
            {
                return GetString("SavePoint", "Lưu điểm", "Save point", "确认位置");
            }
        }
        public static string EnterLocationName
        {
            get
            {
                return GetString("EnterLocationName", "Nhập tên vị trí", "Enter location name", "输入地点名称");
            }
        }
        /// <summary>
        /// A fixed airport destination name written out in all three languages, not built from
        /// data.
        /// </summary>
        public static string BookAddressToAirport
        {
            get
            {
                return GetString("BookAddressToAirport", "Sân bay Nội Bài", "Noi Bai airport", "内排机场");
            }
        }

        /// <summary>
        /// Disclaimer that route and fare are estimates and may change with real conditions.
        /// </summary>
        public static string BookEstimationInfo
        {
            get
            {
                return GetString("BookEstimationInfo", "Lộ trình chỉ mang tính ước lượng, giá cước có thể thay đổi theo điều kiện thực tế!", "Distance is estimated, and the price is subject to actual condition", "车费会依照实际发生的费用计价!");
            }
        }

        public static string BookTaxiReturn
        {
            get
            {
                return GetString("BookTaxiReturn", "Taxi chiều về", "Taxi return", "回头车");
            }
        }

        #endregion Book Taxi Page

        #region Book Taxi Company Page
        /// <summary>
        /// Tab labels for car-type groups. CartypeCarTab returns "Car" in both Vietnamese and
        /// English.
        /// </summary>
        public static string CartypeInnerCityTab
        {
            get
            {
                return GetString("CartypeInnerCityTab", "Taxi", "Taxi", "出租车");
            }
        }
        public static string CartypeCarTab
        {
            get
            {
                return GetString("CartypeCarTab", "Car", "Car", "车");
            }
        }
        public static string BookCompanyTitle
        {
            get
            {
                return GetString("BookCompanyTitle", "Chọn hãng", "Favorite Company", "选择服务公司");
            }
        }
        /// <summary>
        /// The three favourite-company texts here use GetDefaultString, so they carry no key,
        /// unlike the neighbouring GetString entries in this region.
        /// </summary>
        public static string BookCompanyFavorites
        {
            get
            {
                return GetDefaultString("Chọn hãng yêu thích", "Choose favourite companies", "选择喜欢的服务公司");
            }
        }
        public static string BookCompanyTaxiFavorites
        {
            get
            {
                return GetDefaultString("Chọn hãng taxi yêu thích", "Choose favourite taxi companies", "选择喜欢的服务公司");
            }
        }
        public static string BookCompanyTaxiSelectAllFavorites
        {
            get
            {
                return GetDefaultString("Tất cả các hãng", "Choose all companies", "选择所有喜欢的公司");
            }
        }
        /// <summary>
        /// Format string with one {0} slot for a company name. For example,
        /// string.Format(BookCompanyTaxiSelectOneFavorites, "X") gives "Choose only X" in English,
        /// and the slot sits mid-sentence in the other two languages. Callers must pass exactly one
        /// argument.
        /// </summary>
        public static string BookCompanyTaxiSelectOneFavorites
        {
            get
            {
                return GetDefaultString("Chỉ chọn hãng {0}", "Choose only {0}", "仅选择{0}");
            }
        }
        /// <summary>
        /// Short tag text for a promotion marker in the company list.
        /// </summary>
        public static string BookCompanyPromotionState
        {
            get
            {
                return GetDefaultString("Ưu đãi", "Promote", "促销");
            }
        }

        public static string BookCompanyTitleLike
        {
            get
            {
                return GetString("BookCompanyTitleLike", "Hãng yêu thích", "Your favourite companies", "喜欢的服务公司");
            }
        }

        public static string BookCompanyTitleNormal
        {
            get
            {
                return GetString("BookCompanyTitleNormal", "Hãng thường", "Normal companies", "一般服务公司");
            }
        }
        public static string BookCompanyFoundOptionTitle
        {
            get
            {
                return GetString("BookCompanyFoundOptionTitle", "Tùy chọn tìm kiếm", "Search optionals", "寻找选择");
            }
        }

        /// <summary>
        /// The two search options are numbered 1 (nearest car first) and 2 (favourite companies
        /// only). The numbers appear only in the property names; the texts carry no numbering.
        /// </summary>
        public static string BookCompanyFoundOption1
        {
            get
            {
                return GetString("BookCompanyFoundOption1", "Ưu tiên tìm xe gần nhất", "Search car which is the nearest", "优先选择最近的计程车");
            }
        }

        public static string BookCompanyFoundOption2
        {
            get
            {
                return GetString("BookCompanyFoundOption2", "Chỉ tìm các hãng yêu thích", "Search car in favourite companies", "只选择您喜好的服务公司");
            }
        }

        /// <summary>
        /// Message saying the user has no favourite companies yet and must choose one to use this
        /// service.
        /// </summary>
        public static string BookCompanyFoundAlert
        {
            get
            {
                return GetString("BookCompanyFoundAlert", "Bạn chưa có hãng yêu thích, vui lòng chọn hãng yêu thích để sử dụng dịch vụ này!", "You have not favourite company, please choose favourite company to use this services!", "请你选择喜欢的服务公司");
            }
        }

        public static string BookCompanyLike
        {
            get
            {
                return GetString("BookCompanyLike", "Yêu thích", "Favourites", "喜欢");
            }
        }

        /// <summary>
        /// Vietnamese reads "block company", while English says "Dislike companies". The same
        /// action therefore has different wording across languages.
        /// </summary>
        public static string BookCompanyBlock
        {
            get
            {
                return GetString("BookCompanyBlock", "Chặn hãng", "Dislike companies", "被拒绝的服务公司");
            }
        }

        #endregion Book Taxi Company Page

        #region Book Receive  Taxi Page

        /// <summary>
        /// Menu title for a booking that is in progress.
        /// </summary>
        public static string TaxiProceedingMenuTitle
        {
            get
            {
                return GetString("TaxiProceedingMenuTitle", "Đang có cuốc đặt", "Booking proceeding", "已经被订了");
            }
        }

        public static string BookReceiveTaxiCompany
        {
            get
            {
                return GetString("BookReceiveTaxiCompany", "Yêu cầu của bạn đã được gửi tới Taxi", "Your request is being processed. Please wait", "你的要求被接受了");
            }
        }

        /// <summary>
        /// Confirmation question before cancelling the current booking.
        /// </summary>
        public static string BookCancelDes{
            get{
                return GetString("BookCancelDes", "Bạn có muốn hủy chuyến đi này không?", "Do you want to cancel this booking?", "你要取消这次的订车服务吗");
            }
        }


        /// <summary>
        /// States the pickup-time window: at least 15 minutes and under 7 days from now. These
        /// limits exist only in the text; nothing in this getter enforces them, so editing the
        /// numbers here changes the message and nothing else.
        /// </summary>
        public static string BookDatepickerAlert
        {
            get
            {
                return GetString("BookDatepickerAlert", "Lịch hẹn phải dưới 7 ngày và trên 15 phút so với thời gian hiện tại", "Pickup time should be at least 15 minutes from now to the next 7 days", "订车条件要提前订15份和不能提前多于7天");
            }
        }

        public static string BookCreateUserAlert{
            get{
                return GetString("BookCreateUserAlert", "Bạn cần đăng ký tài khoản trước khi đặt xe", "You have to register before book a taxi所以前要登记预约订车", "");
            }
        }
        /// <summary>
        /// Message asking the user to check the connection, for use when booking is attempted
        /// offline.
        /// </summary>
        public static string BookConfirmNetworkError
        {
            get
            {
                return GetString("BookConfirmNetworkError", "Bạn cần kết nối internet trước khi đặt xe", "Please check your network connection", "先确认你网路连接");
            }
        }

        #endregion Book Receive Taxi Page

        #region Taxi Schedule Page

        /// <summary>
        /// Titles for the time and date pickers of a scheduled booking.
        /// </summary>
        public static string BookTimeTitle
        {
            get
            {
                return GetString("BookTimeTitle", "Đặt giờ", "Set time", "设置时间");
            }
        }

        public static string BookDateTitle
        {
            get
            {
                return GetString("BookDateTitle", "Đặt ngày", "Set date", "设置日期");
            }
        }

        public static string BookNotesTitle
        {
            get
            {
                return GetString("BookNotesTitle", "Ghi chú", "Note", "注意");
            }
        }
        /// <summary>
        /// Validation text for an empty note when a note must be given.
        /// </summary>
        public static string NoteIsRequired
        {
            get
            {
                return GetString("NoteIsRequired", "Ghi chú là bắt buộc", "Note is required", "备注为必填项");
            }
        }

        /// <summary>
        /// Hint for the note field, fetched through GetDefaultString and so without a key.
        /// </summary>
        public static string BookNotesHint
        {
            get
            {
                return GetDefaultString("Thêm ghi chú", "Add note", "注意");
            }
        }

        /// <summary>
        /// Example note text. Its English and Chinese versions add an airport trip that the
        /// Vietnamese text does not mention.
        /// </summary>
        public static string BookNotesHintInput
        {
            get
            {
                return GetString("BookNotesHintInput", "Ví dụ: Mang theo nhiều hành lý, xe đến chờ ở đầu ngõ 123 …", "Example: I'm going to the airport and bring a lot of luggage, etc…", "例如：我要去机场，带了很多行李等. 计程车在123条路等你......");
            }
        }

        public static string BookNotesDescription
        {
            get
            {
                return GetString("BookNotesDescription", "Thêm ghi chú giúp lái xe đón bạn nhanh và dễ dàng hơn", "Additional information for the driver", "添加备注，让司机更快、更方便地接你");
            }
        }

        /// <summary>
        /// BookScheduleTitle and BookAlarmWaitingTitle share the Vietnamese text "Đặt lịch" but
        /// differ in English ("Pickup time" vs "Schedule").
        /// </summary>
        public static string BookScheduleTitle
        {
            get
            {
                return GetString("BookScheduleTitle", "Đặt lịch", "Pickup time", "接送时间");
            }
        }

        public static string BookAlarmWaitingTitle
        {
            get
            {
                return GetString("BookAlarmWaitingTitle", "Đặt lịch", "Schedule", "接送 日程");
            }
        }

        public static string BookAlarmCancelTitle
        {
            get
            {
                return GetString("BookAlarmCancelTitle", "Đã hủy", "Cancelled", "已取消");
            }
        }

        /// <summary>
        /// The [AppName] token is written into all three texts, and this getter returns it
        /// unreplaced. The one-scheduled-booking-at-a-time rule appears here only as wording.
        /// </summary>
        public static string BookConfirmScheduleAlert
        {
            get
            {
                return GetString("BookConfirmScheduleAlert", "[AppName] chỉ hỗ trợ một chuyến đặt lịch trong một thời điểm.Bạn có muốn hủy đặt lịch đã có không?", "[AppName] only supports one scheduled booking at a time. Do you want to cancel your current ones?", "[AppName]系统协助你在同一个时间只能订一趟车。你要不要取消你已经订过了吗？");
            }
        }

        /// <summary>
        /// Question asked before cancelling an existing scheduled booking.
        /// </summary>
        public static string BookConfirmCancelScheduleBook
        {
            get
            {
                return GetString("BookConfirmCancelScheduleBook", "Bạn có muốn hủy cuốc đặt lịch không?", "Do you want to cancel your scheduled?", "你想取消你的预定吗?");
            }
        }

        public static string BookConfirmScheduleCancel
        {
            get
            {
                return GetString("BookConfirmScheduleCancel", "Hủy lịch", "Cancel schedule", "取消日程");
            }
        }

        /// <summary>
        /// Button text for cancelling a scheduled booking. BookScheduleShowBtn below opens its
        /// details.
        /// </summary>
        public static string BookScheduleCancelBtn
        {
            get
            {
                return GetString("BookScheduleCancelBtn", "Hủy đặt lịch", "Cancel booking", "取消 预定");
            }
        }

        public static string BookScheduleShowBtn
        {
            get
            {
                return GetString("BookScheduleShowBtn", "Xem chi tiết", "View details", "请查看详情");
            }
        }

        public static string BookConfirmPromotion
        {
            get
            {
                return GetString("BookConfirmPromotion", "Khuyến mại", "Promotion", "促销");
            }
        }

        /// <summary>
        /// Promotion prompt; its [AppName] token is left in the text as written.
        /// </summary>
        public static string BookTaxiPromotionDescription
        {
            get
            {
                return GetString("BookTaxiPromotionDescription", "Bạn vui lòng nhập mã khuyến mại để được giảm giá từ [AppName]", "Enter promocode to get discount from [AppName]", "请输入促销代码以获取[AppName]的折扣");
            }
        }

        /// <summary>
        /// A bare unit word ("car") with no number slot, so any count must be joined to it by the
        /// caller.
        /// </summary>
        public static string BookTaxiCompaniesBookItem
        {
            get
            {
                return GetString("BookTaxiCompaniesBookItem", "xe", "car", "车");
            }
        }

        public static string BookConfirmScheduleButton
        {
            get
            {
                return GetString("BookConfirmScheduleButton", "Xác nhận", "Confirm", "确认");
            }
        }

        /// <summary>
        /// Despite the property name, all three texts mean "go now", not "cancel".
        /// </summary>
        public static string BookConfirmScheduleCancelButton
        {
            get
            {
                return GetString("BookConfirmScheduleCancelButton", "Đi ngay", "Now", "马上去");
            }
        }

        public static string BookConfirmScheduleCurrentDay
        {
            get
            {
                return GetString("BookConfirmScheduleCurrentDay", "Hôm nay", "Today", "今天");
            }
        }

        /// <summary>
        /// Shown when a car type has no fare yet.
        /// </summary>
        public static string BookConfirmCartypeNotDetermine
        {
            get
            {
                return GetString("BookConfirmCartypeNotDetermine", "Loại xe chưa xác định giá", "Cartype's fare not determined","车型票价未定");
            }
        }

        /// <summary>
        /// One {0} slot for the distance covered by the opening price. With 2, the English reads
        /// "Open price 2km". The km unit is in the text, so callers pass only the number.
        /// </summary>
        public static string BookCarinfoPriceOpen
        {
            get
            {
                return GetString("BookCarinfoPriceOpen", "Giá mở cửa {0}km","Open price {0}km", "起步价 {0}km ");
            }
        }
        public static string BookCarinfoPriceOpenBike
        {
            get
            {
                return GetString("BookCarinfoPriceOpenBike", "Giá đón khách {0}","Commencement rate up to {0}", "接客费用{0}");
            }
        }
        /// <summary>
        /// One {0} slot for a per-kilometre price. The currency and unit are in the text: with
        /// "10,000" it reads "10,000 VND/Km".
        /// </summary>
        public static string BookCarinfoPriceOpenDetail
        {
            get
            {
                return GetString("BookCarinfoPriceOpenDetail", "{0} VNĐ/Km", "{0} VND/Km", "{0} VND/Km ");
            }
        }

        public static string BookCarinfoPriceStepTwo
        {
            get
            {
                return GetString("BookCarinfoPriceStepTwo", "đến", "to", "到");
            }
        }
        /// <summary>
        /// Two slots for a distance band. With 2 and 10 the English reads "From 2 To 10km". The
        /// unit follows only {1}, so both values are passed as bare numbers.
        /// </summary>
        public static string BookCarinfoPriceStepNextFrom
        {
            get
            {
                return GetString("BookCarinfoPriceStepNextFrom", "Từ {0} đến {1}km","From {0} To {1}km", "从 {0} 到 {1}km ");
            }
        }
        /// <summary>
        /// Open-ended last band. With 30 the English reads "From 30km upwards".
        /// </summary>
        public static string BookCarinfoPriceStepNextTo
        {
            get
            {
                return GetString("BookCarinfoPriceStepNextTo", "Từ {0}km trở đi","From {0}km upwards", "从 {0} 公里起");
            }
        }
        /// <summary>
        /// The minus sign and percent sign are part of the text in every language. With {0} = 20 it
        /// reads "-20%", so callers pass a positive number; passing -20 would show "--20%".
        /// </summary>
        public static string BookCarinfoPricePercent
        {
            get
            {
                return GetString("BookCarinfoPricePercent", "-{0}%","-{0}%","-{0}%");
            }
        }
        /// <summary>
        /// One {0} slot for the outbound distance above which the return-trip fare applies. With 50
        /// the English reads "fare of return trip with distance &gt; 50km".
        /// </summary>
        public static string BookCarinfoPriceDistance
        {
            get
            {
                return GetString("BookCarinfoPriceDistance", "cước chiều về với cuốc chiều đi trên {0}km","fare of return trip with distance > {0}km", "距离 > {0}km 的回程票价");
            }
        }
        /// <summary>
        /// One {0} slot whose value is inserted as given, with no unit in the text, so callers must
        /// include any unit.
        /// </summary>
        public static string BookCarinfoPriceWait
        {
            get
            {
                return GetString("BookCarinfoPriceWait", "Thời gian chờ {0}", "Waiting time {0}", "等待时间{0}");
            }
        }
        #endregion Book Taxi Schedule Page

        #region BookTaxiCarPage
        /// <summary>
        /// Message saying booking is not supported in the current area.
        /// </summary>
        public static string BookNotSupportAre
        {
            get
            {
                return GetString("BookNotSupportAre", "Hiện tại không hỗ trợ đặt xe tại vùng này", "Taxi booking is currently not supported in this area", "该地区暂不支持出租车预订");
            }
        }
        #endregion
        #region BookTaxiConfirmPage

        #region Wait
        /// <summary>
        /// Passes AppName for all three languages, so every language receives the same value.
        /// </summary>
        public static string BookReceiveTaxi
        {
            get
            {
                return GetString("BookReceiveTaxi", AppName, AppName, AppName);
            }
        }

        /// <summary>
        /// Waiting text while a driver is being searched for; [AppName] appears literally in each
        /// language.
        /// </summary>
        public static string BookReceiveTaxiNote2
        {
            get
            {
                return GetString("BookReceiveTaxiNote2", "[AppName] đang tìm kiếm lái xe. Bạn vui lòng đợi trong giây lát…", "[AppName] has successfully received your request. Please wait", "[AppName] 已成功收到您的请求。请稍候");
            }
        }

        public static string BookReceiveTaxiNote3
        {
            get
            {
                return GetString("BookReceiveTaxiNote3", "Đang lấy thông tin lái xe…", "Fetching driver's information…", "正在获取司机信息...");
            }
        }
        /// <summary>
        /// Timeout text that directs the user to call the operator instead.
        /// </summary>
        public static string BookReceiveTaxiTimeout
        {
            get
            {
                return GetString("BookReceiveTaxiTimeout", "Hệ thống đặt xe đang bận, bạn vui lòng gọi trực tiếp đến hãng", "Our server is currently busy, please call Taxi's operator","我们的服务器目前正忙，请致电出租车接线员");
            }
        }

        public static string BookReceiveTaxiNotRelogin
        {
            get
            {
                return GetString("BookReceiveTaxiNotRelogin", "Không thể kết nối với server vì thiết bị mất kết nối quá lâu", "Cannot connect to server due to lost connection","无法连接到服务器，因为设备失去连接的时间太长");
            }
        }

        public static string PassHint
        {
            get
            {
                return GetString("BookReceiveTaxiNotRelogin", "Nhập mật khẩu", "Enter Password", "输入密码");
            }
        }

        /// <summary>
        /// Network-state messages for being offline, an unstable link, and reconnecting.
        /// </summary>
        public static string BookNotEnableNetwork
        {
            get
            {
                return GetString("BookNotEnableNetwork", "Bạn đang offline, vui lòng kiểm tra lại kết nối", "Please check your Internet connection", "您离线，请检查您的网络连接");
            }
        }

        public static string BookConnectToServerInstability
        {
            get
            {
                return GetString("BookConnectToServerInstability", "Kết nối mạng tới máy chủ không ổn định", "Internet connection is unstable","与服务器的网络连接不稳定");
            }
        }

        public static string BookEnableNetwork
        {
            get
            {
                return GetString("BookEnableNetwork", "Đang kết nối lại với máy chủ…", "Connecting server…","重新连接服务器…");
            }
        }

        public static string BookReloginTaxiTimeout
        {
            get
            {
                return GetString("BookReloginTaxiTimeout", "Không kết nối được với hệ thống. Vui lòng liên lạc với lái xe hoặc thử lại sau", "Could not connect to WeltaTo Taxi system. Please call driver or try again later.", "无法连接到系统。请联系驱动程序或稍后再试.");
            }
        }

        /// <summary>
        /// The arguments are split across lines but form one call: the key followed by three texts.
        /// </summary>
        public static string BookTaxiNotNetwork
        {
            get
            {
                return GetString("BookTaxiNotNetwork",
                   "Thiết bị không có kết nối mạng, bạn vui lòng bật kết nối hoặc gọi điện đến tổng đài để tiếp tục đặt xe!",
                    "No connection, please check inthernet or call the office for retaining to reserve!", "设备无网络连接，请打开连接或拨打总机继续预订");
            }
        }
        #endregion

        #region Search Location
        /// <summary>
        /// The same service name is used in every language; the Chinese text has a trailing space.
        /// </summary>
        public static string BookSearchBaAddress
        {
            get
            {
                return GetString("BookSearchBaAddress", "Google", "Google", "Google ");
            }
        }
        public static string BookSearchRecentAddress
        {
            get
            {
                return GetString("BookSearchRecentAddress", "Hay đi", "Recent", "最近 的 行程");
            }
        }
        public static string BookSearchMapsAddress
        {
            get
            {
                return GetString("BookSearchMapsAddress", "Bản đồ", "Google Maps", "地图");
            }
        }

        /// <summary>
        /// Escaped quotes embed sample house-number queries inside the text. The examples stay
        /// identical in all three languages and are written without diacritics and without commas
        /// inside each example, matching the advice the text gives.
        /// </summary>
        public static string BookSearchGoogleInput
        {
            get
            {
                return GetString("BookSearchGoogleInput", "Để tìm theo số nhà, bạn nhập theo mẫu: \"10 giai phong\", \"96 dinh cong\",...(không có dấu phẩy và các từ \"số\", \"số nhà\")", "To search with house no, use this format=\"10 giai phong\", \"96 dinh cong\",...(without punctuation marks and \"so\" or \"no.\")", "要找路号，请你打如下：\"10 giai phong\",\"96 dinh cong\" ,...（没有点符号和字 \"路号\", \"号码\")");
            }
        }

        /// <summary>
        /// Shown when the recent-places list is empty because no trip has been made yet.
        /// </summary>
        public static string BookSearchRecentAlert
        {
            get
            {
                return GetString("BookSearchRecentAlert", "Bạn chưa thực hiện chuyến đi nào qua [AppName]",
                    "You have not done any trip via [AppName]", "您没有通过 [AppName] 进行任何旅行");
            }
        }
        /// <summary>
        /// Shown when address search returns no match.
        /// </summary>
        public static string BookSearchGoogleAlert
        {
            get
            {
                return GetString("BookSearchGoogleAlert", "Không tìm thấy kết quả nào phù hợp với từ khóa bạn nhập", "No addresses matched your key words","未找到与您的关键字匹配的结果");
            }
        }
        /// <summary>
        /// Shown when the address search itself fails, as opposed to finding nothing.
        /// </summary>
        public static string BookSearchGoogleError
        {
            get
            {
                return GetString("BookSearchGoogleError", "Hệ thống tìm kiếm gặp sự cố, vui lòng thử lại sau", "An error has occurred, please try again later","搜索系统出现问题，请稍后再试");
            }
        }

        public static string BookSearchGoogleAuto
        {
            get
            {
                return GetString("BookSearchGoogleAuto", "Đang tìm kiếm các điểm xung quanh…", "Searching for nearby place…","正在搜索附近地点");
            }
        }
        /// <summary>
        /// Shown when location services are not enabled.
        /// </summary>
        public static string BookSearchGoogleGpsNotEnable
        {
            get
            {
                return GetString("BookSearchGoogleGpsNotEnable", "Dịch vụ vị trí chưa được đăng ký", "Location services have not been activated","未激活定位服务");
            }
        }
        /// <summary>
        /// Button texts for setting the chosen map point as the start point;
        /// BookSelectedAddressToBtn below sets the end point.
        /// </summary>
        public static string BookSelectedAddressBtn{
            get{
                return GetString("BookSelectedAddressBtn", "Đặt xe tại đây", "Set start point", "设置起点");
            }
        }
        public static string BookSelectedAddressToBtn
        {
            get
            {
                return GetString("BookSelectedAddressToBtn", "Chọn điểm đến", "Set end point","设置终点");
            }
        }
        /// <summary>
        /// Label for the pinned map point. Its English text says "Current point".
        /// </summary>
        public static string BookSearchLatLngPoint
        {
            get
            {
                return GetString("BookSearchLatLngPoint", "Vị trí ghim", "Current point", "当前位置");
            }
        }
        public static string SearchBarHit
        {
            get
            {
                return GetString("SearchBarHit", "Tìm kiếm", "Search", "搜索");
            }
        }
        #endregion
        #region Confirm Booking
        /// <summary>
        /// Ends in "=" with no slot, so the estimate value is appended by the caller after the
        /// text.
        /// </summary>
        public static string BookComfirmDistance
        {
            get
            {
                return GetString("BookComfirmDistance", "Ước lượng xe gần nhất=", "Estimate information for closest taxi=","估计最近的车辆=");
            }
        }
        /// <summary>
        /// Unit word for minutes, used after a number supplied elsewhere.
        /// </summary>
        public static string BookComfirmMinuteLable
        {
            get
            {
                return GetString("BookComfirmMinuteLable", "phút", "minute", "分钟");
            }
        }

        public static string BookStepOptionBtn
        {
            get
            {
                return GetString("BookStepOptionBtn", "Tùy chọn", "Options", "选项");
            }
        }
        #endregion
        #region Carfound Booking
        /// <summary>
        /// Subtitle text for when the car has arrived.
        /// </summary>
        public static string BookInviteSubtitle
        {
            get
            {
                return GetString("BookInviteSubtitle", "Xe đã đến", "Checked-in", "车辆到达");
            }
        }
        public static string BookCarinfoSubtitle
        {
            get
            {
                return GetString("BookCarinfoSubtitle", "Thông báo", "Message", "通知");
            }
        }
        public static string DriverCancelBooking
        {
            get
            {
                return GetString("DriverCancelBooking", "Lái xe hủy chuyến", "Driver cancel trip", "司机取消行程");
            }
        }
        /// <summary>
        /// Tells the user that, once the car has arrived, a booking can only be cancelled by
        /// phoning the driver.
        /// </summary>
        public static string BookInviteUserCancel{
            get{
                return GetString("BookInviteUserCancel", "Xe đã đến đón bạn. Nếu bạn muốn hủy chuyến đi, vui lòng gọi điện cho lái xe để hủy cuốc", "Your taxi has arrived. If you want to cancel this booking, please call the driver to cancel","您的出租车到了，如果您想取消本次预订，请致电司机");
            }
        }

        /// <summary>
        /// BookCarInfoDescription and BookCarInfoDescriptionContract share the same Vietnamese text
        /// but differ in English ("Taxi {0}" vs "Car no {0}"). Both take a vehicle identifier in
        /// {0}.
        /// </summary>
        public static string BookCarInfoDescription
        {
            get
            {
                return GetString("BookCarInfoDescription", "Xe {0} đang trên đường đến đón bạn", "Taxi {0} is on the way","第 {0} 辆汽车正在来接您的路上");
            }
        }

        public static string BookCarInfoDescriptionContract
        {
            get
            {
                return GetString("BookCarInfoDescriptionContract", "Xe {0} đang trên đường đến đón bạn", "Car no {0} is on the way", "车辆{0}正在来接您的路上");
            }
        }

        /// <summary>
        /// Pickup-confirmation text that offers to verify or book again.
        /// </summary>
        public static string BookInviteDescription
        {
            get
            {
                return GetString("BookInviteDescription", "Lái xe thông báo đã đón bạn. Vui lòng xác nhận hoặc đặt lại một chuyến khác", "The driver informs that he / she has picked you up. Please verify or book another one","司机通知他/她已经接你了。请确认或预订另一个");
            }
        }

        /// <summary>
        /// Goods-delivery variant of the pickup confirmation, fetched without a key. Unlike
        /// BookInviteDescription, it offers no rebooking.
        /// </summary>
        public static string BookInviteDescriptionOrderNotBookAgain
        {
            get
            {
                return GetDefaultString("Lái xe thông báo đã lấy hàng. Bạn vui lòng xác nhận đã gửi đúng xe chưa? Nếu chưa đúng xe, vui lòng liên hệ lại lái xe.", "The driver informed that the goods had been picked up. Could you please confirm that you have sent the correct vehicle? If the vehicle is not correct, please contact the driver again.", "司机告知货物已被取走. 您能否确认您发送了正确的车辆? 如果车辆不正确，请再次联系司机.");
            }
        }

        /// <summary>
        /// One {0} slot for a vehicle identifier. With "A12", the taxi form below reads "Taxi A12
        /// has arrived at your pickup location." in English.
        /// </summary>
        public static string BookCaughtUserDescriptionContract
        {
            get
            {
                return GetString("BookCaughtUserDescriptionContract", "Xe số {0} đã đến đón bạn, mời bạn ra xe.", "Car no {0} has arrived at your pickup location.", "第 {0} 辆汽车已到达您的上车地点.");
            }
        }
        public static string BookCaughtUserDescription
        {
            get
            {
                return GetString("BookCaughtUserDescription", "Taxi số {0} đã đến đón bạn, mời bạn ra xe.", "Taxi {0} has arrived at your pickup location.", "出租车{0}已经到了你的上车地点");
            }
        }
        /// <summary>
        /// One {0} slot for a vehicle identifier. It is asked when the driver is still far away, to
        /// check that the user boarded the right vehicle.
        /// </summary>
        public static string BookMeetCarConfirm{
            get{
                return GetString("BookMeetCarConfirm", "Lái xe đang ở xa vị trí của bạn. Bạn đã lên đúng xe {0} hay chưa?", "Vehicle is still far from you. Have you got {0} in the right one?","司机离你的位置很远。你上的是正确的车辆{0}吗？");
            }
        }
        public static string BookCancelBtn
        {
            get
            {
                return GetString("BookCancelBtn", "Hủy đặt xe", "Cancel", "取消预订");
            }
        }
        /// <summary>
        /// Completion label; its English text reads "Success".
        /// </summary>
        public static string BookCancelBtnSuccess
        {
            get
            {
                return GetString("BookCancelBtnSuccess", "Hoàn thành", "Success", "成功");
            }
        }
        public static string BookInviteMeetCarBtn
        {
            get
            {
                return GetString("BookInviteMeetCarBtn", "Gặp xe", "Meet car", "见到车了");
            }
        }

        /// <summary>
        /// Pickup notice shown without driver details; the [AppName] token is left literally in the
        /// text.
        /// </summary>
        public static string BookAlertCaughtUserNotDriverInfo
        {
            get
            {
                return GetString("BookAlertCaughtUserNotDriverInfo", "Lái xe thông báo đã đón bạn. Cảm ơn bạn đã sử dụng dịch vụ [AppName]", "The driver informs that he / she has picked you up. Thank you for using [AppName] service", "司机宣布已接您。感谢您使用[AppName]服务");
            }
        }

        /// <summary>
        /// Closing thanks after a completed booking; the [AppName] token is left literally in the
        /// text.
        /// </summary>
        public static string BookDoneSuccessful
        {
            get
            {
                return GetString("BookDoneSuccessful", "Cám ơn bạn đã dùng dịch vụ [AppName], chúc bạn có một chuyến đi an toàn.", "Thank you for using [AppName]'s booking service. Have a good trip", "感谢您使用[AppName]的预订服务。祝您旅途愉快");
            }
        }
        #endregion
        #endregion
    }
}
