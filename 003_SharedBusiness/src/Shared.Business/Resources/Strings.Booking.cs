/*
 * Supplies the booking, history, feedback, help, about and button texts of the shared string
 * table, each as a static property that passes three literal variants to a helper from the base or
 * core string classes. Most properties call GetString with their own name from nameof followed by
 * the Vietnamese, English and Chinese text in that fixed order. A few call
 * Shared.Core.Resources.Strings.GetDefaultString with the three variants and no name. One calls
 * GetStrings with one array per language. Every property is expression-bodied, so its helper call
 * runs again on each read.
 */
using Shared.Core.Resources;
using System.Collections.Generic;

namespace Shared.Business.Resources
{
    public sealed partial class Strings : StringExtended
    {
        /// <summary>
        /// Unlike the single-string properties, this passes one array per language to GetStrings
        /// and exposes a List&lt;string&gt;. Each array holds one sentence here, so a language can
        /// gain more lines by adding elements to its array without changing the property's shape.
        /// The name from nameof is the first argument, as with GetString.
        /// </summary>
        public static List<string> BookDoneInfoSuccessful => GetStrings(nameof(BookDoneInfoSuccessful),
            new[] { "Cám ơn bạn đã dùng dịch vụ [AppName], chúc bạn có một chuyến đi an toàn." },
            new[] { "Thank you for using [AppName]'s booking service. Have a good trip" },
            new[] { "感谢您使用[AppName]的预订服务。祝您旅途愉快" }
        );

        /// <summary>
        /// The {0} in all three variants is a composite-format item, so the text must go through
        /// string.Format with at least one argument. For example,
        /// string.Format(BookOperatorCancelWrong, "X") gives "Taxi X's operator is dispatching a
        /// taxi for you..." in English. Each variant keeps exactly one {0}, so the same argument
        /// list works whatever language GetString picks.
        /// </summary>
        public static string BookOperatorCancelWrong => GetString(nameof(BookOperatorCancelWrong),
            "Taxi {0} đang điều xe đến đón bạn, xin vui lòng chờ trong giây lát",
            "Taxi {0}'s operator is dispatching a taxi for you. Please wait a few minutes",
            "出租车{0}的接线员正在为您安排出租车。请稍等几分钟"
        );

        /// <summary>
        /// This and BookDriverReLoginFail open with the same apology. This variant ends by saying
        /// another taxi is being dispatched, while the next ends with a question about booking
        /// again, so the two are not interchangeable.
        /// </summary>
        public static string BookDriverCancel => GetString(nameof(BookDriverCancel),
            "Xin lỗi, xe đang đến gặp sự cố, không thể tới đón bạn được. Hãng đang điều xe khác đến đón bạn",
            "Your taxi is having some issues. Sorry for this inconvenience. company is dispatching another taxi for you",
            "您的出租车出了点问题。很抱歉给您带来不便。公司正在为您派遣另一辆出租车"
        );

        public static string BookDriverReLoginFail => GetString(nameof(BookDriverReLoginFail),
            "Xin lỗi, xe đang đến gặp sự cố, không thể tới đón bạn được. Bạn có muốn đặt lại một xe khác không?",
            "Your taxi is having some issues. Sorry for this inconvenience. Do you want to book another one?",
            "您的出租车出了点问题。很抱歉给您带来不便。您想再预订一辆吗？"
        );

        public static string ReLoginFailOperatorCancelNotCarInfo => GetString(nameof(ReLoginFailOperatorCancelNotCarInfo),
            "Xin lỗi quý khách, hiện tại hãng không còn xe nào phục vụ quý khách. Vui lòng đặt lại sau",
            "Sorry, we have no available vehicle at the moment. Please try again later!",
            "抱歉，我们暂时没有可用车辆，请稍后再试!"
        );

        /// <summary>
        /// The [AppName] token is plain text inside the literals, and this property does not
        /// replace it. The text reaches GetString exactly as written, and the same holds for every
        /// other string here that contains the token.
        /// </summary>
        public static string NoCarWithFavoriteCompany => GetString(nameof(NoCarWithFavoriteCompany),
            "Xin lỗi quý khách! Hiện tại hãng xe quý khách chọn tạm thời hết xe phục vụ. Quý khách có thể đặt xe hãng khác trong [AppName]",
            "Sorry customers, favorite company is no cars to serve you. You can order another carrier in [AppName]",
            "对不起，客户，您喜欢的公司没有汽车为您服务。您可以在[AppName]中订购其他运营商"
        );

