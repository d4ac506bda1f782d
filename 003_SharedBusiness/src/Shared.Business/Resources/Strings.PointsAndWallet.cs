/*
 * Supplies user-facing text for bonus points, the wallet and recharge, QR payment, trip booking
 * and feedback, trip history filters, permission prompts, and delivery orders. It does this
 * through read-only static properties on the partial Strings class, which derives from
 * StringExtended. Most getters pass a set of text variants to one of two inherited helpers,
 * usually Vietnamese first, English second and a third variant last. GetString also receives a key
 * before the texts, while GetDefaultString receives only the texts. A few getters return a fixed
 * literal instead. Nothing is stored here, and several results are composite format strings whose
 * {n} slots the caller must fill.
 */
using System;
using Shared.Core.Resources;
namespace Shared.Business.Resources
{
    public sealed partial class Strings : StringExtended
    {
        //Bonus Point
        public static string BonusPointDetail
        {
            // The key "BonusPointDetail" is a plain string literal rather than nameof, so renaming
            // this property would not change the key. Every GetString call in this class passes a
            // key equal to its own property name, and keeping that match when renaming is a manual
            // step.
            get { return GetString("BonusPointDetail", "Chi tiết điểm tích lũy", "Bonus points detail","奖励积分细节"); }
        }
        public static string ExchangePointTitle
        {
            // ExchangePointTitle and PointToMoneyTitle share the same Vietnamese and English text
            // but use different keys, so they stay separate entries and editing one does not alter
            // the other.
            get { return GetString("ExchangePointTitle", "Đổi điểm", "Exchange","交换点"); }
        }
        public static string HistoryPointTitle
        {
            // A property getter runs on every read and nothing is cached here, so each access
            // calls GetString again with the same arguments.
            get { return GetString("HistoryPointTitle", "Lịch sử", "History","点历史"); }
        }
        public static string PointToMoneyTitle
        {
            get { return GetString("PointToMoneyTitle", "Đổi điểm", "Exchange","换点"); }
        }
        public static string GainPoint
        {
            get { return GetString("GainPoint", "Tăng điểm", "Gain points","获得积分"); }
        }
        public static string ExchangePointToMoneyTitle
        {
            // From here on most properties call GetDefaultString, which gets only the text
            // variants and no key; how it picks among them is decided in StringExtended, not in
            // this class.
            get { return GetDefaultString("Đổi điểm ra cước", "Exchange points for charges", "以积分换收费"); }
        }
        public static string ExchangePoint
        {
            // This is a bare lower-case unit word with no {0} slot, so any number shown next to it
            // has to be joined to it by the caller, spacing included.
            get { return GetDefaultString("điểm", "point", "点"); }
        }
        public static string ExchangePointHistory
        {
            get { return GetDefaultString("Lịch sử đổi điểm", "Exchange point history", "兑换点历史"); }
        }
        public static string ExchangePointSelect
        {
            // The Vietnamese and English wording differ in sense here, but both serve as the
            // heading for choosing how many points to exchange; the help text below explains the
            // slider and the typed-in amount.
            get { return GetDefaultString("Tùy chọn số điểm", "Optional score", "可选择的积分"); }
        }
        public static string ExchangePointHelp
        {
            get { return GetDefaultString("Sử dụng thanh trượt để chọn điểm đổi hoặc nhập số lượng ưu đãi muốn quy đổi", "Use the slider bar to select your redemption points or enter the number of offers you want to redeem", "使用滑动条选择您的兑换积分或输入您想要兑换的优惠数量"); }
        }
        public static string PointNumber
        {
            get { return GetDefaultString("Số điểm","Points", "点数"); }
        }
        public static string MoneyNumber
        {
            get { return GetDefaultString("Số tiền", "Moneys", "金钱"); }
        }
        public static string ExchangePointError
        {
            // This message covers a balance lower than the points requested. ExchangePointMinError
            // below covers an amount under the minimum. Nothing here checks either condition; the
            // caller picks the message after comparing the values itself.
            get { return GetDefaultString("Số điểm của bạn nhỏ hơn số điểm cần quy đổi.", "Your points is less than the number of points to be converted.", "您的积分数少于要转换的积分数"); }
        }
        public static string ExchangePointMinError
        {
            get { return GetDefaultString("Chưa đạt số điểm tối thiểu.", "Not yet reached the minimum score.", "尚未达到最低分数"); }
        }
        public static string ExchangePointSuccess
        {
            get { return GetDefaultString("Quy đổi điểm ra cước thành công.", "Points are converted successfully.", "积分转换成功"); }
        }
        public static string WalletRechargeChooseMoneyTitle
        {
            // WalletRechargeChooseMoneyTitle and WalletRechargeInputMoneyTitle carry identical
            // text in all three variants but are separate properties, so each screen's title can
            // be changed on its own.
            get { return GetDefaultString("Chọn số tiền muốn nạp (VNĐ)", "Select the amount you want to deposit (VND)", "选择您要存入的金额（VND）"); }
        }
        public static string WalletRechargeChooseBankTitle
        {
            get { return GetDefaultString("Nạp tiền qua ngân hàng", "Recharge via bank", "通过银行充值"); }
        }
        public static string WalletRechargeChooseBankDescription
        {
            get { return GetDefaultString("Chọn vào đây để xem chi tiết", "Click here for details", "点击此处了解详情"); }
        }
        public static string WalletRechargeInputMoneyTitle
        {
            get { return GetDefaultString("Chọn số tiền muốn nạp (VNĐ)", "Select the amount you want to deposit (VND)", "选择您要存入的金额（VND）"); }
        }
        public static string WalletRechargeSelectedMoneySubtitle
        {
            get { return GetDefaultString("Số tiền muốn nạp (VNĐ)", "The amount you want to top up (VND)", "您要充值的金额 (VND)"); }
        }
        /// <summary>
        /// Returned as a raw literal without either helper, so it is the same whatever language is
        /// in use. It has two format slots: string.Format with 1 and 2 gives "ViTien_1_2.png".
        /// </summary>
        public static string WalletRechargeImageFilename
        {
            get { return "ViTien_{0}_{1}.png"; }
        }
        public static string WalletRechargeDialogConfirmRequired
        {
            // {0} is the minimum amount. Formatting it with "10.000" produces "Please enter a
            // minimum amount of 10.000 VND or more". The number is inserted exactly as given, so
            // any thousands separators must already be in the argument.
            get { return GetDefaultString("Vui lòng nhập số tiền tối thiểu là {0} VND trở lên", "Please enter a minimum amount of {0} VND or more", "请输入至少 {0} VND 或更多的金额"); }
        }

