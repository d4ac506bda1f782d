/*
 * Supplies localized UI text for delivery orders, ride booking, wallet, payment, surcharge groups
 * and permission prompts as static read-only properties. Most properties call GetDefaultString
 * with named Vietnamese, Other and Chinese texts. Others call GetString and pass the property name
 * through nameof as the first argument, and one list property calls GetStrings the same way. Every
 * property has a getter body, so each read calls the helper again instead of caching a value; a
 * few return fixed literals with no helper call. Several texts contain composite-format
 * placeholders that callers fill with string.Format.
 */
using System.Collections.Generic;
using Xamarin.Essentials;

namespace Shared.Business.Resources
{
    public sealed partial class Strings : StringExtended
    {

        #region Text Global

        /// <summary>
        /// Named arguments bind by parameter name, so the order of Vietnamese, Other and Chinese
        /// can vary between calls, as it does further down, without changing which text goes to
        /// which language.
        /// </summary>
        public static string OrderProcessingEmpty => GetDefaultString<string>(Vietnamese: "Bạn không có đơn nào đang xử lý?", Other: "You don't have any processing orders?", Chinese: "您没有任何新订单?");

        public static string OrderNotCarInfoTitle => GetDefaultString<string>(Vietnamese: "Không có lái xe phục vụ", Other: "No cargo driver", Chinese: "没有货运司机");
        /// <summary>
        /// Holds a {0} placeholder in all three texts, so a caller formats it with one argument;
        /// string.Format throws FormatException if no argument is supplied for index 0.
        /// </summary>
        public static string OrderNotCarInfo => GetDefaultString<string>(Vietnamese: "Xin lỗi quý khách, hiện tại hãng không còn xe nào để nhận đơn hàng {0}. Vui lòng đặt lại sau", Other: "Sorry, currently has no vehicles to accept orders {0}. Please try again later!", Chinese: "抱歉, 目前没有车辆可以接受订单{0}. 请稍后再试!");

        public static string MyShoppingCardConfirmTitle => GetDefaultString<string>(Vietnamese: "Xác nhận gửi hàng", Other: "Shipping Confirmation", Chinese: "装运确认");

        /// <summary>
        /// Still an expression-bodied property although it is split across two lines; GetString
        /// receives nameof(PriceDetailTitle), the literal string PriceDetailTitle, so renaming the
        /// property also changes that first argument.
        /// </summary>
        public static string PriceDetailTitle
            => GetString(nameof(PriceDetailTitle), "Chi tiết thanh toán", "Payment detail", "付款明细");

        /// <summary>
        /// The three texts here are bound by position, unlike the named calls, so swapping two of
        /// them hands each text to a different parameter with no compile error.
        /// </summary>
        public static string OrderWaitDriverDetainBtn => GetString(nameof(OrderWaitDriverDetainBtn), "Chi tiết đơn", "Order Detail", "订单明细");
        /// <summary>
        /// The placeholder sits before the colon in the Vietnamese and English texts and after it
        /// in the Chinese one; formatting with " (2)" gives "Total Price (2): " in English but "总共
        /// :  (2)" in Chinese.
        /// </summary>
        public static string OrderTotalPrice => GetDefaultString<string>(Vietnamese: "Tổng cộng{0}: ", Other: "Total Price{0}: ", Chinese: "总共 : {0}");
        public static string OrderDetailTitle => GetString(nameof(OrderDetailTitle), "Chi tiết đơn hàng", "Information Order", "订单明细");
        /// <summary>
        /// The Vietnamese text ends in a colon while the English and Chinese ones do not, so a
        /// caller that appends a value gets different punctuation per language.
        /// </summary>
        public static string OrderCode => GetString(nameof(OrderCode), "Mã đơn hàng:", "Order Code", "订单号码");
        public static string EstimatedDeliveryTime => GetString(nameof(EstimatedDeliveryTime), "Thời gian dự kiến giao hàng:", "Estimated delivery time", "预估送货的时间");
        public static string DriverDelivering => GetString(nameof(DriverDelivering), "Tài xế đang trên đường đi giao hàng", "The driver is on his way to deliver", "司机在路上去送货了");
        public static string Driver => GetString(nameof(Driver), "Tài xế", "Driver", "车辆");
        public static string Vehicle => GetString(nameof(Vehicle), "Biển số xe", "Vehicle plate", "车牌");
        /// <summary>
        /// The Vietnamese text already ends with a colon and a space, so a value concatenated after
        /// it is separated; the other two texts have no trailing separator.
        /// </summary>
        public static string EstimateReceivedTime => GetString(nameof(EstimateReceivedTime), "Thời gian dự kiến lấy hàng: ", "Estimate received time", "预估取货的时间");
        public static string DriverReceiving => GetString(nameof(DriverReceiving), "Tài xế đang trên đường đến lấy hàng:", "The driver is on his way to pick up the goods", "司机在路上去取货了");