        /// <summary>
        /// The TaxiBack, TaxiEstimates and CarContract labels are short captions. Each uses the
        /// same pattern: the name from nameof, then Vietnamese, English and Chinese.
        /// </summary>
        public static string TaxiBackTaxi => GetString(nameof(TaxiBackTaxi), "Xe", "Taxi", "出租车");
        public static string TaxiBackTimeWaiting => GetString(nameof(TaxiBackTimeWaiting), "Thời gian", "Time", "时间");
        public static string TaxiBackAToB => GetString(nameof(TaxiBackAToB), "Ước lượng", "Estimate", "估计");
        public static string TaxiEstimatesAToB => GetString(nameof(TaxiEstimatesAToB), "tính tiền thực tế sẽ dựa trên đồng hồ", "The fact charge based on itinerary", "实际收费以行程为准");
        public static string CarContractAToB => GetString(nameof(CarContractAToB), "Giá trị hợp đồng", "Contract value", "合约价值");
        /// <summary>
        /// C# applies no HTML entity decoding to string literals, so the escaped arrow text is
        /// passed through character for character. How it finally looks depends on whoever renders
        /// it. The Chinese variant also carries a trailing space that the other two lack.
        /// </summary>
        public static string TaxiBackAToBSub => GetString(nameof(TaxiBackAToBSub), "A -&amp;gt; B", "A -&amp;gt; B", "A -&amp;gt; B ");
        public static string TaxiBackMoney => GetString(nameof(TaxiBackMoney), "Tiền đồng hồ", "Total fee", "总费用");
        /// <summary>
        /// The {0} sits inside a literal percent sign in every variant. For example,
        /// string.Format(TaxiBackSale, 10) yields "Discount (-10%)" in English and "折扣(-10%)" in
        /// Chinese. The % is ordinary text because only braces are special to string.Format.
        /// </summary>
        public static string TaxiBackSale => GetString(nameof(TaxiBackSale), "Phải trả (-{0}%)", "Discount (-{0}%)", "折扣(-{0}%)");
        /// <summary>
        /// This line declares two properties, MyDiscount and then TaxiBackMoneyVn. Editing or
        /// moving either one means watching the other on the same line.
        /// </summary>
        public static string MyDiscount => GetString(nameof(MyDiscount), "Ưu đãi của tôi", "My discount", "我的折扣");        public static string TaxiBackMoneyVn => GetString(nameof(TaxiBackMoneyVn), "VNĐ", "VND", "VND");
        public static string CarNumberSh => GetString(nameof(CarNumberSh), "Số xe", "Taxi identity", "车辆编号");
        public static string CarNumberBsx => GetString(nameof(CarNumberBsx), "Biển số", "Plate", "车牌");
        public static string DistanceTitle => GetString(nameof(DistanceTitle), "Khoảng cách", "Distance", "距离");
        /// <summary>
        /// SeatsNumber holds only the unit word with no number or format item, so any count has to
        /// be joined to it by the caller. The CarType4Seat-style entries below write the seat count
        /// straight into their text instead.
        /// </summary>
        public static string SeatsNumber => GetString(nameof(SeatsNumber), "chỗ", "seats", "座位");
        public static string Distance => GetString(nameof(Distance), "Khoảng cách: ", "Distance: ", "距离: ");
        public static string Duration => GetString(nameof(Duration), "Thời gian: ", "ETA: ", "到达时间: ");
        public static string TrackingLog => GetString(nameof(TrackingLog), "Lộ trình chuyến đi", "Tracking log", "行程路线");
        public static string CarType => GetString(nameof(CarType), "Loại xe", "Vehicle type", "车辆类型");
        public static string TaxiTitle => GetString(nameof(TaxiTitle), "Taxi", "Taxi", "Taxi ");
        public static string CarTypeAll => GetString(nameof(CarTypeAll), "Tất cả", "All", "全部");
        /// <summary>
        /// The seat count is fixed inside each literal, with a separate property per combination of
        /// seats and variant (airport, small, large). A new vehicle class therefore needs a new
        /// property rather than a parameter.
        /// </summary>
        public static string CarType4Seat => GetString(nameof(CarType4Seat), "4 chỗ", "4 seats", "4席");
        public static string CarType7Seat => GetString(nameof(CarType7Seat), "7 chỗ", "7 seats", "7席");
        public static string CarType4SeatAirport => GetString(nameof(CarType4SeatAirport), "4 chỗ sân bay", "4 seats airport", "4座 车 去 机场");
        public static string CarType7SeatAirport => GetString(nameof(CarType7SeatAirport), "7 chỗ sân bay", "7 seats airport", "7座 车 去 机场");
        public static string CarType4SeatLow => GetString(nameof(CarType4SeatLow), "4 chỗ nhỏ", "4 seats small", "4 座小 的车");
        public static string CarType4SeatLarge => GetString(nameof(CarType4SeatLarge), "4 chỗ rộng", "4 seats large", "4 座大的车");
        public static string CarType7SeatSmall => GetString(nameof(CarType7SeatSmall), "7 chỗ nhỏ", "7 seats small", "7 座小 的车");
        public static string CarTypeAuto => GetString(nameof(CarTypeAuto), "Bất kỳ", "Taxis any", "任何出租车");
        public static string CarTypeAirport => GetString(nameof(CarTypeAirport), "Sân bay", "Airport", "机场");
        public static string CarTypeCenter => GetString(nameof(CarTypeCenter), "Nội thành", "Inner city", "内城");
        public static string HistoryTitle => GetString(nameof(HistoryTitle), "Lịch sử", "History", "历史");
        /// <summary>
        /// Inside this class the simple name Strings binds to this partial class, so calls to the
        /// core helper are fully qualified. GetDefaultString&lt;string&gt; gets no nameof key, so
        /// these entries pass only the three literal variants.
        /// </summary>
        public static string HistoryTabTitle => Shared.Core.Resources.Strings.GetDefaultString<string>("Lịch sử chung", "History", "历史");
        public static string HistoryTabLimousineTitle => Shared.Core.Resources.Strings.GetDefaultString<string>("Limousine", "Limousine", "历史");
        public static string TransactionHistory => GetString(nameof(TransactionHistory), "Lịch sử giao dịch", "Transaction history", "交易记录");
        public static string HistoryTabBook => GetString(nameof(HistoryTabBook), "Đặt taxi", "Taxi Booking", "预订出租车");
        public static string HistoryBookPromotion => GetString(nameof(HistoryBookPromotion), "Khuyến mại", "Promotion", "促销");
        public static string HistoryBookAirport => GetString(nameof(HistoryBookAirport), "Sân bay", "Airport", "机场");
        public static string HistoryAddressDate => GetString(nameof(HistoryAddressDate), "Ngày", "Day", "日期");
        public static string HistoryAddressFrom => GetString(nameof(HistoryAddressFrom), "Từ:", "From:", "从:");
        public static string HistoryAddressTo => GetString(nameof(HistoryAddressTo), "Đến:", "To:", "到:");
        public static string HistoryAddressNotDefine => GetString(nameof(HistoryAddressNotDefine), "Không xác định", "Not define", "未定义");
        public static string HistoryAddressToSmall => GetString(nameof(HistoryAddressToSmall), "đến", "to", "到");
        public static string HistoryBookTaxiShx => GetString(nameof(HistoryBookTaxiShx), "Số hiệu xe:", "Taxi identity:", "车辆编号:");
        public static string HistoryRetryBookAb => GetString(nameof(HistoryRetryBookAb), "ĐẶT XE A->B", "Book A -> B", "预订车A->B ");
        public static string HistoryRetryBookBa => GetString(nameof(HistoryRetryBookBa), "ĐẶT XE B->A", "Book B -> A", "预订车B->A ");
        /// <summary>
        /// The relative-time labels contain no {0}. For "Days ago" and "Hours ago", any number must
        /// be concatenated by the caller rather than formatted in.
        /// </summary>
        public static string HistoryYesterday => GetString(nameof(HistoryYesterday), "Hôm qua", "Yesterday", "昨天");
        public static string HistoryDaysAgo => GetString(nameof(HistoryDaysAgo), "Ngày trước", "Days ago", "几天前");
        public static string HistoryHoursAgo => GetString(nameof(HistoryHoursAgo), "Giờ trước", "Hours ago", "小时前");
        public static string HistoryRecent => GetString(nameof(HistoryRecent), "Mới đây", "Recent", "最近");