        //Wallet
        public static string WalletNotMoney
        {
            // The wallet message for input that is not a valid money amount; it carries no slot
            // for the rejected value.
            get { return GetDefaultString("Yêu cầu nhập đúng định dạng tiền thanh toán", "Required to enter the correct payment format", "需要输入正确的付款格式"); }
        }

        //QrPay
        public static string QrpayTitle
        {
            // The QR payment section title; the two messages after it report an unsupported QR
            // code and a lost server connection.
            get { return GetDefaultString("Thanh toán QRPay", "Payment QRPay", "支付 二维码"); }
        }
        public static string SWalletTypeNotSupport
        {
            get { return GetDefaultString("Hệ thông chưa hỗ trợ QrCode", "The system does not support QrCode", "系统不支持二维码"); }
        }
        public static string SNoConnectedServer
        {
            get { return GetDefaultString("Thiết bị mất kết nối với server", "Device lost connection to server", "设备与服务器的连接丢失"); }
        }

        //Operatorfee Detail
        public static string WalletMultiples1000VndConvert
        {
            // The text only announces rounding to multiples of 1000 VND; no rounding happens in
            // this property, so an amount such as 12345 has to be rounded by whoever shows this
            // message.
            get { return GetDefaultString("Số tiền được làm tròn theo bội số 1000 VND", "Amount rounded to multiples of 1000 VND", "金额四舍五入为 1000 越南盾的倍数"); }
        }
        public static string OperatorFeeDetailSaveImage
        {
            get { return GetDefaultString("Lưu ảnh", "Save Image", "保存图片"); }
        }
        public static string OperatorFeeDetailSaveImageSuccess
        {
            // {0} receives the saved location, so a path of "/photos/a.png" becomes "Saved at:
            // /photos/a.png"; the failure text below has no slot.
            get { return GetDefaultString("Lưu tại: {0}", "Saved at: {0}", "保存于：{0}"); }
        }
        public static string OperatorFeeDetailSaveImageFail
        {
            get { return GetDefaultString("Lưu ảnh không thành công", "Image saving failed", "图片保存失败"); }
        }

        public static string HistoryBonusPointEmpty
        {
            // A keyed empty-state message for the bonus point history list.
            get { return GetString("HistoryBonusPointEmpty", "Bạn chưa có điểm tích lũy.", "You do not have any bonus point.", "你没有任何奖励积分"); }
        }

