/*
 * Supplies the home, booking, rating and account screens with user-facing text in Vietnamese,
 * English and Chinese, as static read-only properties on one part of the partial Strings class.
 * Most getters call the inherited GetString with a key string that repeats the property name,
 * followed by the Vietnamese, English and Chinese texts in that order. AboutContentAll instead
 * calls GetStrings with three parallel arrays, and a number of getters call
 * Core.Resources.Strings.GetDefaultString<string> with the three texts and no key. Every getter is
 * expression-bodied, so the lookup runs again on each read and nothing is stored here. Some texts
 * are composite format strings or carry HTML tags that callers must fill in or render.
 */
using System.Collections.Generic;

namespace Shared.Business.Resources
{
    /// <summary>
    /// Tất cả đa ngôn ngữ
    /// </summary>
    public sealed partial class Strings : StringExtended
    {
        /// <summary>
        /// The key literal is separate from the property name, so renaming the property leaves the
        /// key unchanged, and changing the key alters the lookup without any compile error.
        /// </summary>
        public static string SloganName
            => GetString("SloganName", "Taxi chính hãng", "Genuine Taxi", "真正的出租车");

        /// <summary>
        /// Takes no key, only the three texts. The {0} slot is filled by the caller:
        /// string.Format(VersionName, "1.2") gives "Version: 1.2" when the English text is chosen.
        /// </summary>
        public static string VersionName => Core.Resources.Strings.GetDefaultString<string>("Phiên bản: {0}", "Version: {0}", "版本: {0}");

        /// <summary>
        /// The three texts differ by language rather than being one name spelled three ways, so all
        /// three arguments must be kept in step when edited.
        /// </summary>
        public static string CompanyName => GetString("CompanyName", "công ty Bình Anh", "ValneFen Electronics", "示例电子公司");

        public static string CompanyExtraInfo => GetString("CompanyExtraInfo", "Tìm hiểu thêm", "Details", "明细");

        /// <summary>
        /// Each language gets a plain "unknown" word.
        /// </summary>
        public static string RegisterCodeUnknown => GetString("RegisterCodeUnknown", "Không xác định", "Unknown", "不明");

        /// <summary>
        /// The next group of getters supplies the titles of the home screen menu entries, each
        /// looked up by its own key.
        /// </summary>
        public static string HomeScreenTitle => GetString("HomeScreenTitle", "Đặt taxi", "Booking taxi", "订车");

        public static string HomeHistoryTitle => GetString("HomeHistoryTitle", "Lịch sử đặt xe", "History", "订车记录");

        public static string TitleDetailHistory => GetString("TitleDetailHistory", "Chi tiết chuyến đi", "Trip Detail", "行程记录");

        public static string HomePromotionTitle => GetString("HomePromotionTitle", "Khuyến mại", "Promotion", "打折");

        public static string HomeCardTitle => GetString("HomeCardTitle", "Thẻ thành viên", "Member card", "成员卡");

        /// <summary>
        /// This getter and MembershipPerkTitle use separate keys. Their English and Chinese texts
        /// are identical and only the Vietnamese differs, so each can be changed without touching
        /// the other.
        /// </summary>
        public static string MembershipPerk => GetString("MembershipPerk", "Quyền lợi hạng thẻ", "Membership perk", "会员津贴");

        public static string MembershipPerkTitle => GetString("MembershipPerkTitle", "Quyền lợi thẻ", "Membership perk", "会员津贴");

        /// <summary>
        /// The three fixed-service titles below share the "HomeFixed" key prefix and are
        /// independent lookups.
        /// </summary>
        public static string HomeFixedRoute => GetString("HomeFixedRoute", "Tuyến cố định", "Fixed Route", "固定行车路线");

        public static string HomeFixedContract => GetString("HomeFixedContract", "Xe hợp đồng", "Contract car", "租车合同");

        public static string HomeFixedTruck => GetString("HomeFixedTruck", "Xe tải", "Truck", "货车");

        public static string HomeAlertTitle => GetString("HomeAlertTitle", "Thông báo", "Article", "通知");

        public static string HomeFeedbackTitle => GetString("HomeFeedbackTitle", "Góp ý", "Feedback", "客户意见");

        public static string HomeAboutTitle => GetString("HomeAboutTitle", "Giới thiệu / Chia sẻ", "About / Share", "介绍/分享");

        public static string HomeHelpTitle => GetString("HomeHelpTitle", "Trợ giúp", "Help", "协助");

        public static string HomeLanguageTitle => GetString("HomeLanguageTitle", "Ngôn ngữ", "Language", "语言");