        /// <summary>
        /// The S-prefixed properties group the feedback and support screen texts. They follow the
        /// same nameof-then-three-variants pattern as the booking strings above.
        /// </summary>
        public static string SFeedback => GetString(nameof(SFeedback), "Góp ý", "Feedback", "回馈");
        /// <summary>
        /// Like the other GetDefaultString entries, this one goes through the fully qualified core
        /// helper with no name argument.
        /// </summary>
        public static string ReportIssues => Shared.Core.Resources.Strings.GetDefaultString<string>("Báo cáo sự cố", "Report issues", "报告问题");
        public static string SFeedbackButton => GetString(nameof(SFeedbackButton), "Góp ý thêm cho chúng tôi!", "Give us more comments!", "给我们更多的意见!");
        public static string SFeedbackMainTitle => GetString(nameof(SFeedbackMainTitle), "Chúng tôi mong muốn nhận góp ý của bạn để hoàn thiện dịch vụ tốt hơn", "We look forward to receiving your comments to improve the service better", "我们期待收到您的建议，以更好地改善服务");
        /// <summary>
        /// The "(*)" suffix is part of the literal in all three languages. Any required-field
        /// marking shown with this label therefore comes from the text itself.
        /// </summary>
        public static string SFeedbackTitle => GetString(nameof(SFeedbackTitle), "Tiêu đề(*)", "Title(*)", "标题(*)");
        public static string MainAccount => GetString(nameof(MainAccount), "Tài khoản chính", "Main Account", "主账户)");
        public static string MainAccount2 => GetString(nameof(MainAccount2), "TK chính:", "Main Account", "主账户)");
        public static string PromotionAccount => GetString(nameof(PromotionAccount), "Tài khoản khuyến mại:", "Promotion Account:", "促销账户:");
        public static string PromotionAccount2 => GetString(nameof(PromotionAccount2), "TK Khuyến mại:", "Promotion Account:", "促销账户:");
        public static string PromotionBalanceRemainTime => GetString(nameof(PromotionBalanceRemainTime), "Hạn sử dụng còn lại:", "Remaining promotion time:", "剩余促销时间:");
        public static string SFeedbackContent => GetString(nameof(SFeedbackContent), "Nội dung góp ý(*)", "Content of comments (*)", "评论内容(*)");
        public static string SFeedbackHotline => GetString(nameof(SFeedbackHotline), "Hotline", "Hotline", "热线");
        public static string SFeedbackSend => GetString(nameof(SFeedbackSend), "Gửi góp ý", "Send Feedback", "发送反馈");
        /// <summary>
        /// In the Chinese variant the words differ from the Vietnamese and English variants. It
        /// passes through as written, like every other literal.
        /// </summary>
        public static string SFeedbackNoHotline => GetString(nameof(SFeedbackNoHotline), "Chưa có số Hotline", "No Hotline", "热线");
        public static string SFeedbackAddImage => GetString(nameof(SFeedbackAddImage), "Thêm ảnh (Hiện tại hỗ trợ 1 ảnh)", "Add a photo (Currently 1 photo is supported)", "添加照片(目前支持1张图片)");
        public static string SFeedbackSelectMode => GetString(nameof(SFeedbackSelectMode), "Lựa chọn", "Select", "选择");
        public static string SFeedbackCameraImage => GetString(nameof(SFeedbackCameraImage), "Chụp ảnh", "Take a photo", "拍个照");
        public static string SFeedbackAlbumImage => GetString(nameof(SFeedbackAlbumImage), "Chọn từ album", "Choose from albums", "从相册中选择");
        public static string SSupport => GetString(nameof(SSupport), "Trợ giúp", "Help", "帮助");
        public static string SSupportUse => GetString(nameof(SSupportUse), "Hướng dẫn sử dụng", "Guide", "用户手册");
        /// <summary>
        /// The three variants are split across lines only for layout. Each line is a separate
        /// argument, not a concatenated string, and the commas keep the Vietnamese, English,
        /// Chinese order.
        /// </summary>
        public static string SSupportUseNotNetwork => GetString(nameof(SSupportUseNotNetwork), "Hiện tại chưa có trợ giúp. Bấm vào đây để tải lại",
            "Currently no help. Click here to reload",
            "目前没有帮助。点击这里重新加载");
        public static string SFeedbackSendFail => GetString(nameof(SFeedbackSendFail), "Lỗi khi gửi thông tin góp ý lên server",
            "Error sending comments to the server",
            "向服务器发送评论时出错");
        public static string SRemoveAccSendFail => GetString(nameof(SRemoveAccSendFail), "Lỗi xóa thông tin khách hàng",
            "Error deleting customer information",
            "删除客户信息时出错");
        public static string SFeedbackSendSuccess => GetString(nameof(SFeedbackSendSuccess), "Cảm ơn bạn đã gửi góp ý cho chúng tôi",
            "Thank you for your feedback.",
            "感谢您的反馈意见");
        /// <summary>
        /// SFeedbackValidateTitle and SFeedbackValidateContent pair with SFeedbackTitle and
        /// SFeedbackContent, the two labels above that carry "(*)". There is one validation message
        /// per marked field.
        /// </summary>
        public static string SFeedbackValidateTitle => GetString(nameof(SFeedbackValidateTitle),
            "Vui lòng nhập tiêu đề góp ý", "Please enter a comment title", "请输入评论标题");
        public static string SFeedbackValidateContent => GetString(nameof(SFeedbackValidateContent),
            "Vui lòng nhập nội dung góp ý", "Please enter comments", "请输入评论");