        public static string Password
        {
            // All three text arguments are the same five asterisks, so the visible result does not
            // differ between variants even though the "Password" key is passed.
            get { return GetString("Password", "*****", "*****", "*****"); }
        }

        //BookCar
        public static string QuickBooking
        {
            // The booking section uses keyed GetString for its two titles, while the later booking
            // messages use unkeyed GetDefaultString.
            get { return GetString("QuickBooking", "Gọi xe nhanh", "Quick Booking", "快速预订"); }
        }

        public static string ExtraBookingDetail
        {
            get { return GetString("ExtraBookingDetail", "Chi tiết đặt xe", "Booking detail", "预订详情"); }
        }
        public static string KgFormat
        {
            // A fixed literal shared by every language. With 10 it gives "10 Kg"; a decimal such
            // as 2.5 appears in whatever form the caller formats it.
            get { return "{0} Kg"; }
        }
        public static string Kg
        {
            // The bare unit with no number; it fits the {1} and {3} unit slots of the
            // NumberMin/Max alerts, for example.
            get { return "Kg"; }
        }

        public static string CompanySpecificPromoCodes
        {
            // Describes promo codes tied to a company; as text only, it enforces no rule on which
            // codes apply.
            get { return GetDefaultString("Mã khuyến mãi riêng theo công ty","Company-specific promo codes", "公司特定促销代码"); }
        }

        public static string RequestReEstimateTravelFee
        {
            // A label for asking the travel fee to be estimated again; nothing here triggers the
            // estimate.
            get { return GetDefaultString("Yêu cầu ước lượng lại cước di chuyển", "Request a re-estimate of the travel fee", "请求重新估算旅行费用"); }
        }

        public static string VehicleNotExist
        {
            // VehicleNotExist covers an absent vehicle list in general. VehicleNotExistNotWallet
            // below covers the case where no car is found while the wallet amount is being
            // checked.
            get { return GetDefaultString("Danh sách xe không tồn tại", "Vehicles not exist", "车辆列表不存在"); }
        }
        public static string VehicleNotExistNotWallet
        {
            get { return GetDefaultString("Không có xe nào khi kiểm tra số tiền trong ví", "No car when checking the amount in the wallet", "查钱包金额时没有车"); }
        }
        public static string FriendlyApp
        {
            // The first four texts, ending with Other, are positive reasons. The four after them,
            // from IssueWithApp to OtherIssue, are problem reasons. No codes or ordering values
            // are attached here, so any link to a rating is made by the caller.
            get { return GetDefaultString("App thân thiện", "Friendly App", "友好的應用程序"); }
        }
        public static string AttentiveServiceDriver
        {
            get { return GetDefaultString("Lái xe phục vụ chu đáo", "Attentive service driver", "細心的服務司機"); }
        }
        public static string GoodUtilityOnCar
        {
            get { return GetDefaultString("Tiện ích trên xe tốt", "Good utility on the car", "在車上很好用"); }
        }
        public static string Other
        {
            get { return GetDefaultString("Khác", "Other", "其他"); }
        }
        public static string IssueWithApp
        {
            get { return GetDefaultString("Vấn đề về app", "Issue with app", "應用程序問題"); }
        }
        public static string IssueWithDriver
        {
            get { return GetDefaultString("Vấn đề về hành vi của lái xe", "Issue with driver behaviors", "驅動程序問題"); }
        }
        public static string IssueWithCar
        {
            get { return GetDefaultString("Vấn đề về xe", "Issue with car", "汽車的問題"); }
        }
        public static string OtherIssue
        {
            get { return GetDefaultString("Vấn đề khác", "Other issue", "其他問題"); }
        }
        public static string Perfect
        {
            // Perfect, Good, Fine, NotGood and Bad read as five levels from best to worst; no
            // numeric score is attached, so mapping them to a rating value is up to the caller.
            get { return GetDefaultString("Hoàn hảo", "Perfect", "完美的"); }
        }
        public static string Good
        {
            get { return GetDefaultString("Tốt", "Good", "好的"); }
        }
        public static string Fine
        {
            get { return GetDefaultString("Ổn", "Fine", "美好的"); }
        }
        public static string NotGood
        {
            get { return GetDefaultString("Chưa tốt", "Not good", "不好"); }
        }
        public static string Bad
        {
            get { return GetDefaultString("Tệ", "Bad", "壞的"); }
        }

