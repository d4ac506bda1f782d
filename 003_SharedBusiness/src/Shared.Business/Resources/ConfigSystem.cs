namespace Shared.Business.Resources
{
    using System.ComponentModel;

    /// <summary>
    ///     Chứa các tham số phiên bản mã nguồn cho dự án.
    /// </summary>
    public sealed class ConfigSystem
    {
        /// <summary>
        /// These are format strings. {0} is the server base address without a trailing slash,
        /// because each path starts with one. For example, string.Format(CompanyInfo, base, 12)
        /// gives base + "/Home/AboutCompany?CurComp=12".
        /// </summary>
        [Description("Mở ứng dụng")]
        public static string HomeStore => "{0}/Home/store";

        /// <summary>
        /// Same pattern, with only the {0} base address.
        /// </summary>
        [Description("link chính sách bảo mật")]
        public static string TermOfUserUrl => "{0}/home/policy";

        /// <summary>
        /// A settable static field, unlike the read-only properties around it. {0} lands inside a
        /// query parameter, so the value must be URL-escaped before formatting.
        /// </summary>
        public static string QrCodeUrl =
            "https://chart.googleapis.com/chart?chs=300x300&cht=qr&chl={0}&label=abc&message=uuu&choe=UTF-5&chld=L%7C1";
        
        /// <summary>
        /// Chi tiết khuyến mãi Detail?code={1}&{2}
        /// </summary>
        [Description("Chi tiết khuyến mãi")]
        public static string DetailPromotionUrl => "{0}/Promote/Detail?code={1}&{2}";

        /// <summary>
        /// Hợp đồng điện tử contract?{0}&bookId={1}
        /// </summary>
        [Description("Link hợp đồng điện tử")]
        public static string PassengerElectronicContactLink => "{0}/Driver/Contract?{1}&bookId={2}&Note={3}";
        
        /// <summary>
        ///     Hợp đồng điện tử contract?{0}&bookId={1}
        /// </summary>
        [Description("Link hợp đồng sử dụng cho GalteTix")]
        public static string ElectronicContactNewLink => "{0}/Driver/ContractNew?{1}&bookId={2}&Note={3}";
        
        /// <summary>
        /// Hợp đồng điện tử contract?{0}&bookId={1}
        /// </summary>
        [Description("Link hợp đồng điện tử đơn hàng")]
        public static string DeliveryPaymentReceiptLink => "{0}/Driver/ContractOrder?{1}&bookId={2}&Note={3}";

        /// <summary>
        /// Thông tin Web site công ty {0}/Home/AboutCompany?CurComp={1}
        /// </summary>
        [Description("Thông tin giới thiệu công ty")]
        public static string CompanyInfo => "{0}/Home/AboutCompany?CurComp={1}";

        /// <summary>
        /// Đăng ký lái xe
        /// </summary>
        [Description("Đăng ký lái xe")]
        public static string JoinDriverAppUrl => "{0}/Home/JoinDriver";
        
        /// <summary>
        /// Danh mục khuyến mãi {0}/km/km.htm
        /// </summary>
        [Description("Danh mục khuyến mãi")]
        public static string AdvertisePromotionUrl => "{0}/km/km.htm";

        /// <summary>
        /// Đường dẫn icon trên bản đồ {0}/{id}.png
        /// </summary>
        [Description("Đường dẫn icon trên bản đồ")]
        public static string IconOnMapUrl => "{0}/{1}.png";
        
        /// <summary>
        /// link nap tien vao vi
        /// </summary>
        [Description("Đường dẫn để nạp tiền vào ví")]
        public static string WalletInfoUrl => "{0}/Home/Notifynotenoughmoney";
        
        /// <summary>
        /// link web
        /// </summary>
        [Description("Đường dẫn để nạp tiền vào cấu hình webpage")]
        public static string UrlCommonWebpage => "{0}/WebPage/Index?companyId={1}&type={2}";
        
        /// <summary>
        /// link nạp tiền
        /// </summary>
        [Description("Đường dẫn để nạp tiền vào ví cho galtetix")]
        public static string RechargeInstructionsUrl => "{0}/card/RechargeInstructions?pb={1}";

        #region Test env

        /// <summary>
        /// Const values are copied into referencing assemblies at compile time, so changing them
        /// means rebuilding those assemblies.
        /// </summary>
        public const string TestAlteTraDomain = "test.server.example";
        public const int TestAlteTraTcpPort = 6302;
        public const int TestAlteTraHttpPort = 6308;

        /// <summary>
        /// Plain string equality: ordinal and case-sensitive, with no trimming or port handling. A
        /// null argument returns false.
        /// </summary>
        public static bool IsTestAlteTraDomain(string otherDomain) => otherDomain == TestAlteTraDomain;

        #endregion
    }
}