        /// <summary>
        /// The Vietnamese and English texts are both "Developer", so those two languages show the
        /// same label.
        /// </summary>
        public static string ForDeveloperTitle => GetString("ForDeveloperTitle", "Developer", "Developer", "开发商");

        /// <summary>
        /// This is a generic retry message, not tied to any one screen by its text.
        /// </summary>
        public static string FeedbackFail => GetString("FeedbackFail", "Có lỗi xảy ra, vui lòng thử lại", "Error, please try again!", "有错误，请重新操作");

        public static string SearchAddressTitle => GetString("SearchAddressTitle", "Tìm kiếm", "Search", "寻找");

        public static string SearchAddressNumber => GetString("SearchAddressNumber", "Số", "No", "编号");

        /// <summary>
        /// StatusSuccessful, StatusCancelled and StatusPromotion are three separate keys for status
        /// labels.
        /// </summary>
        public static string StatusSuccessful => GetString("StatusSuccessful", "Thành công", "Successful", "成功");

        public static string StatusCancelled => GetString("StatusCancelled", "Thất bại", "Cancelled", "失败");

        public static string StatusPromotion => GetString("StatusPromotion", "Khuyến mại", "Promotion", "优惠");

        public static string Skip => GetString("Skip", "Bỏ qua", "Skip", "跳过");

        /// <summary>
        /// Only the key is passed, with no inline texts. The result depends entirely on what
        /// GetString resolves for "AboutContentAll"'s sibling key "AboutSubHeader".
        /// </summary>
        public static string AboutSubHeader => GetString("AboutSubHeader");

        /// <summary>
        /// Like AboutSubHeader, this passes the key alone and supplies no per-language text from
        /// here.
        /// </summary>
        public static string AboutSubFooter => GetString("AboutSubFooter");

        /// <summary>
        /// Passes the key plus three arrays that are index-aligned. Entry 0 of each array is the
        /// quality/price/service line and entry 4 is the history line, so a line added to one
        /// language needs the matching line at the same index in the other two. New arrays are
        /// built on every read.
        /// </summary>
        public static List<string> AboutContentAll
            => GetStrings(
                "AboutContentAll",
                new string[]
                {
                "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
                "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                "Đặt lịch trước với chúng tôi cho chuyến đi của bạn hoàn hảo hơn.",
                "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc."
                },
                new string[]
                {
                "High Quality Vehicle - Low Charge - Professional Service.",
                "Follow your vehicle, itinerary and estimating charge.",
                "Easily converse to the office for the best support.",
                "Reservation for the perfect trip.",
                "Store your trip history for your feedback or seeking lost stuff."
                },
                new string[]
                {
                "品质好-价钱便宜，合理-专业服务",
                "追踪路程和预估路费",
                "总台服务好效率快",
                "提前预约订车节省客户时间",
                "容易保留查询客户使用记录"
                });
        /// <summary>
        /// Label for the share button on the about screen.
        /// </summary>
        public static string AboutBtnShare => GetString("AboutBtnShare", "Chia sẻ", "Share", "分享");

        /// <summary>
        /// The Vietnamese text reads "processing", matching the English and Chinese texts.
        /// </summary>
        public static string Waiting => GetString("Waiting", "Đang xử lý", "Processing", "处理中");

        /// <summary>
        /// This text is near the text of NoNetwork further down but uses its own key, so the two
        /// can change independently.
        /// </summary>
        public static string InvalidNetwork => GetString("InvalidNetwork", "Bạn đang offline, vui lòng kiểm tra lại kết nối", "No inthernet, please check your connection again!", "没有网路，请查询连接");

        /// <summary>
        /// Waiting message shown while data is being synchronized. Each text ends in an ellipsis or
        /// a waiting phrase.
        /// </summary>
        public static string SyncWaiting => GetString("SyncWaiting", "Đang đồng bộ dữ liệu, bạn vui lòng đợi...", "Synchronizing data, please wait...", "资料同步处理中，请等候");

        /// <summary>
        /// Label for the rate button on the about screen.
        /// </summary>
        public static string AboutBtnRate => GetString("AboutBtnRate", "Đánh giá", "Rate", "评价");

        /// <summary>
        /// Each language's text starts with the © sign, followed by a line that credits the design.
        /// </summary>
        public static string AboutCopyright => GetString("AboutCopyright", "©2020 thiết kế bởi công ty Bình Anh", "©2020 Design by ValneFen Electronics", "©2020示例电子公司设计开发");