        public static string SenderDeliverySuccess => GetDefaultString<string>(Vietnamese: "Bạn đã thông báo gửi đơn hàng thành công!.", Other: "You have successfully sent message for your order.", Chinese: "您已成功发送订单消息");
        public static string SenderDeliveryFail => GetDefaultString<string>(Vietnamese: "Bạn đã thông báo gửi hàng không thành công!", Other: "You have not successfully sent message for your order!", Chinese: "您尚未成功发送订单消息");

        public static string OrderWeight => GetString(nameof(OrderWeight), "Trọng lượng", "Weight重量", "");
        public static string OrderDriverNote => GetString(nameof(OrderDriverNote), "Ghi chú cho lái xe: ", "Driver Note", "备注给司机");
        public static string OrderDeliveryFee => GetString(nameof(OrderDeliveryFee), "Phí giao hàng", "Delivery Fee", "送货费");
        /// <summary>
        /// Same English and Chinese text as OrderTotalPrice but with no placeholder, so it can be
        /// shown without string.Format.
        /// </summary>
        public static string OrderTotalAmount => GetString(nameof(OrderTotalAmount), "Tổng cộng", "Total Price", "总共");

        public static string BookCancelOrderDes => GetDefaultString<string>(Vietnamese: "Bạn có chắc chắn muốn hủy đơn hàng này không?", Other: "Do you want to cancel this order?", Chinese: "你想取消这个订单吗");

        public static string OrderDriverInfoBtn => GetString(nameof(OrderDriverInfoBtn), "Giao hàng", "Delivery", "送货");
        public static string BookButtonMeetCarOrder => GetString(nameof(BookButtonMeetCarOrder), "Đã giao hàng", "Delivery", "已经送货");
        public static string BookInviteUserCancelOrder => GetString(nameof(BookInviteUserCancelOrder), "Xe đã đến lấy hàng. Nếu bạn muốn hủy đơn hàng, vui lòng gọi điện cho lái xe để hủy đơn", "Car has arrived. If you want to cancel your trip, please call the driver to cancel", "货车已经取到货，如果你要取消订单请打电话给司机");
        public static string BookCarInfoDescriptionOrder => GetString(nameof(BookCarInfoDescriptionOrder), "Xe {0} đang trên đường đến lấy hàng", "Vehicle number {0} is on the way", "{0}号货车在路上去取货了");
        /// <summary>
        /// Same texts as BookCarInfoDescriptionOrder; as a separate property with its own nameof
        /// argument, it can be reworded without affecting the other one.
        /// </summary>
        public static string BookCarInfoDescriptionContractOrder => GetString(nameof(BookCarInfoDescriptionContractOrder), "Xe {0} đang trên đường đến lấy hàng", "Vehicle number {0} is on the way", "{0}号货车在路上去取货了");

        public static string BookInviteDescriptionOrder => GetString(nameof(BookInviteDescriptionOrder), "Lái xe thông báo đã lấy hàng. Vui lòng xác nhận hoặc đặt lại một đơn mới", "The driver informed that the goods had been picked up. Please confirm or re-order a new order", "司机已经取货成功 ，请确认或者订新的订单");

        /// <summary>
        /// Identical to BookCaughtUserDescriptionOrder in every language; each still passes its own
        /// name to GetString, so the two stay independent.
        /// </summary>
        public static string BookCaughtUserDescriptionContractOrder => GetString(nameof(BookCaughtUserDescriptionContractOrder), "Xe số {0} đã đến lấy hàng, bạn có thể mang hàng ra xe.", "Vehicle number {0} has come to pick up the goods, you can bring the goods to the car", "{0}号货车已经到了，请你 带货过来");
        public static string BookCaughtUserDescriptionOrder => GetString(nameof(BookCaughtUserDescriptionOrder), "Xe số {0} đã đến lấy hàng, bạn có thể mang hàng ra xe.", "Vehicle number {0} has come to pick up the goods, you can bring the goods to the car", "{0}号货车已经到了，请你 带货过来");