        /// <summary>
        /// The Feedback group repeats several captions from the SFeedback group under different
        /// names. Changing one does not change the other.
        /// </summary>
        public static string FeedbackTitle => GetString(nameof(FeedbackTitle), "[AppName] mong muốn nhận được góp ý của bạn để ngày càng tốt hơn", "[AppName] is looking forward to your feedback", "期待收到您的建议，让我们变得越来越好");
        public static string FeedbackContentTitleHint => GetString(nameof(FeedbackContentTitleHint), "Tiêu đề", "Title", "标题");
        public static string FeedbackContentHint => GetString(nameof(FeedbackContentHint), "Nội dung góp ý(*)", "Content(*)", "内容");
        /// <summary>
        /// The English and Vietnamese variants end with a literal "=" that is part of the returned
        /// text. ContactValnefenHotlineTxt below ends the same way.
        /// </summary>
        public static string FeedbackHotlineAlert => GetString(nameof(FeedbackHotlineAlert), "Chăm sóc khách hàng=", "Customer service=", "客户服务部分");
        public static string FeedbackHotlineAlertB => GetString(nameof(FeedbackHotlineAlertB), "Fanpage", "Fanpage", "热线");
        public static string FeedbackHotlineAlertC => GetString(nameof(FeedbackHotlineAlertC), "Website", "Website", "Website ");
        public static string FeedbackHotLineAlertD => GetString(nameof(FeedbackHotLineAlertD), "Hotline", "Hotline", "热线");
        public static string FeedbackSent => GetString(nameof(FeedbackSent), "Gửi góp ý", "Sent", "已发送评论");
        public static string FeedbackTypeSelectName => GetString(nameof(FeedbackTypeSelectName), "Danh mục đánh giá", "Feedback list", "评论列表");


