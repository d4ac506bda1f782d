namespace Shared.Business.Resources
{
    using Shared.Core.Resources;
    
    public sealed partial class Strings : StringExtended
    {
        #region Chưa hợp lệ

        /// <summary> Lỗi không tạo được các bảng dữ liệu, bạn có thể khởi động lại ứng dụng</summary>   
        public static string CreateTableDbError => GetString("CreateTableDbError", "Lỗi không tạo được các bảng dữ liệu, bạn có thể khởi động lại ứng dụng", "Error creating data table, you can restart you app.", "创建数据表时出错，您可以重新启动您的应用程序");

        /// <summary> Lỗi khi lấy dữ liệu đồng bộ từ database </summary> 
        public static string QueryDbError => GetString("QueryDbError", "Lỗi khi lấy dữ liệu đồng bộ từ database", "Error getting data from database", "从数据库获取数据时出错");

        /// <summary> Chi tiết </summary>
        public static string PopupNewDetail => GetString("PopupNewDetail", "Chi tiết", "Detail", "细节");

        /// <summary> Chủ nhật </summary>
        public static string Sunday => GetString("Sunday", "Chủ nhật", "Sunday", "细节");

        /// <summary> Thứ hai </summary>
        public static string Monday => GetString("Monday", "Thứ hai", "Monday", "星期一");

        /// <summary> Thứ ba </summary>
        public static string Tuesday => GetString("Tuesday", "Thứ ba", "Tuesday", "星期二");

        /// <summary> Thứ tư </summary>
        public static string Wednesday => GetString("Wednesday", "Thứ tư", "Wednesday", "星期三");

        /// <summary> Thứ năm </summary>
        public static string Thursday => GetString("Thursday", "Thứ năm", "Thursday", "星期四");

        /// <summary> Thứ sáu </summary>
        public static string Friday => GetString("Friday", "Thứ sáu", "Friday", "星期五");

        /// <summary> Thứ bảy </summary>
        public static string Saturday => GetString("Saturday", "Thứ bảy", "Saturday", "星期六");

        /// <summary>Tổng đài</summary>
        public static string Switchboard => GetString("Switchboard", "Tổng đài", "Switchboard", "总机");

        /// <summary>Tổng đài CSKH</summary>
        public static string SwitchboardV2 => GetString("SwitchboardV2", "Tổng đài CSKH", "Customer service", "客户服务");

        /// <summary> Xuất phát </summary>
        public static string MenuRouteStart => GetString("MenuRouteStart", "Xuất phát", "Start", "开始");

        /// <summary> Quay về </summary>
        public static string MenuRouteReturn => GetString("MenuRouteReturn", "Quay về", "Return", "返回");

        /// <summary> Chọn mã nước </summary>
        public static string SelectCountry => GetString("SelectCountry", "Chọn mã nước", "Choose a Country", "选择一个国家");

        /// <summary> Lưu </summary>
        public static string BtnSave => GetString("BtnSave", "Lưu", "Save", "保存");

        /// <summary> Quá thời gian cho phép đánh giá lái xe! </summary>
        public static string RatingLaterMaxtime => GetString("RatingLaterMaxtime", "Quá thời gian cho phép đánh giá lái xe!", "Beyond the time allowed for driving rating!", "超出驾驶评级允许的时间");

        /// <summary> Trang chủ </summary>
        public static string HomeDashboard => GetString("HomeDashboard", "Trang chủ", "Home", "主页");

        /// <summary> Hoạt động </summary>
        public static string ActivityDashboard => GetString("ActivityDashboard", "Hoạt động", "Activity", "活动");

        /// <summary> Lịch sử </summary>
        public static string HistoryDashboard => GetString("HistoryDashboard", "Lịch sử", "History", "历史");

        /// <summary> Ví </summary>
        public static string WalletDashboard => GetString("WalletDashboard", "Ví", "Wallet", "钱包");

        /// <summary> Điểm ưa thích </summary>
        public static string FavoriteLocationDashboard => Shared.Core.Resources.Strings.GetDefaultString("Điểm ưa thích", "Favorite location", "最喜欢的地点");

        /// <summary> Thanh toán </summary>
        public static string PaymentDashboard => GetString("PaymentDashboard", "Thanh toán", "Payment", "支付");

        /// <summary> Tôi </summary>
        public static string AccountDashboard => GetString("AccountDashboard", "Tôi", "Me", "我");

        /// <summary> Thông báo </summary>
        public static string NotifyDashboard => GetString("NotifyDashboard", "Thông báo", "Message", "通知");

        /// <summary> Ưu đãi </summary>
        public static string PromotionDashboard => GetString("PromotionDashboard", "Ưu đãi", "Promote", "促销");

        /// <summary> Khuyễn mãi </summary>
        public static string Promotion1Dashboard => Shared.Core.Resources.Strings.GetDefaultString("Khuyễn mãi", "Promote", "促销");

        /// <summary> Tài khoản </summary>
        public static string UserDashboard => GetString("UserDashboard", "Tài khoản", "User", "账户");

        /// <summary> Thông tin tài khoản </summary>
        public static string UserInfo => GetString("UserInfo", "Thông tin tài khoản", "User", "账户信息");

        /// <summary> Thay đổi tài khoản </summary>
        public static string UserEditInfo => Shared.Core.Resources.Strings.GetDefaultString("Thay đổi tài khoản", "Change Info", "更改信息");

        public static string HighLightNoLocation => Shared.Core.Resources.Strings.GetDefaultString("Chưa cầu hình địa điểm phù hợp để đặt xe", "Not yet a suitable place to place a car", "还不是一个合适的停车地点");

        /// <summary> Tìm kiếm </summary>
        public static string SSearchTitle => GetString("SSearchTitle", "Tìm kiếm", "Search", "搜索");

        /// <summary> Bản đồ </summary>
        public static string SSearchMapTabTitle => GetString("SSearchMapTabTitle", "Bản đồ", "Map", "地图");

        /// <summary> Chọn điểm đi </summary>
        public static string SSearchFromTitle => GetString("SSearchFromTitle", "Chọn điểm đi", "Select start address", "选择起始地址");

        /// <summary> Chọn điểm đến </summary>
        public static string SSearchToTitle => GetString("SSearchToTitle", "Chọn điểm đến", "Select destination address", "选择目的地地址");

        /// <summary> Nhập từ khóa để tìm địa chỉ </summary>
        public static string SSearchGoogleInput => GetString("SSearchGoogleInput", "Nhập từ khóa để tìm địa chỉ", "Enter keywords to find the address", "输入关键字查找地址");

        /// <summary> Nhập ít nhất 3 ký tự để tìm kiếm </summary>
        public static string SSearchLittle3Char => GetString("SSearchGoogleInput", "Nhập ít nhất 3 ký tự để tìm kiếm", "Enter at least 3 characters to search", "输入至少 3 个字符进行搜索");

        /// <summary> Không tìm thấy kết quả nào phù hợp với từ khóa bạn nhập </summary>
        public static string SSearchGoogleAlert => GetString("SSearchGoogleAlert", "Không tìm thấy kết quả nào phù hợp với từ khóa bạn nhập", "No results were found matching your keyword", "没有找到与您的关键字匹配的结果");

        /// <summary> Bạn liên hệ chăm sóc khách hàng để được hỗ trợ </summary>
        public static string SSearchGoogleAlertSupportCskh => GetString("SSearchGoogleAlertSupportCskh", "Bạn liên hệ chăm sóc khách hàng để được hỗ trợ", "You contact customer care for support", "您联系客户服务以获得支持");

        /// <summary> Không lấy được thông tin chi tiết của địa chỉ này </summary>
        public static string SSearchGoogleGetDetailError => GetString("SSearchGoogleGetDetailError", "Không lấy được thông tin chi tiết của địa chỉ này", "No details of this address could not be obtained", "无法获得此地址的详细信息");

        /// <summary> Không có kết quả nào được tìm thấy! </summary>
        public static string SNoSearchResult => GetString("SNoSearchResult", "Không có kết quả nào được tìm thấy!", "No results found!", "无法获得此地址的详细信息");

        /// <summary> Không hiển thị lộ trình do quá dài  </summary>
        public static string SOverLong => GetString("SOverLong", "Không hiển thị lộ trình do quá dài", "No route displayed because polyline is over long", "没有显示路线，因为折线太长");

        /// <summary> DỊCH VỤ ĐẶT XE <br> CÔNG NGHỆ HOÀN TOÀN MỚI </summary>
        public static string BoardingTitle5 => GetString("BoardingTitle5", "DỊCH VỤ ĐẶT XE <br> CÔNG NGHỆ HOÀN TOÀN MỚI", "CAR BOOKING SERVICE <br> ALL NEW TECHNOLOGY", "订车服务 <br> 全新科技");

        /// <summary> ĐẶT XE DỄ DÀNG, NHẸ NHÀNG DI CHUYỂN </summary>
        public static string BoardingTitle4 => GetString("BoardingTitle4", "ĐẶT XE DỄ DÀNG,<br> NHẸ NHÀNG DI CHUYỂN", "EASY BOOKING,<br> SMOOTH MOVING", "轻松预订，<br> 小动作");

        /// <summary> TỐI ƯU HÓA CẢM XÚC TRÊN TỪNG CHUYẾN XE </summary>
        public static string BoardingTitle3 => GetString("BoardingTitle3", "TỐI ƯU HÓA CẢM XÚC<br> TRÊN TỪNG CHUYẾN XE", "EMOTIONAL OPTIMIZATION<br> ON EVERY TRIP", "优化每辆车的情绪");

        /// <summary> THANH TOÁN NHANH GỌN VỚI PHƯƠNG THỨC "NO CASH" </summary>
        public static string BoardingTitle2 => GetString("BoardingTitle2", "THANH TOÁN NHANH GỌN<br> VỚI PHƯƠNG THỨC \"NO CASH\"", "QUICK PAYMENT<br> WITH \"NO CASH\" METHOD", "使用“无现金”模式快速付款");

        /// <summary> DÙ NẮNG HAY MƯA, DÙ TRƯA HAY TỐI, CHÚNG TÔI LUÔN BÊN BẠN </summary>
        public static string BoardingTitle1 => GetString("BoardingTitle1", "DÙ NẮNG HAY MƯA,<br> DÙ TRƯA HAY TỐI,<br> CHÚNG TÔI LUÔN BÊN BẠN", "SUNNY OR RAINY,<br> DAY OR NIGHT,<br> WE ALWAYS WITH YOU", "晴天或雨天，<br>白天或黑夜，<br>我们始终与您同在");

        /// <summary> {0} phút trước </summary>
        public static string DateMinutesAgo => GetString("DateMinutesAgo", "{0} phút trước", "{0} minute ago", "{0} 分钟前");

        /// <summary> {0} giờ trước </summary>
        public static string DateHoursAgo => GetString("DateHoursAgo", "{0} giờ trước", "{0} hour ago", "{0} 小时前");

        /// <summary> {0} ngày trước </summary>
        public static string DateDaysAgo => GetString("DateDaysAgo", "{0} ngày trước", "{0} day ago", "{0} 天前");

        /// <summary> {0} tháng trước </summary>
        public static string DateMonthsAgo => GetString("DateMonthsAgo", "{0} tháng trước", "{0} month ago", "{0} 个月前");

        /// <summary> {0} năm trước </summary>
        public static string DateYearsAgo => GetString("DateYearsAgo", "{0} năm trước", "{0} year ago", "{0} 年前");

        /// <summary> Chọn địa chỉ nhà riêng </summary>
        public static string SSearchAddressHome => GetString("SSearchAddressHome", "Chọn địa chỉ nhà riêng", "Select home address", "选择家庭住址");

        /// <summary> Chọn địa chỉ cơ quan </summary>
        public static string SSearchAddressWork => Shared.Core.Resources.Strings.GetDefaultString("Chọn địa chỉ cơ quan", "Select work address", "选择工作地址");

        /// <summary> Chọn địa chỉ trường học </summary>
        public static string SSearchAddressSchool => Shared.Core.Resources.Strings.GetDefaultString("Chọn địa chỉ trường học", "Select school address", "选择学校地址");

        /// <summary> Chọn địa chỉ văn phòng </summary>
        public static string SSearchAddressOffice => Shared.Core.Resources.Strings.GetDefaultString("Chọn địa chỉ văn phòng", "Select office address", "选择办公室地址");

        /// <summary> Chưa thêm địa chỉ nhà riêng </summary>
        public static string AddressHomeEmpty => GetString("SSearchAddressHome", "Chưa thêm địa chỉ nhà riêng", "Home address does not exist", "家庭住址不存在");

        /// <summary> Chưa thêm địa chỉ cơ quan </summary>
        public static string AddressWorkEmpty => GetString("SSearchAddressWork", "Chưa thêm địa chỉ cơ quan", "Work address does not exist", "工作地址不存在");

        /// <summary> Chưa thêm địa chỉ trường học </summary>
        public static string AddressSchoolEmpty => Shared.Core.Resources.Strings.GetDefaultString("Chưa thêm địa chỉ trường học", "School address does not exist", "学校地址不存在");

        /// <summary> Không lấy được vị trí của bạn </summary>
        public static string AddressNotLocation => GetString("AddressNotLocation", "Không lấy được vị trí của bạn", "Location does not exist", "位置不存在");

        /// <summary> Chọn ứng dụng để thực hiện </summary>
        public static string SelectToolToProcess => GetString("SelectToolToProcess", "Chọn ứng dụng để thực hiện", "Select application to continue", "选择 应用继续");

        /// <summary> Không truy cập được album ảnh </summary>
        public static string AccessLibraryError => GetString("AccessLibraryError", "Không truy cập được album ảnh", "Can't access photo albums", "无法访问相册");

        /// <summary> Địa điểm nổi bật </summary>
        public static string PlacePriorityTitle => GetString("PlacePriorityTitle", "Địa điểm nổi bật", "Favorite Place", "最喜欢的地方");

        /// <summary> Chương trình ưu đãi </summary>
        public static string PromoteCampaignTitle => GetString("PromoteCampaignTitle", "Chương trình ưu đãi", "Promote campaigns", "促销活动");

        /// <summary> Ưu đãi</summary>
        public static string PromoteTab => GetString("PromoteTab", "Ưu đãi", "Promote", "促销");

        /// <summary> Ưu đãi nổi bật </summary> 
        public static string BonusTitle => GetString("BonusTitle", "Ưu đãi nổi bật", "Highlight promotion", "重点促销");

        /// <summary> Chào buổi sáng </summary>
        public static string HelloTitle => GetString("HelloTitle", "Chào buổi sáng", "Good morning", "早上好");

        /// <summary> Chào buổi sáng </summary>
        public static string GoodMorningTitle => GetString("GoodMorningTitle", "Chào buổi sáng", "Good morning", "早上好");

        /// <summary> Chào buổi chiều </summary>
        public static string GoodAfternoonTitle => GetString("GoodAfternoonTitle", "Chào buổi chiều", "Good afternoon", "下午好");

        /// <summary> Chào buổi tối </summary>
        public static string GoodNightTitle => GetString("GoodNightTitle", "Chào buổi tối", "Good night", "晚安");

        /// <summary> Thông tin thẻ </summary>
        public static string MemberCardInfo => GetString("MemberCardInfo", "Thông tin thẻ", "Card information", "卡片信息");

        /// <summary> Trạng thái thẻ </summary>
        public static string MemberCardStatus => GetString("MemberCardStatus", "Trạng thái thẻ: ", "Card status: ", "卡状态");

        /// <summary> Hết hạn </summary>
        public static string MemberCardExpireDate => GetString("MemberCardExpireDate", "Hết hạn: ", "Expired date: ", "过期日期");

        /// <summary> Số tiền </summary>
        public static string MemberCardTotalMoney => GetString("MemberCardTotalMoney", "Số tiền: ", "Total money: ", "总金额");

        /// <summary> Số dư </summary>
        public static string MemberCardRemainMoney => GetString("MemberCardRemainMoney", "Số dư: {0}", "Balance: {0}", "余额: {0}");

        /// <summary> Nạp tiền vào thẻ </summary>
        public static string TopUpToCard => GetString("TopUpToCard", "Nạp tiền vào thẻ", "Topup to card", "为卡片充值");

        /// <summary> Lịch sử thẻ </summary>
        public static string MemberCardHistory => GetString("MemberCardHistory", "Lịch sử thẻ", "Card History", "卡片历史");

        /// <summary> Thời gian thanh toán </summary>
        public static string TimePaymentCard => GetString("TimePaymentCard", "Thời gian thanh toán: ", "Payment Time: ", "付款时间");

        /// <summary> Ghi chú </summary>
        public static string NotePaymentCard => GetString("NotePaymentCard", "Ghi chú: ", "Note: ", "备注");

        /// <summary> Tài xế </summary>
        public static string DriverPaymentCard => GetString("DriverPaymentCard", "Lái xe: ", "Driver: ", "驱动程序");

        /// <summary> Thanh toán </summary>
        public static string Payment => GetString("Payment", "Thanh toán", "Payment", "支付");

        /// <summary> Nạp tiền </summary>
        public static string RechargeWallet => GetString("Payment", "Nạp tiền", "Recharge", "充电");

        /// <summary> Thanh toán </summary>
        public static string PaymentHistoryPayment => Shared.Core.Resources.Strings.GetDefaultString("Thanh toán", "Payment", "支付");

        /// <summary> Nạp tiền </summary>
        public static string PaymentHistoryRechargeWallet => Shared.Core.Resources.Strings.GetDefaultString("Nạp tiền", "Recharge", "充电");

        /// <summary> Đổi điểm </summary>
        public static string PaymentHistoryExchangePoint => Shared.Core.Resources.Strings.GetDefaultString("Đổi điểm", "Exchange", "换点");

        /// <summary> Biển kiểm soát </summary>
        public static string VehiclePaymentCard => GetString("VehiclePaymentCard", "Biển số xe: ", "Vehicle plate: ", "车牌");

        /// <summary> Bạn chưa có thẻ thành viên. Vui lòng liên hệ quản trị để tạo thẻ thành viên. </summary>
        public static string MemberCardNotExist => GetString("MemberCardNotExist", "Bạn chưa có thẻ thành viên. Vui lòng liên hệ quản trị để tạo thẻ thành viên.", "You haven't member card. Please contact with admin to create a new member card.", "您还没有会员卡，请联系管理员创建会员卡");

        /// <summary> Thẻ của bạn đã bị khóa. Vui lòng liên hệ quản trị để được trợ giúp. </summary>
        public static string MemberCardLock => GetString("MemberCardLock", "Thẻ của bạn đã bị khóa. Vui lòng liên hệ quản trị để được trợ giúp.", "Your card has been locked. Please contact with admin for help.", "您的卡已锁定，请联系管理员获得支持");

        /// <summary> Thẻ chưa được liên kết với app. Liên hệ quản trị để sử dụng thẻ. </summary>
        public static string CardNotAssociateWithAppNotify => GetString("CardNotAssociateWithAppNotify", "Thẻ chưa được liên kết với app. Liên hệ quản trị để sử dụng thẻ.", "The card is not yet associated with the app. Contact the administrator to use the card.", "您的卡已锁定，请联系管理员获得支持");

        /// <summary> Thẻ chưa được liên kết với app </summary>
        public static string CardNotAssociateWithAppWarning => GetString("CardNotAssociateWithAppWarning", "Thẻ chưa được liên kết với app", "The card is not yet associated with the app", "您的卡已锁定");

        /// <summary> Thẻ của bạn đã hết hạn sử dụng. Vui lòng liên hệ quản trị để được trợ giúp. </summary>
        public static string MemberCardTimeNotValid => Shared.Core.Resources.Strings.GetDefaultString("Thẻ của bạn đã hết hạn sử dụng. Vui lòng liên hệ quản trị để được trợ giúp.", "Your card has expired. Please contact with admin for help.", "该标签尚未与该应用相关联。 联系管理员使用该卡。");

        /// <summary> Lấy thông tin ví tiền không phù hợp. </summary>
        public static string MemberCardNotSuitable => Shared.Core.Resources.Strings.GetDefaultString("Lấy thông tin ví tiền không phù hợp.", "Obtaining inappropriate wallet information.", "获取不适当的钱包信息");

        /// <summary> Không lấy được thông tin thẻ. </summary>
        public static string CustGetCardDetailFail => Shared.Core.Resources.Strings.GetDefaultString("Không lấy được thông tin thẻ.", "Can't get card information.", "无法获取卡片信息");

        /// <summary> {0} - {1} </summary>
        public static string FixedTructTitleDisplay => GetString("FixedTructTitleDisplay", "{0} - {1}", "{0} - {1}", "{0} - {1}");

        /// <summary> Đến ngày {0} </summary>
        public static string ExpirePromotion => GetString("ExpirePromotion", "Đến ngày {0}", "Expire date {0}", "失效日期 {0}");

        /// <summary> Hiệu lực: </summary>    
        public static string ExpirePromotionTitle => GetString("ExpirePromotionTitle", "Hiệu lực: ", "Valid: ", "有效:");

        /// <summary> Chia sẻ chuyến đi </summary>
        public static string ShareTheTrip => Shared.Core.Resources.Strings.GetDefaultString("Chia sẻ chuyến đi", "Share the trip", "分享旅程");

        /// <summary> Chia sẻ chi tiết chuyến đi </summary>
        public static string ShareDetailTheTrip => Shared.Core.Resources.Strings.GetDefaultString("Chia sẻ chi tiết chuyến đi", "Share the trip detail", "分享旅程");

        /// <summary> Bạn bắt đầu gửi báo cáo </summary>
        public static string AlertSentReport => Shared.Core.Resources.Strings.GetDefaultString("Bạn bắt đầu gửi báo cáo", "You start sending reports", "你开始发送报告");

        /// <summary> Hỗ trợ khẩn cấp </summary>
        public static string EmergencyAssistance => Shared.Core.Resources.Strings.GetDefaultString("Hỗ trợ khẩn cấp", "Emergency assistance", "紧急援助");

        /// <summary> Báo cáo sự cố an toàn </summary>
        public static string ReportSafetyIncidents => Shared.Core.Resources.Strings.GetDefaultString("Báo cáo sự cố an toàn", "Report safety incidents", "报告安全事故");

        /// <summary> Tên xe: </summary>
        public static string VehicleInfoName => Shared.Core.Resources.Strings.GetDefaultString("Tên xe: ", "Car Name: ", "车名: ");

        /// <summary> Số hiệu xe: </summary>
        public static string VehicleNo => Shared.Core.Resources.Strings.GetDefaultString("Số hiệu xe: ", "Vehicle Code: ", "车辆代码");

        /// <summary> Đánh giá: </summary>
        public static string DriverRatingAlert => Shared.Core.Resources.Strings.GetDefaultString("Đánh giá: ", "Rating: ", "评级");

        /// <summary> Thông tin lái xe </summary>
        public static string DriverInformation => Shared.Core.Resources.Strings.GetDefaultString("Thông tin lái xe", "Driver’s information", "司机信息");

        public static string ShowDriverInformation => Shared.Core.Resources.Strings.GetDefaultString("Xem chi tiết >>>", "Show Detail >>>", "显示详情 >>>");
        public static string HideDriverInformation => Shared.Core.Resources.Strings.GetDefaultString("Ẩn chi tiết >>>", "Hide Detail >>>", "隐藏细节 >>>");

        public static string ShowDriverInformationV2 => Shared.Core.Resources.Strings.GetDefaultString("Xem chi tiết", "Show Detail", "显示详情");

        public static string MissDriver => Shared.Core.Resources.Strings.GetDefaultString("Đang thông báo nhầm xe cho trung tâm", "Send Miss Driver", "通知错误车辆到中心");

        public static string ViewCarPrice => Shared.Core.Resources.Strings.GetDefaultString("Giá cước{0}: ", "Price{0}: ", "价格 {0}");

        public static string ViewCarPromotion => Shared.Core.Resources.Strings.GetDefaultString("Khuyến mãi{0}: ", "Sale Off{0}: ", "");

        public static string SalesHasText => Shared.Core.Resources.Strings.GetDefaultString("(Khuyến mãi)", "(Sale Off)", "(促销)");

        public static string ViewCarDistanceTitle => Shared.Core.Resources.Strings.GetDefaultString("Khoảng cách:", "Distance:", "距离:");

        public static string ViewCarChargesTitle => Shared.Core.Resources.Strings.GetDefaultString("Cước phí: ", "Charges:", "费用:");

        public static string EstimateTimeTitle => Shared.Core.Resources.Strings.GetDefaultString("Thời gian dự kiến: {0} - {1} km", "Estimate Time: {0} - {1} km", "");

        public static string EstimateTimeAlert => Shared.Core.Resources.Strings.GetDefaultString("{0} km - {1} phút", "{0} km - {1} minutes", "估计时间: {0} - {1} km ");

        /// <summary> Đã gửi thông báo khẩn cấp lên tổng đài </summary>
        public static string AlertEmergencyRequestSucceed => Shared.Core.Resources.Strings.GetDefaultString("Đã gửi thông báo khẩn cấp lên tổng đài", "Urgent notification sent to the operator", "紧急通知已经发送给运营商");

        /// <summary> Không gửi được thông báo khẩn cấp lên tổng đài </summary>
        public static string AlertEmergencyRequestFail => Shared.Core.Resources.Strings.GetDefaultString("Không gửi được thông báo khẩn cấp lên tổng đài", "Urgent notification can't sent to the operator", "紧急通知无法发送给运营商");

        public static string ViewCarWaitingCancel => Shared.Core.Resources.Strings.GetDefaultString("Hệ thống đang xử lý hủy cuốc...", "The system is processing the cancellation...", "系统正在处理取消行程…");

        public static string PinPoint => Shared.Core.Resources.Strings.GetDefaultString("Vị trí ghim", "Pin point", "确定一个位置");

        /// <summary> [AppName] chưa hỗ trợ đặt xe ở khu vực này. </summary>
        public static string TitleNotSupport => GetString("TitleNotSupport", "[AppName] chưa hỗ trợ đặt xe ở khu vực này.", "The Application is not support in this area.", "该[AppName]不支持在当前区域订车");

        /// <summary> Chúng tôi sẽ triển khai trong thời gian sớm nhất. </summary>
        public static string ContentNotSupport => Shared.Core.Resources.Strings.GetDefaultString("Chúng tôi sẽ triển khai trong thời gian sớm nhất.", "We will implement soon.", "我们将很快实施");

        /// <summary> Tính năng đang phát triển </summary>
        public static string FeatureIsUnderDevelopment => Shared.Core.Resources.Strings.GetDefaultString("Tính năng đang phát triển", "The feature is developing", "功能正在开发中");

        /// <summary> Hợp đồng điện tử </summary>
        public static string PassengerElectronicContact => Shared.Core.Resources.Strings.GetDefaultString("Hợp đồng điện tử", "Electronic contract", "电子合同");

        /// <summary> Biên lai thanh toán cước </summary>
        public static string DeliveryPaymentReceipt => Shared.Core.Resources.Strings.GetDefaultString("Biên lai thanh toán cước", "Electronic contract", "账单");

        /// <summary> Hóa đơn VAT: {0} </summary>
        public static string PassengerBillVat => Shared.Core.Resources.Strings.GetDefaultString("Hóa đơn VAT: {0}", "VAT bill: {0}", "增值税发票: {0}");

        /// <summary> Không </summary>
        public static string Empty => Shared.Core.Resources.Strings.GetDefaultString("Không", "None", "无");

        /// <summary> Sao chép thành công </summary>
        public static string CopyToClipboard => Shared.Core.Resources.Strings.GetDefaultString("Sao chép thành công", "Copy Success", "复制成功");

        /// <summary> Hóa đơn VAT </summary>
        public static string BillVatTitle => Shared.Core.Resources.Strings.GetDefaultString("Hóa đơn VAT", "VAT Bill", "增值税发票");

        /// <summary> Thông tin hóa đơn không tồn tại </summary>    
        public static string BillVatNotExit => Shared.Core.Resources.Strings.GetDefaultString("Thông tin hóa đơn không tồn tại", "Invoice information does not exist", "发票信息不存在");

        /// <summary> Khoảng cách: {0} km </summary>   
        public static string DistanceEstimate => Shared.Core.Resources.Strings.GetDefaultString("Khoảng cách: {0} km", "Distance: {0} km", "距离：{0} 公里");

        /// <summary> 2,9 km </summary>
        public static string DistanceAb => Shared.Core.Resources.Strings.GetDefaultString("{0} km", "{0} km", "{0} km");

        /// <summary>Không có thông tin lộ trình cho chuyến đi này.</summary>
        public static string RouteTripDetailInfo => Shared.Core.Resources.Strings.GetDefaultString("Không có thông tin lộ trình cho chuyến đi này.", "Don't have route infomation available for this trip.", "此行程没有可用的路线信息");
        /// <summary>
        /// "Địa điểm này chưa cấu hình loại xe nào để sử dụng."
        /// </summary>
        public static string RouteTripNoVehiclePlate => Shared.Core.Resources.Strings.GetDefaultString("Địa điểm này chưa cấu hình loại xe nào để sử dụng.", "This location has not configured any vehicles to use.", "此位置尚未配置任何要使用的车辆");

        /// <summary> Không lấy được thông tin tuyến, vùng và địa chỉ. </summary>
        public static string RouteTripNoAddressAndRegion => Shared.Core.Resources.Strings.GetDefaultString("Không lấy được thông tin tuyến, vùng và địa chỉ.", "Unable to get route, area and address information.", "无法获取路线、区域和地址信息");

        public static string RouteNotifyContent => Shared.Core.Resources.Strings.GetDefaultString("Xe taxi thanh toán theo tiền đồng hồ", "Taxis pay according to the meter", "出租车按计价器收费");

        /// <summary> Địa chỉ đón và địa chỉ đến đang trùng nhau, quý khách vui lòng kiểm tra lại. </summary>
        public static string ErrorSameRoute => Shared.Core.Resources.Strings.GetDefaultString("Địa chỉ đón và địa chỉ đến đang trùng nhau, quý khách vui lòng kiểm tra lại.", "Your departure address and destination address are the same. Please check again.", "您的出发地址和目的地地址相同，请再次检查");

        /// <summary> Điểm đến thứ nhất trùng điểm đi </summary>
        public static string FirstDestinationIsTheSameAsStartPoint => Shared.Core.Resources.Strings.GetDefaultString("Điểm đến thứ nhất trùng điểm đi", "The first destination is the same as the start point", "第一个目的地是同一个点");

        /// <summary> Địa chỉ đến đang trùng nhau, quý khách vui lòng kiểm tra lại. </summary>    
        public static string ErrorSameRoute2 => Shared.Core.Resources.Strings.GetDefaultString("Địa chỉ đến đang trùng nhau, quý khách vui lòng kiểm tra lại.", "Your destination address are the same. Please check again.", "你的目的地地址是一样的，请再次检查");

        /// <summary> Không lấy được thông tin chi tiết cuốc khách </summary>
        public static string NotificationDetailNotBooking => Shared.Core.Resources.Strings.GetDefaultString("Không lấy được thông tin chi tiết cuốc khách", "Can't get customer details", "无法获取行程详细信息");

        /// <summary> Cuốc khách này được thực hiện hơn 3 ngày, làm ơn hãy vào lịch sử cuốc khách để kiểm tra lại </summary>
        public static string NotificationDetailOldBooking => Shared.Core.Resources.Strings.GetDefaultString("Cuốc khách này được thực hiện hơn 3 ngày, làm ơn hãy vào lịch sử cuốc khách để kiểm tra lại", "This trip has been done for more than 3 days, please go to the history of the passenger to check again", "此行程已完成3天以上，请到旅客历史记录再查");

        /// <summary> Chi tiết cuốc khách </summary>
        public static string NotificationDetailTitle => Shared.Core.Resources.Strings.GetDefaultString("Chi tiết cuốc khách", "Customer details", "客户详情");

        /// <summary> Chọn thời gian đón </summary>
        public static string BookScheduleHeader => Shared.Core.Resources.Strings.GetDefaultString("Chọn thời gian đón", "Select time", "选择时间");

        /// <summary> Có lịch đặt </summary>
        public static string BookingSchedule => Shared.Core.Resources.Strings.GetDefaultString("Có lịch đặt", "Scheduled", "预约已安排");

        /// <summary> Đặt trước - {0} </summary>
        public static string BookingScheduleReserve => Shared.Core.Resources.Strings.GetDefaultString("Đặt trước - {0}", "Reserve - {0}", "保留 - {0}");

        /// <summary> Đồng ý </summary>
        public static string AcceptBtn => Shared.Core.Resources.Strings.GetDefaultString("Đồng ý", "OK", "同意");

        /// <summary> Lịch hẹn đã được hủy thành công </summary>
        public static string BookScheduleCancelSuccess => GetString("BookScheduleCancelSuccess", "Lịch hẹn đã được hủy thành công", "Your scheduled was successfully canceled", "您的预定已成功取消");

        /// <summary> Lái xe: {0} - {1} </summary>
        public static string DriverInfoBookSchedule => Shared.Core.Resources.Strings.GetDefaultString("Lái xe: {0} - {1}", "Driver: {0} - {1}", "司机: {0} – {1}");

        /// <summary> Đang tìm lái xe </summary>
        public static string DriverInfoBookScheduleNotExist => Shared.Core.Resources.Strings.GetDefaultString("Đang tìm lái xe", "Finding driver", "找司机");

        /// <summary> Ghi chú </summary>
        public static string NoteSchedule => Shared.Core.Resources.Strings.GetDefaultString("Ghi chú: {0}", "Note: {0}", "备注: {0}");

        /// <summary> Bạn có chuyến đi lúc </summary>
        public static string BookScheduleTimeAt => Shared.Core.Resources.Strings.GetDefaultString("Bạn có chuyến đi lúc", "You have trip at ", "你有行程");

        /// <summary> Bạn có muốn hủy lịch hẹn đã đặt không? </summary>
        public static string BookedScheduleCancel => GetString("BookedScheduleCancel", "Bạn có muốn hủy lịch hẹn đã đặt không?", "Do you want to cancel your trip?", "你想取消你的行程吗？");

        /// <summary> Điểm tích lũy: </summary>
        public static string BonusPoints => GetString("BonusPoints", "Điểm tích lũy: ", "Bonus points: ", "奖励积分: ");

        /// <summary> Điểm tích lũy </summary>
        public static string BonusPoints2 => GetString("BonusPoints2", "Điểm tích lũy", "Bonus points", "奖励积分");

        /// <summary>Điểm tích lũy: {0}</summary>
        public static string BonusPoint => GetString("BonusPoint", "Điểm tích lũy: {0}", "Bonus points: {0}", "奖励积分:");

        /// <summary>Tổng điểm: {0}</summary>
        public static string TotalPoint => GetString("TotalPoint", "Tổng điểm: {0}", "Total points: {0}", "总分:");
        #endregion
    }
}