        public static string BookMeetCarConfirmOrder => GetString(nameof(BookMeetCarConfirmOrder), "Lái xe đang ở xa vị trí của bạn. Bạn đã gửi đúng xe {0} hay chưa?", "Vehicle is still far from you. Have you got {0} in the right one?", "司机还离你很远 ，你寄货给 {0} 号车了吗?");
        /// <summary>
        /// [AppName] is literal text, not a composite-format item, because string.Format gives
        /// square brackets no meaning and leaves them as written.
        /// </summary>
        public static string BookAlertCaughtUserNotDriverInfoOrder => GetString(nameof(BookAlertCaughtUserNotDriverInfoOrder), "Lái xe thông báo đã lấy hàng. Cảm ơn bạn đã sử dụng dịch vụ [AppName]", "The driver informs that he / she has picked you up. Thank you for using [AppName] service", "司机已经取货成功 ，谢谢你已经使用[AppName]系统");
        public static string BookDoneSuccessfulOrder => GetString(nameof(BookDoneSuccessfulOrder), "Cám ơn bạn đã dùng dịch vụ [AppName], chúc bạn có một chuyến đi an toàn.", "Thank you for using [AppName]'s booking service. Have a good trip", "谢谢你已经使用[AppName]系统，祝你有一个安全的行程");

        /// <summary>
        /// Returns a List&lt;string&gt; built by GetStrings from one-element arrays, so each
        /// language yields one line; adding array entries adds lines without changing the property
        /// type.
        /// </summary>
        public static List<string> BookDoneInfoSuccessfulOrder
        {
            get
            {
                // New arrays are allocated on every read of this getter, since the call sits
                // inside the get body.
                return GetStrings(nameof(BookDoneInfoSuccessfulOrder),
                    Vietnamese: new string[] { "Cám ơn bạn đã dùng dịch vụ [AppName], chúc bạn một ngày vui vẻ." },
                    Other: new string[] { "Thank you for using [AppName]'s booking service. Have a good trip" },
                    Chinese: new string[] { "谢谢你已经使用[AppName]系统，祝你一天愉快" });
            }
        }

        /// <summary>
        /// Takes one placeholder; in English it is followed directly by 's, so formatting with "X"
        /// gives "X's operator is dispatching a taxi for you. Please wait a few minutes".
        /// </summary>
        public static string BookOperatorCancelWrongOrder => GetString(nameof(BookOperatorCancelWrongOrder), "{0} đang điều xe đến lấy hàng, xin vui lòng chờ trong giây lát", "{0}'s operator is dispatching a taxi for you. Please wait a few minutes", "{0}正在调车，稍等一下");
        public static string BookDriverCancelOrder => GetString(nameof(BookDriverCancelOrder), "Xin lỗi, xe đang đến gặp sự cố, không thể tới lấy hàng được. Hãng đang điều xe khác đến lấy hàng", "Your taxi is having some issues. Sorry for this inconvenience. company is dispatching another taxi for you", "抱歉，货车在有问题不能来取货。总台正在调其他车来取货");
        public static string BookDriverReLoginFailOrder => GetString(nameof(BookDriverReLoginFailOrder), "Xin lỗi, xe đang đến gặp sự cố, không thể tới lấy hàng được. Bạn có muốn đặt lại một xe khác không?", "Your taxi is having some issues. Sorry for this inconvenience. Do you want to book another one?", "抱歉，货车在有问题不能马上来取货。你要不要订其他货车来？");
        public static string MissDriverOrder => GetDefaultString<string>(Vietnamese: "Đang thông báo lái xe nhận nhầm hàng cho trung tâm", Other: "Send miss order for driver", Chinese: "寄错订单给司机");

        public static string BookSelectedAddressToBtnOrder => GetDefaultString<string>(Vietnamese: "Giao đến đâu?", Other: "Where to deliver?", Chinese: "地址送货");
        public static string OrderCancelBtn => GetString(nameof(OrderCancelBtn), "Hủy đơn", "Cancel", "取消订单");