        public static string HelpBookTaxi => GetString(nameof(HelpBookTaxi), "Hướng dẫn đặt xe", "Taxi booking instruction", "出租车订车说明");
        public static string HelpCancelBook => GetString(nameof(HelpCancelBook), "Hướng dẫn hủy chuyến đặt lịch", "Cancel your schedule booking", "取消订车说明");
        /// <summary>
        /// The help texts come as Header and body pairs, such as HelpBookTaxiOneHeader with
        /// HelpBookTaxiOne. The headers are short titles, and the bodies hold the multi-line
        /// instructions.
        /// </summary>
        public static string HelpBookTaxiOneHeader => GetString(nameof(HelpBookTaxiOneHeader),
            "CHỌN LOẠI XE",
            "CAR TYPE SELECTION",
            "选择汽车类型"
        );
        /// <summary>
        /// In these bodies \n is a newline and \" is an escaped double quote, both decoded by the
        /// compiler. The leading "\n\n" makes each body start two lines below wherever it is
        /// placed.
        /// </summary>
        public static string HelpBookTaxiOne => GetString(nameof(HelpBookTaxiOne),
            "\n\n- Bạn có thể chọn loại xe bằng cách chạm vào biểu tượng của loại xe tương ứng.Loại xe được chọn sẽ được hiển thị nổi bật hơn.\n\n- Chuyển đổi loại xe \"Nội thành\" và xe \"Sân bay\" bằng bấm trực tiếp hoặc vuốt sang trái hoặc sang phải.",
            "\n\n- You can change to another car type by touch on its icon.Selected car type will be highlighted.\n\n- In order to switch between \"City\" and \"Air port\" cartype, simply touch on it or swipe left or right.",
            "\n\n-您可以通过触摸其图标更改为另一种汽车类型。选定的汽车类型将突出显示\n\n-要在\"城市\"和\"机场\"车型之间切换，只需触摸它或向左或向右滑动即可."
        );
        public static string HelpBookTaxiTwoHeader => GetString(nameof(HelpBookTaxiTwoHeader),
            "Chọn điểm đón, điểm đến",
            "Choose pick-up, drop-off point",
            "选择接送点"
        );
        /// <summary>
        /// Unlike the neighbouring bodies, this one starts with "- " and no leading "\n\n". Its
        /// second method follows the first inside the same line rather than after a newline.
        /// </summary>
        public static string HelpBookTaxiTwo => GetString(nameof(HelpBookTaxiTwo),
            "- Cách 1 : Di chuyển bản đồ tới vị trí mà bạn mong muốn.Sau đó, bấm vào \"Chọn điểm đón\" để xác nhận .Bạn cũng có thể đổi vị trí điểm bằng cách bấm lại vào điểm này.-Cách 2 : Chọn điểm đã đi trước đây hoặc tìm kiếm địa chỉ thông qua việc bấm vào khung địa chỉ.",
            "- Move the center point to your desired pick-up point.Then, touch on it to confirm.You can also change it by touch on its marker on the map.- Or you can use the search function by touch on the address frame.",
            "- 将中心点移动到您想要的上车点。然后，点击它进行确认。您也可以通过点击地图上的标记来更改它。- 或者您可以通过点击地址框使用搜索功能."
        );
        public static string HelpBookTaxiThreeHeader => GetString(nameof(HelpBookTaxiThreeHeader),
            "Xác nhận thông tin",
            "Booking Confirmation",
            "预订确认"
        );
        /// <summary>
        /// Besides \n, these literals use \t, so sub-items begin with a tab before "+". The
        /// Vietnamese variant starts with a space before its first "\n\n".
        /// </summary>
        public static string HelpBookTaxiThree => GetString(nameof(HelpBookTaxiThree),
        " \n\n- Thông tin đặt xe của bạn sẽ được hiển thị trên màn hình.Tại đây, bạn có thể: \n\n\t+ Thay đổi thời gian đón xe.\n\n\t+ Nhập mã khuyến mại, nếu có.\n\n\t+ Thêm thông tin cho tài xế.\n\n- Bấm \"Đặt xe\" để gửi thông tin đặt xe lên hệ thống[AppName].Quá trình đặt xe đã hoàn thành, bạn vui lòng chờ xe đến đón.",
        "\n\n- Your booking confirmation will be presented on the screen.You can also=\n\n\t+ Change your booking time.\n\n\t+ Add promo code, if available.\n\n\t+ Send a addition note to your driver.\n\n- Finally, press \"Book\" to send your books to[AppName]’s system.",
        "\n\n- 您的预订确认信息将显示在屏幕上。您也可以=\n\n\t+ 更改您的预订时间 \n\n\t + 添加促销代码，如果有的话 向您的司机发送补充说明.\n\n\t+按\"订车\" 是寄送讯息到[AppName]系统的目的，这样你已经完成“订车“操作，现在只要等车来接你."
        );
        public static string HelpBookTaxiFourHeader => GetString(nameof(HelpBookTaxiFourHeader),
            "Thông tin lái xe",
            "Driver’s information",
            "司机信息"
        );
        public static string HelpBookTaxiFour => GetString(nameof(HelpBookTaxiFour),
            "\n\n-[AppName] sẽ tiến hành tìm kiếm lái xe gần nhất thỏa mãn yêu cầu của bạn.\n\n- Thông tin lái xe đến đón sẽ được hiển thị trên màn hình.Bạn có thể gọi trực tiếp cho lái xe.\n\n- Vị trí của xe sẽ liên tục được cập nhật trên màn hình.Bạn có thể chủ động trong việc đón taxi hơn.",
            "\n\n- [AppName] will dispatch a driver that satisfy your request.\n\n- Your driver’s information will be visible on screen.You can call him / her directly.\n\n- Your driver’s location will be updated continuously.You can catch your taxi proactively.",
            "\n\n-[AppName]系统有功能帮你找最靠近你的计程车，满意你的需求\n\n- 您的司机信息将显示在屏幕上。您可以直接给他/她打电话\n\n-您的司机位置会持续更新，您可以主动搭车"
        );
        public static string HelpBookTaxiFiveHeader => GetString(nameof(HelpBookTaxiFiveHeader),
            "Hoàn thành chuyến đi",
            "Finish booking",
            "完成行程"
        );
        /// <summary>
        /// The HelpCancelBook pairs follow the same Header and body layout as the HelpBookTaxi
        /// pairs. Their bodies also begin with "\n\n".
        /// </summary>
        public static string HelpCancelBookOneHeader => GetString(nameof(HelpCancelBookOneHeader),
            "Nhắc nhở",
            "Reminder",
            "提醒"
        );
        public static string HelpCancelBookOne => GetString(nameof(HelpCancelBookOne),
            "\n\n- Sau khi đặt lịch thành công, ứng dụng sẽ luôn hiển thị \"Có lịch đặt\" trên menu cho đến khi hết hạn hoặc bị hủy\n\n- Để hủy chuyến đi, bạn cần chuyển sang chức năng \"Lịch sử\".",
            "\n\n- In case you have a schedule booking, app will display \"Schedule booking\" on the menu until it’s expired or cancelled.\n\n- To cancel your booking, go to \"History\" function.",
            "\n\n-如果您有日程预订，应用程序将在菜单上显示\"日程预订\"，直到它过期或取消.\n\n-要取消您的预订，请转到\"历史\"功能."
        );
        public static string HelpCancelBookTwoHeader => GetString(nameof(HelpCancelBookTwoHeader),
            "Chuyến đặt lịch",
            "Your schedule booking",
            "您的日程预订"
        );
        public static string HelpCancelBookTwo => GetString(nameof(HelpCancelBookTwo),
            "\n\n- Chuyến đặt lịch khả dụng sẽ được đặt trên đầu danh sách cùng với trạng thái \"Đặt lịch\" màu xanh.\n\n- Chọn chuyến để xem chi tiết.",
            "\n\n- A valid schedule booking will be placed on top on the list, with a blue \"Schedule\" status.\n\n -Select it to view details.",
            "\n\n-有效的日程预订将放置在列表的顶部，并带有蓝色的\"日程\"状态.\n\n-选择它以查看详细信息."
        );
        public static string HelpCancelBookThreeHeader => GetString(nameof(HelpCancelBookThreeHeader),
            "Hủy chuyến đi",
            "Cancel schedule booking",
            "取消日程预订"
        );
        public static string HelpCancelBookThree => GetString(nameof(HelpCancelBookThree),
            "\n\n- Thông tin chi tiết của chuyến đặt lịch sẽ được hiển thị.\n\n- Bạn có thể hủy chuyến bằng cách bấm nút \"Hủy lịch\".",
            "\n\n- Your booking information will be displayed.\n\n- You can cancel your booking by touch on \"Cancel\" button.",
            "\n\n-将显示您的预订信息.\n\n-您可以通过点击\"取消\"按钮取消您的预订."
        );
        public static string HelpManagerTitle => GetString(nameof(HelpManagerTitle), "Trợ giúp", "Help", "帮助");
        /// <summary>
        /// The third argument sits on the same line as the English one, but it is still the Chinese
        /// variant, so the order holds.
        /// </summary>
        public static string HelpManagerWarrning => GetString(nameof(HelpManagerWarrning),
            "Hiện tại không có thông tin hướng dẫn trợ giúp, vui lòng thử lại sau!",
            "No supporting information at the moment, please try again!", "暂时没有支持信息，请重试"
        );
        public static string AboutManagerTitle => GetString(nameof(AboutManagerTitle), "Giới thiệu", "About us", "关于我们");
        public static string AboutManagerSologan => GetString(nameof(AboutManagerSologan), "Luôn vươn tới sự hoàn thiện", "Always reach to the perfection.", "永远追求完美");
        public static string ContactValnefenHotlineTxt => GetString(nameof(ContactValnefenHotlineTxt), "Hotline=", "Hotline=", "热线  ");
        /// <summary>
        /// Each variant has one {0} after a colon and space. The version text is supplied through
        /// string.Format at the call site, and only that argument changes between languages.
        /// </summary>
        public static string HelpAboutVersionApp => GetString(nameof(HelpAboutVersionApp), "Phiên bản: {0}", "Version: {0}", "版本: {0}");
        /// <summary>
        /// This long description is split over several lines, but it is still three arguments:
        /// Vietnamese, English and Chinese. The [AppName] tokens inside are left as literal text.
        /// </summary>
        public static string AboutDetailDefault => GetString(nameof(AboutDetailDefault),
            "[AppName] là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hà Nội. Với số lượng trên 1.000 xe, đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm. [AppName] luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách.",
                "[AppName] is one of the leading company in field transport in Hanoi. 1000 available vehicles, senior driver, experienced ones. [AppName] always hope to be your reliable partner and ready for serving you.", "[AppName] 是河内现场运输的领先公司之一。1000 辆可用车辆，高级司机，经验丰富的人");
        public static string AboutShareApp => GetString(nameof(AboutShareApp), "Chia sẻ", "Share", "分享");
        public static string AboutRateApp => GetString(nameof(AboutRateApp), "Đánh giá", "Rate app", "给App打分");