        /// <summary>
        /// This getter and ConfirmBtnCall carry identical texts in all three languages but use
        /// different keys.
        /// </summary>
        public static string BtnCall => GetString("BtnCall", "Gọi hãng", "Call operator", "呼叫总台");

        public static string ConfirmBtnCall => GetString("ConfirmBtnCall", "Gọi hãng", "Call operator", "呼叫总台");

        public static string BtnCallDriver => GetString("BtnCallDriver", "Gọi lái xe", "Call driver", "呼叫司机");

        /// <summary>
        /// Label for a retry button, distinct from BookButtonNew and BtnBookAgain.
        /// </summary>
        public static string BtnRetry => GetString("BtnRetry", "Thử lại", "Try again", "请再试一次");

        public static string BtnBookAgain => GetString("BtnBookAgain", "Đặt lại", "Re booking", "重新订车");

        /// <summary>
        /// The English text is "Cancel" here, and also in BtnOut and BtnBookLater, while the
        /// Vietnamese texts of the three differ.
        /// </summary>
        public static string BtnCancel => GetString("BtnCancel", "Bỏ qua", "Cancel", "取消");

        public static string BtnOut => GetString("BtnOut", "Thoát", "Cancel", "取消");

        public static string BtnComplete => GetString("BtnComplete", "Hoàn Thành", "Finish", "完成");

        public static string BtnBookLater => GetString("BtnBookLater", "Để sau", "Cancel", "取消  ");

        /// <summary>
        /// Label for starting a new booking.
        /// </summary>
        public static string BtnNewBook => GetString("BtnNewBook", "Đặt mới", "Book new", "新预订");

        /// <summary>
        /// Takes no key. Its English text matches BtnCall, but it is resolved through
        /// GetDefaultString instead of a keyed lookup.
        /// </summary>
        public static string CallOperator => Core.Resources.Strings.GetDefaultString<string>("Gọi tổng đài", "Call operator", "致电接线员");

        /// <summary>
        /// BtnSee and BtnRecharge also take the three texts with no key.
        /// </summary>
        public static string BtnSee => Core.Resources.Strings.GetDefaultString<string>("Xem", "See", "看");

        public static string BtnRecharge => Core.Resources.Strings.GetDefaultString<string>("Nạp tiền", "Recharge", "充电");

        /// <summary>
        /// BtnBookOtherCompany and BtnBookFavoriteCompany are keyed, while BtnBookSelectedCompany
        /// below uses the keyless route.
        /// </summary>
        public static string BtnBookOtherCompany => GetString("BtnBookOtherCompany", "Đặt hãng khác", "Book Other Company", "订其他服务公司");

        public static string BtnBookFavoriteCompany => GetString("BtnBookFavoriteCompany", "Đặt lại hãng yêu thích", "Book Favorite Company", "订喜欢的服务公司");

        public static string BtnBookSelectedCompany => Core.Resources.Strings.GetDefaultString<string>("Đặt lại hãng đã chọn", "Book selected company", "预订选定的公司");

        /// <summary>
        /// The question is paired with DialogConfirmMeetCarYes, which supplies the confirming
        /// answer's label.
        /// </summary>
        public static string DialogConfirmMeetcar => GetString("DialogConfirmMeetcar", "Bạn đã thực sự gặp xe chưa?", "Have you checked in?", "看到您订的车吗");

        public static string DialogConfirmMeetCarYes => GetString("DialogConfirmMeetCarYes", "Đã gặp xe", "Checked-in", "坐上车了");

        public static string DialogRateTitle => GetString("DialogRateTitle", "Đánh giá lái xe", "Rating");

        /// <summary>
        /// Title shown while a rating is being sent.
        /// </summary>
        public static string DialogRateWattingTitle => GetString("DialogRateWattingTitle", "Đang gửi đánh giá", "Sending rating", "评价司机的服务态度");

        public static string DialogRateDriverName => GetString("DialogRateDriverName", "Tên lái xe", "Driver name", "司机名字");

        /// <summary>
        /// Body prompt of the rating dialog, asking the rider to rate the driver's quality.
        /// </summary>
        public static string DialogRateContent => GetString("DialogRateContent", "Vui lòng đánh giá chất lượng lái xe trong chuyến đi của bạn", "Please rate the quality drive for your trip", "请评价本次路程服务");

        public static string DialogRateQuality => GetString("DialogRateQuality", "Loại đánh giá", "Quality type", "服务水平");

        /// <summary>
        /// By their texts, this message asks the user to pick a rating before sending, and
        /// DialogRateContentEmpty asks for a typed comment in the box.
        /// </summary>
        public static string DialogRateContentNull => GetString("DialogRateContentNull", "Bạn vui lòng đánh giá trước khi gửi.", "Please rate before sending!", "载送前服务评价");