        /// <summary>
        /// Takes two placeholders in a fixed order, the amount first and the order second;
        /// formatting with ("50,000", "A1") gives "You have a successful payment of the amount
        /// 50,000 for the order A1".
        /// </summary>
        public static string SenderPaymentAlertSuccess => GetString(nameof(SenderPaymentAlertSuccess),
            "Bạn đã thanh toán thành công số tiền {0} cho đơn hàng {1}",
            "You have a successful payment of the amount {0} for the order {1}",
            "你已经付款成功{0}给订单{1}");

        public static string HistoryOrderSeeMore => GetDefaultString<string>(Vietnamese: "Xem chi tiết", Other: "See detail", Chinese: "请看明细");

        #endregion


        /// <summary>
        /// Sits outside any region, between Text Global and Delivery; regions only group code in
        /// the editor and have no effect on lookup.
        /// </summary>
        public static string SeeMore => GetDefaultString<string>(Vietnamese: "Xem thêm", Other: "See more", Chinese: "查看更多");

        #region Delivery

        /// <summary>
        /// A second Delivery region appears further down; regions are editor markers, so the
        /// repeated name has no effect on compilation.
        /// </summary>
        public static string OrderReturnedFee => GetDefaultString<string>(Vietnamese: "Phí Trả hàng", Other: "Returned Fee", Chinese: "退货费");

        #endregion

        #region Care

        /// <summary>
        /// Getter-only property with a block body; it behaves the same as the expression-bodied
        /// ones and calls GetDefaultString on each read.
        /// </summary>
        public static string WalletNotEnoughAlert
        {
            get
            {
                return GetDefaultString<string>(Vietnamese: "Tài khoản của bạn hiện tại không đủ để đặt xe, hãy nạp thêm tiền vào ví để tiếp tục chuyến đi nhé.",
                    Other: "Your account is currently not enough to book a car, please add more money to your wallet to continue the trip",
                    Chinese: "您的帐户目前不足以预订汽车，请在您的钱包中充值以继续旅行");
            }
        }

        public static string WalletNotEnoughTitle => GetDefaultString<string>(Vietnamese: "Cảnh báo ví tài khoản", Other: "Account wallet alert", Chinese: "账户钱包提醒");

        /// <summary>
        /// Shares its English and Chinese texts with OrderTotalAmount but passes a different name
        /// through nameof.
        /// </summary>
        public static string BookTotalAmountMoney => GetString(nameof(BookTotalAmountMoney), "Tổng số tiền", "Total Price", "总共");
        public static string BookWalletTitle => GetDefaultString<string>(Vietnamese: "Số dư", Other: "Balance", Chinese: "余额");

        public static string BookUtilitiesTitle => GetDefaultString<string>(Vietnamese: "Tiện ích", Other: "Utilities", Chinese: "实用程序");
        public static string BookOptionTitle => GetDefaultString<string>(Vietnamese: "Tùy chọn", Other: "Options", Chinese: "实用程序");
        public static string BookPaymentTitle => GetDefaultString<string>(Vietnamese: "Tiền mặt", Other: "Cash", Chinese: "现金");

        public static string SelectTripUtilities
        {
            get { return GetDefaultString<string>(Vietnamese: "Chọn tiện ích cho chuyến đi", Other: "Select utilities for trip", Chinese: "选择旅行的实用程序"); }
        }

        public static string WalletNotEnoughPopupTitle
            => GetDefaultString<string>(Vietnamese: "Rất tiếc số dư của bạn trong ví không đủ", Other: "Sorry your balance in the wallet is not enough", Chinese: "抱歉你钱包里的余额不够");

        public static string WalletNotEnoughPopupContent
            => GetDefaultString<string>(Vietnamese: "Vui lòng nạp thêm tiền để thực hiện chuyến đi", Other: "Please recharge to make the trip", Chinese: "请充值才能出行");

        public static string DriverInfoTotalAmountMoney => GetDefaultString<string>(Vietnamese: "Tổng tiền:", Other: "Total Price:", Chinese: "总共:");
        /// <summary>
        /// Same three texts as DriverInfoTotalAmountMoney; being separate properties, either one
        /// can be reworded without touching the other.
        /// </summary>
        public static string TotalPrice => GetDefaultString<string>(Vietnamese: "Tổng tiền:", Other: "Total Price:", Chinese: "总共:");
        public static string DriverInfoEstimateTime => GetDefaultString<string>(Vietnamese: "Thời gian đón:", Other: "Estimate time:", Chinese: "估计时间:");