        #region Register/Personal
        public static string HistoryFilterTitle
        {
            // The title of the trip history filter; the properties that follow label the filter's
            // list, "all" option, trip status choices and date range.
            get { return GetDefaultString("Lọc lịch sử đặt cuốc", "History Filter", "历史过滤器"); }
        }
        public static string FilterList
        {
            get { return GetDefaultString("Lọc danh sách", "Filter list", "过滤器列表"); }
        }
        public static string ShowAll
        {
            get { return GetDefaultString("Tất cả", "All", "全部"); }
        }
        public static string TripStatus
        {
            get { return GetDefaultString("Trạng thái chuyến", "Trip status", "行程状态"); }
        }
        public static string TripInProgress
        {
            // In progress, Canceled, Completed and Finished are four separate labels with their
            // own Vietnamese and English text; the caller picks the one matching the trip state it
            // shows.
            get { return GetDefaultString("Đang diễn ra", "In progress", "進行中"); }
        }
        public static string CanceledTrip
        {
            get { return GetDefaultString("Bị hủy", "Canceled", "取消"); }
        }
        public static string CompletedTrip
        {
            get { return GetDefaultString("Đã hoàn thành", "Completed", "完成"); }
        }
        public static string FinishedTrip
        {
            get { return GetDefaultString("Đã kết thúc", "Finished", "完成"); }
        }
        public static string FromDate
        {
            get { return GetDefaultString("Từ ngày", "From date", "从日期"); }
        }
        public static string ToDate
        {
            get { return GetDefaultString("Đến ngày", "To date", "迄今为止"); }
        }
        public static string FilterByDate
        {
            // Ends with a colon in Vietnamese and English, so it reads as a lead-in to the date
            // range placed after it.
            get { return GetDefaultString("Lọc theo ngày:", "Filter by date:", "按日期筛选"); }
        }
        public static string PassengerPhoneNumber
        {
            get { return GetDefaultString("SĐT người đi", "Passenger phone number", "乘客电话号码"); }
        }
        public static string PayWithCard
        {
            get { return GetDefaultString("Thanh toán qua thẻ", "Pay with card", "刷卡支付"); }
        }
        public static string BookForOther
        {
            get { return GetDefaultString("Đặt hộ", "Book other", "预订其他"); }
        }
        public static string PayWithCardLabel
        {
            // PayWithCardLabel and CustomerPay start in lower case and end with a question mark,
            // so they are worded to follow other text rather than stand alone.
            get { return GetDefaultString("thanh toán qua thẻ?", "pay with card?", "刷卡付款？"); }
        }
        public static string CustomerPay
        {
            get { return GetDefaultString("khách tự thanh toán?", "customer pay?", "客户付款？"); }
        }
		public static string PermissionSettingTitle
        {
            get { return GetDefaultString("Việc cho phép truy cập vị trí rất quan trọng", "Permission to access location is very important", "访问位置的权限非常重要"); }
        }
        public static string AccessPhotoPermissionSettingTitle
        {
            get { return GetDefaultString("Bạn cần cho phép truy cập ảnh để dùng chức năng này", "You need permission to access photos to use this function", "您需要访问照片的权限才能使用此功能"); }
        }
		public static string AccessStoragePermissionSettingTitle
		{
			// The escaped quotes put literal double quotes around the storage permission name in
			// every variant.
			get { return GetDefaultString("Bạn cần cho phép truy cập quyền \"Bộ nhớ\" để có thể sử dụng chức năng này", "You need to allow \"Storage\" access to be able to use this function", "您需要允许\"存储\"访问才能使用此功能"); }
		}
		public static string PermissionSettings
        {
			// The only multi-line text here. "\n" breaks the lines, the bullet lines start with "
			// - ", and "\n\n" separates the list from the closing question, so a view showing it
			// must allow several lines.
			get { return GetDefaultString("Ứng dụng của chúng tôi lấy vị trí để thực hiện một số chức năng sau:\n - Tìm tài xe nhanh chóng và chính xác.\n - Tính toán lộ trình và dự kiến giá cước chuyến đi.\n - Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.\n\nBạn cho phép sử dụng vị trí của bạn cho việc đặt xe không?. Nếu không cho phép làm ơn hãy nhập vị trí đặt xe.", "Our application takes location to perform some of the following functions:\n - Find drivers quickly and accurately.\n - Calculate route and estimated trip fare.\n - Save history for feedback or find lost items.\n\nDo you allow your location to be used for car bookings?. If not, please enter the booking location.", "我们的应用程序需要执行以下一些功能:\n - 快速准确地找到司机.\n - 计算路线和估计行程费用.\n - 保存历史反馈或查找丢失的物品.\n\n您是否允许将您的位置用于汽车预订?. 如果没有，请输入预订地点."); }
        }
        public static string AllowBtn
        {
            // AllowBtn and PermissionCancelBtn form the button pair for the location prompt above.
            // The second is labelled as entering a location by hand rather than as a plain cancel.
            get { return GetDefaultString("Cho phép", "Allow", "允许"); }
        }
        public static string PermissionCancelBtn
        {
            get { return GetDefaultString("Nhập vị trí", "Enter location", "输入位置"); }
        }
        public static string EnterLocationAlert
        {
            // Shown when location permission is refused; it asks the user to type a location
            // instead, matching the PermissionCancelBtn choice.
            get { return GetDefaultString("Bạn không cho phép sử dụng quyền vị trí, yêu cầu nhập vị trí để tiếp tục sử dụng.", "You do not allow the use of location permissions, require location input to continue using", "您不允许使用位置权限，需要输入位置才能继续使用"); }
        }
        public static string PermissionEnterLocationTitle
        {
            get { return GetDefaultString("Địa chị bạn đã chọn", "The place you have chosen", "你选择的地方"); }
        }
        public static string ContactListReadRequest
        {
            get { return GetDefaultString("Vui lòng cấp quyền truy cập danh bạ", "Please grant permission to access contacts", "请授予访问联系人的权限"); }
        }
        public static string Settings
        {
            get { return GetDefaultString("Cài đặt", "Settings", "设置"); }
        }
        #endregion