        public static string DialogRateContentEmpty => GetString("DialogRateContentEmpty", "Bạn vui lòng nhập nội dung đánh giá vào ô trống để dịch vụ được hoàn thiện hơn.", "Please enter your comment into the box to make the service better.", "请在空白处填写意见让我们提升更好的服务品质");

        public static string DialogRateSendSuccess => GetString("DialogRateSendSuccess", "Gửi đánh giá thành công.", "Your feedback has been sent successfully");

        /// <summary>
        /// Paired with DialogRateSendSuccess as the outcome messages after a rating is sent.
        /// </summary>
        public static string DialogRateSendFail => GetString("DialogRateSendFail", "Gửi đánh giá không thành công.", "Your feedback has been sent unsuccessfully", "您的意见送达失败");

        public static string DialogRateContentNote => GetString("DialogRateContentNote", "Thông tin góp ý thêm", "Additional information", "补充意见");

        /// <summary>
        /// A short prompt that asks the user to give a reason.
        /// </summary>
        public static string PleaseSpecifyReason => GetString("PleaseSpecifyReason", "Vui lòng nêu lý do", "Please specify reason", "请说明原因");

        /// <summary>
        /// The rating prompts are keyed by star count. The five-star text praises the trip, and the
        /// four-, three- and one-star texts each ask what went wrong.
        /// </summary>
        public static string Rating5Stars => GetString("Rating5Stars", "Thật tuyệt vời, tôi đã có 1 trải nghiệm tốt!", "Wonderful, I had a good experience!", "太好了，我有很好的体验！");

        public static string Rating4Stars => GetString("Rating4Stars", "Chúng tôi rất buồn vì còn điểm thiếu sót. Hãy cho chúng tôi biết điều đó, được chứ?", "We're sad that we're missing points. Let us know, okay?", "我们很遗憾我们错过了分数。让我们知道，好吗");

        public static string Rating3Stars => GetString("Rating3Stars", "Ồ, có lẽ chúng tôi cần phải cải thiện thêm nhiều. Điều gì làm bạn không hài lòng về chuyến đi?", "Oh, maybe we need to improve more. What makes you unhappy about the trip?", "哦，也许我们需要改进更多。 是什么让你对这次旅行不满意？");

        public static string Rating1Stars => GetString("Rating1Stars", "Chúng tôi rất xin lỗi về điều bạn vừa trải qua. Điều gì tạo cho bạn cảm nhận xấu về chuyến đi này?", "We are very sorry about what you just went through. What made you feel bad about this trip?", "我们对您刚刚经历的事情感到非常抱歉。 是什么让您对这次旅行感到不愉快？");

        /// <summary>
        /// Heading over the list of problem choices in the rating dialog.
        /// </summary>
        public static string DialogRateListTitle => GetString("DialogRateListTitle", "Vấn đề bạn gặp phải là gì?", "What is the problem you encountered?", "您碰到什么问题？");

        public static string DialogRateSentBtn => GetString("DialogRateSentBtn", "Gửi", "Sent", "寄出");

        /// <summary>
        /// Label for the shared-ride booking button.
        /// </summary>
        public static string BookingShareBtn => GetString("BookingShareBtn", "Đi chung taxi", "Booking share", "共乘分享");

        public static string BookButtonNew => GetString("BookButtonNew", "Đặt lại xe", "Book again", "重新订车");

        /// <summary>
        /// Text for the map's center marker when no taxi is available.
        /// </summary>
        public static string TitleMarkerCenterNoCar => GetString("TitleMarkerCenterNoCar", "Không có xe", "No taxis", "没有车");

        public static string BookButtonMeetCar => GetString("BookButtonMeetCar", "Đã lên xe", "Get on taxi", "已上车");

        public static string Alert => GetString("Alert", "Cảnh báo", "Warining", "警告");

        public static string Notify => GetString("Notify", "Thông báo", "Notify", "通知");

        /// <summary>
        /// Composite format string with two slots wrapped in &lt;b&gt; tags. For example,
        /// string.Format(DriverCancelOrderFormatStr, "An", "123") gives "Driver
        /// &lt;b&gt;An&lt;/b&gt; canceled the order &lt;b&gt;123&lt;/b&gt;" in English, so the
        /// result needs an HTML-aware label to render bold.
        /// </summary>
        public static string DriverCancelOrderFormatStr => GetString("DriverCancelOrderFormatStr", "Tài xế <b>{0}</b> đã hủy đơn hàng <b>{1}</b>", "Driver <b>{0}</b> canceled the order <b>{1}</b>", "司机 <b>{0}</b> 取消了订单 <b>{1}</b>");