        public static string DriverInElectronicContact => GetDefaultString<string>(Vietnamese: "Hợp đồng vận chuyển hành khách", Other: "Electronic contract", Chinese: "电子合同");
        public static string DriverInfoContact => GetDefaultString<string>(Vietnamese: "Hợp đồng", Other: "Contract", Chinese: "合同");
        public static string DriverInfoDate => GetDefaultString<string>(Vietnamese: "Ngày", Other: "Date", Chinese: "日期");
        /// <summary>
        /// Returns the same texts as DriverInfoDate through a separate property, so the two can
        /// diverge independently.
        /// </summary>
        public static string Day => GetDefaultString<string>(Vietnamese: "Ngày", Other: "Date", Chinese: "日期");

        public static string NoCarPopupContent => GetDefaultString<string>(Vietnamese: "Rất tiếc! Các tài xế của chúng tôi đang trên hành trình tuyến", Other: "Sorry! Our drivers are on the route", Chinese: "对不起! 我们的司机在路上");
        public static string NoCarBookACar
            => GetDefaultString<string>(Vietnamese: "Để đặt xe", Other: "To book a car", Chinese: "订车");

        public static string BookOtherUserAlert => GetDefaultString<string>(Vietnamese: "Điểm đón xa vị trí hiện tại", Other: "To book a car", Chinese: "订车");
        public static string AccountDoesNotAllowBookForOther
            => GetDefaultString<string>(Vietnamese: "Tài khoản của bạn không cho phép tính năng đặt hộ", Other: "Your account does not allow booking feature", Chinese: "您的帐户不允许预订功能");
        public static string BookOtherUserAlertDes => GetDefaultString<string>(Vietnamese: "Địa điểm đón khác vị trí hiện tại của bạn. Có phải bạn muốn đặt xe hộ người khác không?", Other: "Pick up point is far from current location", Chinese: "接送点距离当前位置较远");
        public static string BookOtherUserAlertBtnYes => GetDefaultString<string>(Vietnamese: "Tôi đặt hộ cho người khác", Other: "I booked for the guest", Chinese: "订车");

        public static string BookOtherUserPage => GetDefaultString<string>(Vietnamese: "Đặt xe hộ người khác", Other: "To book a car", Chinese: "我为客人预订");
        public static string BookOtherUserPageNameRequired => GetDefaultString<string>(Vietnamese: "Tên người đi xe (*)", Other: "To book a car (*)", Chinese: "姓名 (*)");
        public static string BookOtherUserPagePhoneRequired => GetDefaultString<string>(Vietnamese: "Số điện thoại (*)", Other: "Phone (*)", Chinese: "电话 (*)");

        public static string BookOtherUserPageNameEmpty
            => GetDefaultString<string>(Vietnamese: "Vui lòng nhập tên người đi xe!", Other: "Please enter name!", Chinese: "请输入姓名");

        /// <summary>
        /// Takes three placeholders; formatting with ("Guest", "0901", "Call first") gives "Book
        /// for other: Guest(0901). Call first", with no space between the name and the parenthesis.
        /// </summary>
        public static string BookOtherUserInitBookComment => GetDefaultString<string>(Vietnamese: "Đặt hộ: {0}({1}). {2}", Other: "Book for other: {0}({1}). {2}", Chinese: "预订其他: {0}({1}). {2}");

        public static string PayWithCardNotAvailable
            => GetDefaultString<string>(Vietnamese: "Phương thức thanh toán qua thẻ không khả dụng.", Other: "Card payment method is not available.", Chinese: "卡支付方式不可用。");

        /// <summary>
        /// The named arguments appear in Vietnamese, Chinese, Other order here; because they bind
        /// by name, each text still reaches its own parameter.
        /// </summary>
        public static string PassengerPhoneNumberInput => GetDefaultString<string>(Vietnamese: "Nhập SĐT người đi", Chinese: "输入乘客电话号码", Other: "Enter passenger phone number");