        public static string VersionRequired => GetString(nameof(VersionRequired),
            "Bạn cần cập nhật phiên bản mới để tiếp tục sử dụng",
            "A new version must be updated to continue",
            "必须更新新版本才能继续使用");


        /// <summary>
        /// Although named as a key, this entry goes through GetString with per-language text like
        /// its neighbours. The English and Vietnamese variants are identical, while the Chinese one
        /// differs.
        /// </summary>
        public static string PrefsThemeKey => GetString(nameof(PrefsThemeKey), "Theme", "Theme", "主题");
        public static string AlertDialogTitle => GetString(nameof(AlertDialogTitle), "Thông báo", "Message", "消息");
        public static string AlertDialogTitleDetail => GetString(nameof(AlertDialogTitleDetail), "Chi tiết", "Detail", "细节");
        public static string BtnUpdate => GetString(nameof(BtnUpdate), "Cập nhật", "Update", "更新");
        public static string BtnDelete => GetString(nameof(BtnDelete), "Xóa", "Delete", "删除");
        public static string BtnDismiss => GetString(nameof(BtnDismiss), "Bỏ qua", "Dismiss", "放弃");
        public static string BtnExit => GetString(nameof(BtnExit), "Thoát", "Exit", "退出");
        public static string BtnNext => GetString(nameof(BtnNext), "Tiếp tục", "Continue", "继续");
        /// <summary>
        /// BtnLogin, YouDontHaveAccount, BtnAllow and BtnDeny use the core GetDefaultString helper
        /// with no name argument. The other Btn entries use GetString with nameof.
        /// </summary>
        public static string BtnLogin => Shared.Core.Resources.Strings.GetDefaultString<string>("Đăng nhập", "Sign in", "登录");
        public static string BtnRegister => GetString(nameof(BtnRegister), "Đăng ký", "Sign up", "注册");
        public static string YouDontHaveAccount => Shared.Core.Resources.Strings.GetDefaultString<string>("Bạn chưa có tài khoản?", "Do you have an account?", "你有没有账号?");
        public static string BtnLogout => GetString(nameof(BtnLogout), "Đăng xuất", "Logout", "登出");
        public static string BtnBack => GetString(nameof(BtnBack), "Quay lại", "Back", "返回");
        public static string BtnReconnect => GetString(nameof(BtnReconnect), "Kết nối lại", "Reconnect", "重新连接");
        public static string BtnSent => GetString(nameof(BtnSent), "Gửi", "Sent", "发送");
        public static string BtnConfirm => GetString(nameof(BtnConfirm), "Xác nhận", "Confirm", "确认");
        public static string BtnRestart => GetString(nameof(BtnRestart), "Khởi động lại", "Restart", "重启");
        public static string BtnAccept => GetString(nameof(BtnAccept), "Nhận", "Accept", "接受");
        public static string BtnAllow => Shared.Core.Resources.Strings.GetDefaultString<string>("Cho phép", "Allow", "允许");
        public static string BtnDeny => Shared.Core.Resources.Strings.GetDefaultString<string>("Không cho phép", "Deny", "否定");
        public static string BtnFinish => GetString(nameof(BtnFinish), "Kết thúc", "Finish", "完成");
        public static string BtnFastBook => GetString(nameof(BtnFastBook), "Đi ngay", "Now", "现在 马上去");
        public static string BtnBookTaxi => GetString(nameof(BtnBookTaxi), "Đặt taxi", "Booking car", "订车");
        public static string BtnReaded => GetString(nameof(BtnReaded), "Tôi đã đọc", "I readed", "我读过");
        /// <summary>
        /// The last entry keeps the same nameof-then-three-variants pattern, with Vietnamese,
        /// English and Chinese in that order.
        /// </summary>
        public static string SBtnAlert => GetString(nameof(SBtnAlert), "Thông báo", "Alert", "警报");
    }
}