        /// <summary>
        /// Generic notice for features that are not yet available.
        /// </summary>
        public static string FeatureIsBeingDeveloped => GetString("FeatureIsBeingDeveloped", "Chức năng đang phát triển", "Feature is being developed", "功能正在开发中");

        /// <summary>
        /// The membership tier names come in pairs, a "member" form and a bare metal name, for
        /// Silver and Gold. Ruby and Bronze each have one form here.
        /// </summary>
        public static string SilverMember => GetString("SilverMember", "Thành viên Bạc", "Silver member", "银牌会员");

        public static string Silver => GetString("Silver", "Bạc", "Silver", "银");

        public static string GoldMember => GetString("GoldMember", "Thành viên Vàng", "Gold member", "黄金会员");

        public static string Gold => GetString("Gold", "Vàng", "Gold", "金");

        public static string NotHaveCardFeatureYet => GetString("Alert", "Tính năng liên kết thẻ đang phát triển", "Card linking feature in development", "开发中的卡链接功能");

        public static string RubyMember => GetString("RubyMember", "Thành viên Hồng ngọc", "Ruby member", "红宝石会员");

        public static string Bronze => GetString("Bronze", "Đồng", "Bronze", "青铜");

        /// <summary>
        /// Shown when no utility items are available.
        /// </summary>
        public static string NoUtility => GetString("NoUtility", "Hiện tại không có tiện ích nào", "There is no utility", "没有实用程序");

        /// <summary>
        /// This hint is keyed, while the similar UserRefcodeHint further down goes through
        /// GetDefaultString with no key.
        /// </summary>
        public static string ReferenceCodeHint => GetString("ReferenceCodeHint", "Nhập mã giới thiệu để nhận KM(nếu có)", "Enter referral code to receive discount (if any)", "输入推荐代码以接受促销（如果有）");

        public static string DiscountMoney => GetString("DiscountMoney", "Tiền KM:", "Promotional money", "促销钱");

        /// <summary>
        /// Prompt asking the user to update Google services, which are named in each language.
        /// </summary>
        public static string UpdateGoogleService => GetString("UpdateGoogleService", "Bạn cần cập nhật Google service mới nhất!", "Please update Google services to lastest version!", "请更新Google服务");

        public static string ThankYouTitle => GetString("ThankYouTitle", "Xin cảm ơn!", "Thank you!", "谢谢!");

        /// <summary>
        /// ThankYouTitle and ThankYou share the English and Chinese texts but keep separate keys.
        /// </summary>
        public static string ThankYou => GetString("ThankYou", "Cảm ơn quý khách!", "Thank you!", "谢谢!");

        public static string MyActivities => GetString("MyActivities", "Hoạt động của tôi", "My activities", "我的活动");

        /// <summary>
        /// Each text contains a &lt;br&gt; tag. An HTML-aware view renders it as a line break,
        /// while a plain-text view shows the tag literally.
        /// </summary>
        public static string ThankYouContent => GetString("ThankYouContent", "Chúc bạn mọi điều tốt lành nhất<br> và hẹn gặp lại trong những cung đường sau", "Wishing you all the best<br> and see you on the next roads", "祝你一切顺利<br>，在接下来的道路上再见");

        /// <summary>
        /// Long update prompt split across lines. Only the line breaks in the source differ, so
        /// each argument is still a single string without newline characters.
        /// </summary>
        public static string UpdateSoftware
            => GetString("UpdateSoftware", "Bạn cần cập nhật phiên bản mới để tiếp tục sử dụng!",
                    "An update of this app, including a lots of new feature, is available on Play store. You should update to lastest version for better experience",
                    "应用商店现在更新可以app,包括了很多新功能.您可以更新到最新版本体验更好的服务");

        /// <summary>
        /// Shown while the server is under maintenance, asking the user to wait.
        /// </summary>
        public static string UpdatingSoftware => GetString("UpdatingSoftware", "Server đang bảo trì. Vui lòng đợi trong giây lát.", "The server is under maintenance. Please wait a moment.", "正在维修更新中，请等候");

        public static string GpsNotEnabled => GetString("GpsNotEnabled", "Thiết bị chưa được bật dịch vụ vị trí!", "Please enable Location Service!", "您所在的位置还没没有打开设备服务!");