        public static string PassengerNameInput => GetDefaultString<string>(Vietnamese: "Nhập tên người đi", Chinese: "输入乘客姓名", Other: "Enter passenger name");
        /// <summary>
        /// The Vietnamese and English texts end with a space so that text placed after them stays
        /// separated; the Chinese text has no trailing space.
        /// </summary>
        public static string BookForOtherConfirmSpanText => GetDefaultString<string>(Vietnamese: "Đặt hộ khách hàng ", Chinese: "为客户预订", Other: "Booking for customer ");

        public static string BookForOtherConfirm => GetDefaultString<string>(Vietnamese: "Xác nhận đặt hộ", Chinese: "预订确认通知", Other: "Booking for customer confirm");

        public static string AccountDoesNotHaveEnoughMoney
            => GetDefaultString<string>(Vietnamese: "Tài khoản thẻ hiện tại không đủ tiền để thanh toán thẻ", Chinese: "当前卡账户没有足够的钱支付卡", Other: "Current card account does not have enough money to pay card");

        public static string NotEnoughBalance
            => GetDefaultString<string>(Vietnamese: "Tài khoản thẻ không đủ", Chinese: "余额不足", Other: "Not enough balance");

        public static string CancelBookForOtherInfo
            => GetDefaultString<string>(Vietnamese: "Hủy thông tin đặt hộ", Chinese: "取消预订以获取其他信息", Other: "Cancel book for other information");

        public static string CancelBookForOtherConfirm
            => GetDefaultString<string>(Vietnamese: "Bạn có muốn hủy thông tin đặt hộ không?", Chinese: "你想取消你的预订吗？", Other: "Do you want to cancel book for other information?");

        public static string CompanyPromotionStatusFail => GetDefaultString<string>(Vietnamese: "Không lấy được trạng thái khuyến mãi theo công ty", Chinese: "未能获得公司的晋升状态", Other: "Failed to get promotion status by company");
        public static string ApplicableBrand => GetDefaultString<string>(Vietnamese: "Hãng áp dụng:", Chinese: "适用品牌：", Other: "Applicable brand:");
        public static string AllBrand => GetDefaultString<string>(Vietnamese: "Tất cả các hãng", Other: "All brand", Chinese: "所有品牌");
        public static string WhereLocation => GetDefaultString<string>(Vietnamese: "Bạn đang muốn đi đâu?", Other: "Where do you want to go?", Chinese: "你想去哪里?");
        public static string Hello => GetDefaultString<string>(Vietnamese: "Xin chào", Other: "Hi", Chinese: "你好");
        public static string DoYouWantToQuickBook => GetDefaultString<string>(Vietnamese: "Bạn có muốn vẫy xe nhanh?", Other: "Do you want to book quickly?", Chinese: "您想快速预订吗");
        #endregion

        #region Web

        public static string LinkNotSupport => GetDefaultString<string>(Vietnamese: "Url không hỗ trợ để mở web", Other: "Url not support to open web", Chinese: "Url 不支持打开网页");
        public static string RequireChrome => GetDefaultString<string>(Vietnamese: "Yêu cầu cài đặt hoặc bật ứng dụng Chrome để thực hiện chức năng này", Other: "Requires Chrome app to be installed or enabled for this function", Chinese: "需要安装或启用 Chrome 应用程序才能使用此功能");

        #endregion

        #region Delivery

        public static string DeliveryPaymentTitle => GetDefaultString<string>(Vietnamese: "Thanh toán", Other: "Pay", Chinese: "支付");

        public static string DeliveryPaymentFeePrice => GetDefaultString<string>(Vietnamese: "Phí giao hàng", Other: "Delivery charges", Chinese: "送货费");

        /// <summary>
        /// This property and the two after it return fixed Vietnamese literals with no helper call,
        /// so their text is the same whatever language the other properties resolve to.
        /// </summary>
        public static string DeliveryPaymentPromotion => "Tiền hàng";
        public static string DeliveryPaymentReturnGoods => "Phí trả hàng";
        public static string DeliveryPaymentDebtMoney => "Thu hộ";

        #endregion

        #region Payment