        #region Delivery & Order
        public static string DeliveryButton
        {
            // The delivery and order section starts with keyed GetString texts for the order form;
            // validation and status messages later switch to GetDefaultString.
            get { return GetString("DeliveryButton", "Giao hàng", "Delivery","交货"); }
        }
        public static string NoServiceTypeToOrder
        {
            get { return GetString("NoServiceTypeToOrder", "Không tồn tại loại dịch vụ để tạo đơn hàng", "There is no service type to create an order", "没有创建订单的服务类型"); }
        }
        public static string ConfirmOrderTitle
        {
            get { return GetString("ConfirmOrderTitle", "Thông tin đơn hàng", "Information Order", "订单信息"); }
        }
        public static string ConfirmOrderRecvTitle
        {
            get { return GetString("ConfirmOrderRecvTitle", "Thông tin người nhận", "Information Order", "收货人 信息"); }
        }
        public static string ConfirmOrderRecvFullNameHolder
        {
            get { return GetString("ConfirmOrderRecvFullNameHolder", "Họ tên", "Full Name", "名字"); }
        }
        public static string ConfirmOrderRecvPhoneHolder
        {
            get { return GetString("ConfirmOrderRecvPhoneHolder", "Số điện thoại", "Phone", "电话"); }
        }
        public static string ConfirmOrderRecvApartmentNumberHolder
        {
            get { return GetString("ConfirmOrderRecvApartmentNumberHolder", "Thêm số tầng hoặc số căn hộ", "Add number of floors or number", "添加楼层数或者门牌号"); }
        }
        public static string ConfirmOrderRecvDriverNoteHolder
        {
            get { return GetString("ConfirmOrderRecvDriverNoteHolder", "Ghi chú cho tài xế", "Notes to the driver", "备注给司机"); }
        }
        public static string ConfirmOrderRecvGoodsTypeHolder
        {
            get { return GetString("ConfirmOrderRecvGoodsTypeHolder", "Loại hàng hóa", "Commodities", "商品"); }
        }

        public static string ConfirmOrderRecvWeightHolder
        {
            // Unlike the other receiver form texts around it, the weight prompt uses
            // GetDefaultString and so has no key.
            get { return GetDefaultString("Nhập trọng lượng", "Input Weight", "输入权重"); }
        }