        /// <summary>
        /// This getter and WaitingNotificationConnectedGps share the English text "Fetching your
        /// current location…" under different keys.
        /// </summary>
        public static string GpsNetworkNotGetLocation => GetString("GpsNetworkNotGetLocation", "Chưa lấy được vị trí hiện tại của bạn, vui lòng thử lại!", "Fetching your current location…", "请重新设定你的位置");

        public static string PleaseEnterLocationName => GetString("PleaseEnterLocationName", "Vui lòng nhập tên điểm", "Please enter location name", "请输入地点名称");

        /// <summary>
        /// The Vietnamese text says "choose" while English says "enter". Both are validation
        /// messages for an empty address.
        /// </summary>
        public static string PleaseEnterAddress => GetString("PleaseEnterAddress", "Vui lòng chọn địa chỉ", "Please enter address", "请输入地址");

        public static string WaitingNotificationConnectedGps => GetString("WaitingNotificationConnectedGps", "Đang xác định vị trí của bạn.", "Fetching your current location…", "正在确认位置…");

        /// <summary>
        /// Placeholder text shown while an address is being resolved.
        /// </summary>
        public static string AddressLoadding => GetString("AddressLoadding", "Đang xác định địa chỉ…", "Fetching address…", "地址确认中");

        /// <summary>
        /// Every language's text is just "{0}", so string.Format(SrcAddressDisplay, "12 Main St")
        /// returns "12 Main St" unchanged in any language.
        /// </summary>
        public static string SrcAddressDisplay => GetString("SrcAddressDisplay", "{0}", "{0}", "{0}");

        /// <summary>
        /// Shown when a booking falls outside working hours, and tells the user to try again later.
        /// </summary>
        public static string OutOfWorkingTime => GetString("OutOfWorkingTime", "Hiện tại đã quá giờ làm việc quy định,quý khách vui lòng thử lại sau", "It is now past the specified working hours, please rebook the car later", "已过指定上班时间，请稍后再订车");

        public static string NoAddress => GetString("NoAddress", "Không lấy được địa chỉ của điểm này!", "Could not fetch address at this point", "不能取得这个点的详细地址");

        /// <summary>
        /// The key literals here keep the property names exactly as spelled, so a lookup depends on
        /// that exact spelling.
        /// </summary>
        public static string AddFavoritePointFailt => GetString("AddFavoritePointFailt", "Thêm điểm yêu thích thất bại, vui lòng thử lại", "Add favorite point failt, please try again", "加入喜好的地点失败请再试一次");

        public static string DeleteHistoryPointFailt => GetString("DeleteHistoryPointFailt", "Xóa địa chỉ thất bại, vui lòng thử lại", "Something went wrong, please try again", "地址更新失败请再试一次");

        public static string NoNetwork => GetString("NoNetwork", "Bạn đang offline, vui lòng kiểm tra lại kết nối!", "Please check your Internet connection!", "请确认您的网路连接");

        /// <summary>
        /// Message for a search that returns no results.
        /// </summary>
        public static string NoSearchResult => GetString("NoSearchResult", "Không tìm thấy kết quả nào phù hợp với từ khóa bạn nhập!", "No results matched your key words!", "找不到您满意的结果");

        public static string ConfirmNotNetwork => GetString("ConfirmNotNetwork", "Bạn cần kết nối internet để thực hiện chức năng này", "Please check your Internet connection", "打开网路确认连接");

        /// <summary>
        /// This and ConnectedServerTimeOut are separate messages, one for failing to connect and
        /// one for an unstable connection during a trip.
        /// </summary>
        public static string NotConnectedServer => GetString("NotConnectedServer", "Không kết nối được với máy chủ", "Could not connect to server. Please try again later", "不能连接到伺服器请稍后再次");

        public static string ConnectedServerTimeOut => GetString("ConnectedServerTimeOut", "Kết nối mạng không ổn định. Bạn vui lòng kiểm tra kết nối để cập nhật thông tin chuyến đi.", "Internet connection is unstable. Please re-connect to get latest booking info.", "网络不稳定，再次连接预约讯息");

        /// <summary>
        /// Generic wait title with a trailing ellipsis.
        /// </summary>
        public static string DialogWaitingTitle => GetString("DialogWaitingTitle", "Vui lòng chờ…", "Please wait a minute…", "稍等一下…");

        /// <summary>
        /// Asks the user to rebook after a network error.
        /// </summary>
        public static string NotConnectedServerRetryBook => GetString("NotConnectedServerRetryBook", "Hệ thống mạng bị lỗi, bạn vui lòng đặt lại xe", "An unexpected error has occurred. Please re-do your booking", "网络有问题，请重新订车");