        public static string PaymentPrice => GetDefaultString<string>(Vietnamese: "Cước di chuyển", Other: "Transportation fee", Chinese: "交通费");
        public static string PaymentAdditionalFee => GetDefaultString<string>(Vietnamese: "Phụ phí", Other: "Surcharge", Chinese: "附加费");
        public static string PaymentPromotion => GetDefaultString<string>(Vietnamese: "Khuyến mại", Other: "Promotions", Chinese: "促销活动");
        public static string WaitingFee => GetDefaultString<string>(Vietnamese: "Tiền chờ", Other: "Waiting fee", Chinese: "等待费");
        public static string PaymentPay => GetDefaultString<string>(Vietnamese: "Tổng tiền thanh toán", Other: "Total payment", Chinese: "总付款");

        public static string PaymentDistance => GetDefaultString<string>(Vietnamese: "Khoảng cách", Other: "Distance", Chinese: "距离");

        #endregion

        #region Surcharge

        /// <summary>
        /// IncreseGroupNone and IncreseGroupOther return the same texts, so the group a caller
        /// picks between the two cannot be told apart in the displayed label.
        /// </summary>
        public static string IncreseGroupNone => GetDefaultString<string>(Vietnamese: "Khác", Other: "Other", Chinese: "其他");
        public static string IncreseGroupWeather => GetDefaultString<string>(Vietnamese: "Thời tiết", Other: "Weather", Chinese: "天气");
        public static string IncreseGroupWeight => GetDefaultString<string>(Vietnamese: "Khối lượng", Other: "Weight", Chinese: "重量");
        public static string IncreseGroupTime => GetDefaultString<string>(Vietnamese: "Khung giờ", Other: "Time", Chinese: "时间");
        public static string IncreseGroupDebit => GetDefaultString<string>(Vietnamese: "Thu hộ", Other: "COD", Chinese: "收藏");
        public static string IncreseGroupProductType => GetDefaultString<string>(Vietnamese: "Loại hàng hóa", Other: "Goods type", Chinese: "商品");
        public static string IncreseGroupLandmark => GetDefaultString<string>(Vietnamese: "Theo vùng", Other: "Region", Chinese: "地区");
        public static string IncreseGroupOther => GetDefaultString<string>(Vietnamese: "Khác", Other: "Other", Chinese: "其他");

        public static string CanNotGetSurchargeMoney => GetDefaultString<string>(Vietnamese: "Không lấy được thông tin chi tiết phụ phí", Other: "Cannot get surcharge money", Chinese: "无法获得更多详细信息");

        #endregion

        #region Thông báo cho user

        /// <summary>
        /// Each backslash-quote pair is an escaped double quote, so the displayed text shows the
        /// permission name inside quotation marks.
        /// </summary>
        public static string PermissionCameraDesc => GetDefaultString<string>(Vietnamese: "Bạn hãy bật quyền \"Máy ảnh\" để cho phép chụp, chọn ảnh", Other: "Please enable \"Camera\" permission to allow taking and selecting photos",
            Chinese: "请启用\"相机\"权限以允许拍摄和选择照片");

        /// <summary>
        /// This property and the next one name different permission groups in their texts; which of
        /// them is shown is decided by the caller.
        /// </summary>
        public static string AccessStoragePermissionSettingTitleR => GetDefaultString<string>(Vietnamese: "Bạn cần cho phép truy cập quyền \"Tệp và nội dung nghe nhìn\" để có thể sử dụng chức năng này.", Other: "You need to allow access to the \"Files and media\" permission to use this function.", Chinese: "您需要授予\"文件和媒体\"权限才能使用此功能.");
        public static string AccessStoragePermissionSettingTitleT => GetDefaultString<string>(Vietnamese: "Bạn cần cho phép truy cập quyền \"Ảnh và Video\" để có thể sử dụng chức năng này.", Other: "You need to allow \"Photos and Videos\" access to be able to use this function.", Chinese: "您需要允许\"照片和视频\"访问才能使用此功能.");

        /// <summary>
        /// Declared as object although GetDefaultString&lt;string&gt; is called, so callers receive
        /// the text typed as object and must cast it or call ToString to use it as a string.
        /// </summary>
        public static object WrongOTP
            => GetDefaultString<string>(Vietnamese: "Bạn nhập sai mã OTP", Other: "You entered the wrong OTP code", Chinese: "您输入了错误的 OTP 代码");

        #endregion




    }

    /// <summary>
    /// Adds no members and inherits everything from Shared.Core.Resources.Styles, giving that type
    /// the name Styles in this namespace.
    /// </summary>
    public class Styles : Shared.Core.Resources.Styles
    {
    }
}