        public static string NumberMinAlert
        {
            // {0} is the limit and {1} its unit. With 1 and "Kg", the Vietnamese text reads "... 1
            // Kg" with a space, while the English and Chinese texts read "1Kg" because they have
            // no space between the slots.
            get { return GetDefaultString("Không được nhập giá trị nhỏ hơn {0} {1}", "Do not enter a value less than {0}{1}", "请勿输入小于 {0}{1} 的值"); }
        }
        public static string NumberMaxAlert
        {
            get { return GetDefaultString("Không được nhập giá trị lớn hơn {0} {1}", "Do not enter a value greater than {0}{1}", "请勿输入大于 {0}{1} 的值"); }
        }
        public static string NumberMinMaxAlert
        {
            // Four slots: {0}{1} give the lower bound and its unit, {2}{3} the upper bound and its
            // unit. With 1, "Kg", 30, "Kg" the English text reads "greater than 1Kg and less than
            // 30Kg". The wording is strict, but whether the check is inclusive is up to the
            // caller.
            get { return GetDefaultString("Giá trị nhập phải lớn hơn {0}{1} và nhỏ hơn {2}{3}", "Input value must be greater than {0}{1} and less than {2}{3}", "输入值必须大于 {0}{1} 且小于 {2}{3}"); }
        }
        public static string AlertNote
        {
            get { return GetDefaultString("Chú ý", "Attention", "注意"); }
        }
        public static string ConfirmOrderRecvGoodsNoteHolder
        {
            get { return GetString("ConfirmOrderRecvGoodsNoteHolder", "Ghi chú hàng hoá", "Goods Note", "货物说明"); }
        }
        public static string ConfirmOrderRecvTempMoney
        {
            get { return GetString("ConfirmOrderRecvTempMoney", "Tiền thu hộ (COD)", "Collected money", "到达后支付"); }
        }
        public static string ConfirmOrderRecvTempMoneyFeeInput
        {
            get { return GetString("ConfirmOrderRecvTempMoneyFeeInput", "Nhập phí thu hộ", "Input collected fee", "到达后支付费用"); }
        }
        public static string ConfirmOrderRecvTempMoneyFee
        {
            get { return GetString("ConfirmOrderRecvTempMoneyFee", "Phí thu hộ (COD)", "Collected Fee", "到达后支付费用"); }
        }
        public static string ConfirmOrderRecvTempMoneyHolder
        {
            // The sample amount "1.000.000đ" is fixed text using dots as thousands separators;
            // nothing is formatted into it.
            get { return GetString("ConfirmOrderRecvTempMoneyHolder", "Số tiền 1.000.000đ", "Amount 1.000.000đ", "金额 1.000.000đ"); }
        }
        public static string ConfirmOrderRecvServiceType
        {
            get { return GetString("ConfirmOrderRecvServiceType", "Loại dịch vụ", "Service Type", "服务类型"); }
        }
        public static string ConfirmOrderRecvGoodsMoney
        {
            get { return GetString("ConfirmOrderRecvGoodsMoney", "Giá trị đơn hàng", "Price", "价格"); }
        }
        public static string ConfirmOrderRecvGoodsMoneyInput
        {
            get { return GetString("ConfirmOrderRecvGoodsMoneyInput", "Nhập giá trị đơn hàng", "Input goods value", "输入商品价值"); }
        }
        public static string ConfirmOrderRecvPaymentMethod
        {
            get { return GetString("ConfirmOrderRecvPaymentMethod", "Phương thức thanh toán", "Payment Method", "付款方式"); }
        }
        public static string ConfirmOrderPromotion
        {
            get { return GetDefaultString("Khuyến mãi", "Promotion", "优惠"); }
        }
        public static string PromotionInfo
        {
            get { return GetString("PromotionInfo", "Thông tin khuyến mãi", "Promotion info", "促销信息"); }
        }
        public static string ConfirmOrderPromotionValue
        {
            // All three variants are identical. With 10 and "20.000đ" it gives "10%(20.000đ)". The
            // percent sign outside the braces is literal text in composite formatting.
            get { return GetDefaultString("{0}%({1})", "{0}%({1})", "{0}%({1})"); }
        }
        public static string Percent
        {
            // With 15 it gives "15%"; no number formatting is applied beyond what the argument
            // already carries.
            get { return GetDefaultString("{0}%", "{0}%", "{0}%"); }
        }
        public static string ConfirmOrderRecvTotalMoney
        {
            get { return GetString("ConfirmOrderRecvTotalMoney", "Tổng cộng", "Total Price", "总价"); }
        }
        public static string DeliveryFromAddressHolder
        {
            get { return GetString("DeliveryFromAddressHolder", "Chọn vị trí nhận hàng", "Choose a recieved location", "选择接收位置"); }
        }
        public static string DeliveryToAddressHolder
        {
            get { return GetString("DeliveryToAddressHolder", "Chọn vị trí giao hàng", "Choose a delivery location", "选择送货地点"); }
        }
        public static string DeliveryValidFullName
        {
            // The three receiver validation messages, for full name, phone and weight, state what
            // is wrong but carry no slot for the offending value.
            get { return GetDefaultString("Yêu cầu nhập tên đầy đủ của người nhận hàng", "Please enter the correct full name of the consignee", "请输入正确的收货人全名"); }
        }
        public static string DeliveryValidPhone
        {
            get { return GetDefaultString("Yêu cầu nhập đúng số điện thoại người nhận hàng", "Please enter the correct phone number of the consignee", "请输入正确的收货人电话"); }
        }
        public static string DeliveryValidWeight
        {
            get { return GetDefaultString("Yêu cầu nhập trọng lượng hàng hóa", "Please enter the correct goods weight", "请输入正确的货物重量"); }
        }
        public static string DeliverySyncFail
        {
            // DeliverySyncFail reports that goods type data could not be synchronised.
            // DeliveryCheckPriceFail below reports that the service charge could not be
            // calculated.
            get { return GetDefaultString("Không đồng bộ được dữ liệu loại hàng hóa", "Unable to synchronize data of goods type", "无法同步商品类型的数据"); }
        }
        public static string DeliveryCheckPriceFail
        {
            get { return GetDefaultString("Không tính toán được phí dịch vụ cho đơn hàng", "Unable to calculate the service charge for the order", "无法计算订单的服务费"); }
        }
        public static string DeliveryPaymentMethodDefault
        {
            // A keyed default label for the payment method, naming cash payment.
            get { return GetString("DeliveryPaymentMethodDefault", "Thanh toán tiền mặt", "Cash payment", "现金付款"); }
        }
        public static string ViewCarWaitingCancelOrder
        {
            get { return GetDefaultString("Hệ thống đang xử lý hủy đơn hàng...", "The system is processing the cancellation...", "系统在取消订单中"); }
        }
        public static string DeliveryPaymentMethodNotCod
        {
            // This text and DeliveryPaymentMethodClearCod below both state the same rule: no
            // collection amount while the sender pays the delivery fee. The first refuses input,
            // and the second warns that an existing amount will be removed. Neither property
            // enforces the rule.
            get { return GetDefaultString("Không cho phép nhập tiền thu hộ khi người gửi thanh toán phí giao hàng", "Don't allow to enter collection when sender pay delivery fee", "如果寄货人已经付完送货费的话，你不能在系统入代收费"); }
        }
        public static string DeliveryPaymentMethodClearCod
        {
            get { return GetDefaultString("Hệ thống sẽ xóa bỏ tiền thu hộ khi người gửi thanh toán phí giao hàng", "The system will delete the collection when the sender pays the delivery fee", "寄货人付款送货费完成之后，系统会删除代收费"); }
        }
        public static string MyShoppingCardTitle
        {
            get { return GetDefaultString("Đơn hàng của tôi", "My order", "我的订单"); }
        }
        public static string MyShoppingCardWeight
        {
            // {0} is inserted as given, so the caller supplies the unit. Passing KgFormat filled
            // with 5 yields "Weight: 5 Kg".
            get { return GetDefaultString("Trọng lượng: {0}", "Weight: {0}", "重量: {0}"); }
        }
        public static string AddToCardSuccess
        {
            get { return GetDefaultString("Thêm đơn hàng thành công", "Add order successfully!", "添加订单成功"); }
        }
        public static string AddToCardFail
        {
            get { return GetDefaultString("Thêm đơn hàng không thành công", "Add order failed!", "添加订单失败"); }
        }
        public static string EditOrderSuccess
        {
            get { return GetDefaultString("Sửa đơn hàng thành công", "Edit order successfully!", "成功修改订单"); }
        }
        public static string EditOrderFail
        {
            get { return GetDefaultString("Sửa đơn hàng không thành công", "Edit order failed!", "修改订单失败"); }
        }
        public static string MyShoppingCardSelectAll
        {
            // Shares the Vietnamese text of ShowAll but has different English, so it is kept as
            // its own property.
            get { return GetDefaultString("Tất cả", "Select all", "全选"); }
        }
        public static string BtnBuy
        {
            get { return GetDefaultString("Đặt ngay", "Book now", "现在预订"); }
        }
        public static string MyShoppingCardDeleteNoOrderAlert
        {
            get { return GetDefaultString("Vui lòng chọn ít nhất một đơn hàng", "Please select at least one order", "请至少选择一个订单"); }
        }
        public static string MyShoppingCardDeleteOrderAlert
        {
            // {0} is the number of selected orders; with 3 it asks whether to delete 3 orders.
            // MyShoppingCardDeleteNoOrderAlert covers the zero-selection case.
            get { return GetDefaultString("Bạn có chắc chắn muốn bỏ {0} đơn hàng không?", "Are you sure you want to delete this {0} order(s) for card?", "您确定要删除这 {0} 个卡片订单吗"); }
        }
        public static string MyOrderCod
        {
            get { return GetDefaultString("Thu hộ", "Cash On Delivery", "货到付款"); }
        }
        public static string SentOrderSuccess
        {
            // The success and failure pair for sending order details, alongside the matching add
            // and edit pairs above.
            get { return GetDefaultString("Gửi thông tin đơn hàng thành công", "Sent order successfully!", "发送订单成功"); }
        }
        public static string SentOrderFail
        {
            get { return GetDefaultString("Gửi thông tin đơn hàng không thành công", "Sent order failed!", "发送订单失败"); }
        }
        public static string OrderTabNone
        {
            // OrderTabNone, OrderTabPerform, OrderTabComplete and OrderTabAlert are the tab
            // captions; the OrderStatus texts below are separate per-order labels, even where the
            // wording matches, as with "New order".
            get { return GetDefaultString("Đơn mới", "New order", "新命令"); }
        }
        public static string OrderTabPerform
        {
            get { return GetDefaultString("Thực hiện", "Performing", "表演"); }
        }
        public static string OrderTabComplete
        {
            get { return GetDefaultString("Hoàn thành", "Complete", "完全的"); }
        }
        public static string OrderTabAlert
        {
            get { return GetDefaultString("Thông báo", "Message", "消息"); }
        }
        public static string OrderStatusNone
        {
            // The order status labels carry no status codes here, so linking a server status value
            // to one of these texts is up to the caller.
            get { return GetDefaultString("Đơn hàng mới", "New order", "新命令"); }
        }
        public static string SystemReceivedOrder
        {
            get { return GetDefaultString("Trung tâm nhận đơn", "Ordering Center", "订购中心"); }
        }
        public static string DriverReceivedOrder
        {
            get { return GetDefaultString("Chờ lái xe nhận", "Waiting for driver", "等司机"); }
        }
        public static string OrderStatusDriverReceived
        {
            get { return GetDefaultString("Lái xe nhận đơn", "The driver received", "司机收到"); }
        }
        public static string OrderStatusDelivering
        {
            get { return GetDefaultString("Đang giao hàng", "Delivering", "正在送货"); }
        }
        public static string OrderStatusReturning
        {
            get { return GetDefaultString("Đang trả hàng", "Returning", "正在退货"); }
        }
        public static string OrderStatusReturned
        {
            get { return GetDefaultString("Trả hàng", "Returned", "退货"); }
        }
        public static string OrderStatusDriverTimeout
        {
            // OrderStatusDriverTimeout covers an order that no driver has taken.
            // OrderStatusDriverCancel covers one a driver cancelled, and their Vietnamese and
            // English texts keep the two cases apart.
            get { return GetDefaultString("Chưa có lái xe", "No the driver", "司机取消"); }
        }
        public static string OrderStatusDriverCancel
        {
            get { return GetDefaultString("Lái xe hủy", "Driver cancel", "司机取消"); }
        }
        public static string OrderCancelTitle
        {
            // The cancellation notice title; the list title and content text below go with it when
            // showing which orders were cancelled.
            get { return GetDefaultString("Đơn hàng đã bị hủy", "Orders have been cancelled", "订单已取消"); }
        }
        public static string CancelledOrderList
        {
            get { return GetDefaultString("Danh sách đơn hàng bị hủy", "Cancelled order list", "ຍົກເລີກບັນຊີລາຍຊື່ຄໍາສັ່ງ"); }
        }
        public static string OrderCancelContent
        {
            // Ends with a colon, so it reads as the heading for the cancelled orders listed after
            // it.
            get { return GetDefaultString("Lái xe đã hủy các đơn hàng:", "Driver canceled orders:", "司机取消订单："); }
        }
        public static string OrderEmpty
        {
            // The empty-state text for the new orders list; unlike HistoryBonusPointEmpty it uses
            // GetDefaultString and has no key.
            get { return GetDefaultString("Bạn không có đơn mới nào?", "You don't have any new orders?", "您没有任何新订单?"); }
        }
        #endregion
    }
}