        /// <summary>
        /// Despite the key, all three texts mean "invalid number".
        /// </summary>
        public static string NoPhoneNumber => GetString("NoPhoneNumber", "Số điện thoại không hợp lệ", "Invalid number", "电话号码不准确");

        public static string PhoneNumber => GetString("PhoneNumber", "Số điện thoại", "Phone Number", "电话号码");

        /// <summary>
        /// TermOfUsed and TermAndPolicy are separate keys with different wording for the terms
        /// link.
        /// </summary>
        public static string TermOfUsed => GetString("TermOfUsed", "Điều khoản sử dụng", "Terms & Conditions", "使用条件内容");

        public static string TermAndPolicy => GetString("TermAndPolicy", "Chính sách và điều khoản", "Term and policy", "条款和政策");

        public static string DetailPromotionTitle => GetString("DetailPromotionTitle", "Chi tiết khuyến mại", "Promotion Detail", "优惠条件明细");

        /// <summary>
        /// Label for booking a Limosine, with the product word as it stands.
        /// </summary>
        public static string BookingLimosine => GetString("BookingLimosine", "Đặt xe Limosine", "Booking Limosine", "订豪华车");

        public static string UserProfileBack => GetString("UserProfileBack", "Cá nhân", "User", "使用者");
        //thong tin tai khoan
        public static string AccountsUserDefault => GetString("AccountsUserDefault", "Đăng ký tài khoản", "Register", "请登记");

        /// <summary>
        /// From here most account labels use GetDefaultString with no key, apart from the few keyed
        /// ones further down.
        /// </summary>
        public static string AccountsUserProfile => Core.Resources.Strings.GetDefaultString<string>("Thông tin cá nhân", "User Profile", "使用人讯息");

        public static string UserNameDefault => Core.Resources.Strings.GetDefaultString<string>("Tên của bạn", "Full Name", "使用人的名字");

        /// <summary>
        /// Each "Required" variant adds " (*)" to the plain label to mark a mandatory field, for
        /// example "Full Name" becomes "Full Name (*)".
        /// </summary>
        public static string UserNameDefaultRequired => Core.Resources.Strings.GetDefaultString<string>("Tên của bạn (*)", "Full Name (*)", "使用人的名字 (*)");

        public static string UserEmailDefault => Core.Resources.Strings.GetDefaultString<string>("Email", "Email", "邮箱");

        public static string UserDateOfBirthDefault => Core.Resources.Strings.GetDefaultString<string>("Ngày Sinh", "Date of birth", "邮箱");

        public static string UserDateOfBirthRequired => Core.Resources.Strings.GetDefaultString<string>("Ngày Sinh (*)", "Date of birth (*)", "邮箱 (*)");

        public static string UserEmailDefaultRequired => Core.Resources.Strings.GetDefaultString<string>("Email (*)", "Email (*)", "邮箱");

        public static string UserAddressDefaultRequired => Core.Resources.Strings.GetDefaultString<string>("Địa chỉ (*)", "Address (*)", "地址 (*)");

        public static string UserAddressDefault => Core.Resources.Strings.GetDefaultString<string>("Địa chỉ", "Address", "地址");

        /// <summary>
        /// The next three labels cover the user's own referral code and the code and name of the
        /// person who referred them.
        /// </summary>
        public static string UserRefcodeDefault => Core.Resources.Strings.GetDefaultString<string>("Mã giới thiệu", "My code", "推荐码");

        public static string UserRefcodeDefaultOfOther => Core.Resources.Strings.GetDefaultString<string>("Mã người giới thiệu", "Code of recommender", "推荐码");

        public static string UserRefNameDefaultOfOther => Core.Resources.Strings.GetDefaultString<string>("Tên người giới thiệu", "Name of recommender", "推荐码");

        /// <summary>
        /// "[AppName]" is literal text, not a {0} format slot, so string.Format leaves it in place.
        /// Nothing in this class replaces it.
        /// </summary>
        public static string UserRefcodeDefaultApp => Core.Resources.Strings.GetDefaultString<string>("Mã giới thiệu [AppName]", "Referral code [AppName]", "推荐码[AppName]");

        public static string UserRefcodeHint => Core.Resources.Strings.GetDefaultString<string>("Nhập mã giới thiệu để nhận KM (nếu có)", "Enter any code to receive promotion", "输入推荐码接收优惠讯息");

        public static string IntroduceCodeHint => Core.Resources.Strings.GetDefaultString<string>("Mã giới thiệu", "Referral code", "推荐码");

        public static string AccountsTermOfUsed => Core.Resources.Strings.GetDefaultString<string>("Tôi đồng ý với", "I agree to", "同意");

        public static string AccountsTermOfUsedLink => Core.Resources.Strings.GetDefaultString<string>(" Điều khoản sử dụng", " Terms & Conditions", " 使用条件条款");

        /// <summary>
        /// Phone hint marked mandatory with "(*)" in the Vietnamese and English texts.
        /// </summary>
        public static string AccountsUserHintPhone => Core.Resources.Strings.GetDefaultString<string>("Nhập số điện thoại (*)", "Enter your phone number (*)", "电话号码");

        public static string AccountsUserHintName => Core.Resources.Strings.GetDefaultString<string>("Tên của bạn", "Full Name", "使用人姓名");

        /// <summary>
        /// The three gender choices. The Vietnamese texts for male and female are forms of address
        /// rather than the words "male" and "female".
        /// </summary>
        public static string Male => Core.Resources.Strings.GetDefaultString<string>("Anh", "Male", "男");

        public static string Female => Core.Resources.Strings.GetDefaultString<string>("Chị", "Female", "女");

        public static string OtherGender => Core.Resources.Strings.GetDefaultString<string>("Khác", "Other", "其他");

        /// <summary>
        /// These three account hints go back to keyed GetString lookups.
        /// </summary>
        public static string AccountsUserHintEmail => GetString("AccountsUserHintEmail", "Email", "Email", "邮箱");

        public static string AccountsUserHintNameRequire => GetString("AccountsUserHintNameRequire", "Tên của bạn (*)", "Full Name (*)", "使用人名字(*)");

        public static string AccountsUserHintEmailRequire => GetString("AccountsUserHintEmailRequire", "Email (*)", "Email (*)", "邮箱(*)");

        public static string UserRegisterTitle => Core.Resources.Strings.GetDefaultString<string>("Đăng ký", "Sign up", "登记");

        /// <summary>
        /// Support line under the sign-in title, asking the user to enter the phone number they
        /// registered with.
        /// </summary>
        public static string UserSignInTitleSupport => Core.Resources.Strings.GetDefaultString<string>("Vui lòng nhập đúng số điện thoại bạn đã đăng ký để sử dụng dịch vụ", "Please enter the correct your phone number is registered to use service", "输入已经登记的电话号码使用服务");

        /// <summary>
        /// Sign-in title, resolved by key like UserRegisterTitle's keyed neighbours.
        /// </summary>
        public static string UserSignInTitle => GetString("UserSignInTitle", "Đăng nhập", "Sign in", "登录");

        public static string UserSignInIntro => Core.Resources.Strings.GetDefaultString<string>("Nhập số điện thoại để trải nghiệm ngay bây giờ !", "Enter your phone number to experience now!", "输入您的电话号码立即体验！");

        /// <summary>
        /// Separate keyless intro text, which asks the user to re-register their phone number for
        /// secure authentication.
        /// </summary>
        public static string UserSignInIntroiOS
         => Core.Resources.Strings.GetDefaultString<string>("Để xác thực đảm bảo an toàn, vui lòng đăng ký lại chính xác số điện thoại của bạn", "For secure authentication, please re-register your phone number correctly", "为了安全认证，请正确重新注册您的电话号码");

        /// <summary>
        /// UserVerifyTitle and AccountsUserVerifyCode label the verification step, one as a title
        /// and one as the OTP field label.
        /// </summary>
        public static string UserVerifyTitle => GetString("UserVerifyTitle", "Nhập mã đăng ký", "Enter verification code", "输入登记有效号码");
        public static string AccountsUserVerifyCode => GetString("AccountsUserVerifyCode", "Mã OTP", "Enter OTP code", "输入验证号码");

        /// <summary>
        /// AccountsUserPassword and AccountsUserPasswordStatus are keyless password prompts, the
        /// second tied to the phone number being signed in.
        /// </summary>
        public static string AccountsUserPassword => Core.Resources.Strings.GetDefaultString<string>("Nhập mật khẩu", "Enter password", "输入密码");

        public static string AccountsUserPasswordStatus => Core.Resources.Strings.GetDefaultString<string>("Nhập mật khẩu đăng nhập cho số điện thoại", "Enter the login password for the phone number", "输入手机号码的登录密码");

        /// <summary>
        /// Label for the confirm button, resolved by key.
        /// </summary>
        public static string AccountsUserActiveOk => GetString("AccountsUserActiveOk", "Xác nhận", "Confirm", "确认");
    }
}
