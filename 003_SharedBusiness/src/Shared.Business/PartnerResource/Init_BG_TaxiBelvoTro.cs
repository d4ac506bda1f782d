/*
 * Configures the Taxi Hương Giang partner, whose English and Chinese text names the brand
 * BelvoTro. Init installs the session option, tags it with the TaxiBelvoTro system type and
 * registers the language callback. It then fills the resource store with branding names, colours,
 * a default map position and address, a white-tinted 80 by 80 dashboard logo, the marker-tint
 * flag, the feedback hotline and a sign-in background name. The callback adds a slogan, a long
 * About body, a header and a footer, each in Vietnamese, English and Chinese.
 */
using Xamarin.Forms;
using Shared.Core.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Business.Config;
using Shared.Core.Interface;
using Shared.Connect.Constant;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business.PartnerResource
{
    public static class BgBelvoTroResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A passed-in option is reused and modified in place; only null yields a new default
            // instance.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.SystemType = SystemType.TaxiBelvoTro;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            // About
            ResValue.Add("AboutCopyright", "Taxi Hương Giang");
            ResValue.Add("LogFolder", "BG_BelvoTro");

            // Color
            ResValue.Add("Primary", Color.FromHex("#d92024"));
            ResValue.Add("Second", Color.FromHex("#0c0202"));
            ResValue.Add("FlagBorder", Color.White);

            // Map
            ResValue.Add("DefaultLocation", new Xamarin.Forms.GoogleMaps.Position(21.27641688369737, 106.19274248913722));
            ResValue.Add("DefaultAddress", "2 Sample Street, Sample Ward, Bắc Giang, Vietnam");

            // Menu
            var gsColor = "DashboardLogo";
            // The logo is requested at 80 by 80 with a white tint, where the AlteTra setup uses 60
            // by 60 and a transparent tint.
            var imageLogo = new ImageViewModel { WidthRequest = 80, HeightRequest = 80, TintColor = Color.White, Source = Resources.Images.DashBoardLogo };
            ResValue.Add(gsColor, imageLogo);

            // Map pin
            ResValue.Add("IsMarkerTintColor", true);

            ConfigParamStore.FeedbackHotline = "19000202";

            //Splash
            ResValue.Add("BgSignin", "login_bg");
        }

        /// <summary>
        /// Init never calls this method, so none of the keys it adds exist in the store until the
        /// stored callback is invoked.
        /// </summary>
        static void InitStringByLanguage()
        {
            // The three variants are passed in a fixed order: Vietnamese, English, Chinese. Every
            // call and array in this method keeps that same order.
            ResValue.Add("SloganName", Strings.GetDefaultString(
				   "GỌI LÀ CÓ!",
				   "CALL IS YES!", 
				   "电话是肯定的!"));

            // Three index-aligned arrays of eleven entries each. Long paragraphs are split into
            // literals joined with +, which still form a single element. For example, the opening
            // Vietnamese paragraph is three literals but counts as entry one, keeping it opposite
            // the English and Chinese openings. Adding or removing a line in one array without the
            // others would push every later entry out of step.
            var transValue = StringExtended.GetStrings(
                                                      new string[] { 
														  "Thương hiệu Taxi Hương Giang 19000202 chính thức ra mắt thị trường với tiêu chí \"NHANH-TIẾT KIỆM-CHUYÊN NGHIỆP\", " +
														  "hướng đến mục tiêu trở thành hãng taxi uy tín, chất lượng và nhận được sự tin yêu hàng đầu của mọi khách hàng " +
														  "trong và ngoài tỉnh Bắc Giang.", 
														  "Hương Giang tự hào là hãng taxi ở Bắc Giang có những ưu điểm vượt trội, mang tính cạnh tranh so với các hãng khác:", 
														  "+ Đội ngũ lái xe chuyên nghiệp, tận tình, giàu kinh nghiệp và được đào tạo bài bản.", 
														  "+ Trung tâm điều hành nhiệt tình, chu đáo, đáp ứng ưu cầu di chuyển 24/24.", 
														  "+ Ưu đãi hấp dẫn theo sát hành trình của mọi khách hàng.", 
														  "+ Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
                                                          "APP chăm sóc khách hàng dễ sử dụng và đảm bảo cho quý khách hàng có thể:", 
														  "• Theo dõi xe đến đón, biển số xe, lộ trình xe và dự kiến giá cước chuyến đi", 
														  "• Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất", 
														  "• Đặt lịch trước với Taxi Hương Giang cho chuyến đi của bạn", 
														  "• Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc" },
                                                      new string[] { 
														  "BelvoTro Taxi brand 19000202 officially launched to the market with the criterion of "+
														  "\"FAST-SAVE-PROFESSIONAL\", aiming to become a reputable, quality taxi company and receive the top trust of "+
														  "customers. all customers inside and outside Bac Giang province.", 
														  "BelvoTro is proud to be a taxi company in Bac Giang with outstanding and competitive advantages compared "+
														  "to other firms:", 
														  "+ Professional, dedicated, experienced and well-trained team of drivers.", 
														  "+ The operation center is enthusiastic, attentive, meeting the needs of moving 24/24.", 
														  "+ Attractive offers that follow every customer's journey.", 
														  "+ High quality car - cheap price - professional service",
                                                          "Customer care APP is easy to use and ensures that customers can:", 
														  ". Track incoming vehicles, license plates, vehicle routes and estimated trip fare", 
														  ". Easily interact with the switchboard for the best support", 
														  ". Book an appointment with Taxi BelvoTro for your trip", 
														  ". Save history for feedback or finding lost items" },
                                                      new string[] { 
														  "出租车Taxi Huong Giang牌19000202正式上市，以“快速-节省-专业”为准则，立志成为一家有信誉、有品质的出租车公司，赢得客户的高度信赖. " +
														  "北江省内外的所有客户.", 
														  "Taxi BelvoTro 很自豪能够成为北江的一家出租车公司，与其他公司相比，它具有突出的竞争优势：",
                                                          "+ 专业、敬业、经验丰富且训练有素的司机团队.",
														  "+ 运营中心热情、周到，满足24/24搬家需求.", 
														  "+ 具有吸引力的优惠，可跟随每位客户的旅程.",
                                                          "+ 优质汽车-便宜的价格-专业的服务",
                                                          "客户关怀APP简单易用，确保客户可以：",
                                                          ". 跟踪来往车辆、车牌、车辆路线和估计的行程费用",
                                                          ". 轻松与总机交互以获得最佳支持",
                                                          ". 为您的旅行预约 Taxi BelvoTro",
                                                          ". 保存历史反馈或寻找丢失的物品" });

            // The whole three-language result is stored under one key, the same AboutContentAll
            // key the Bông Sen Vàng setup uses.
            ResValue.Add("AboutContentAll", transValue);

            // The header and the footer are each one three-language value under their own key,
            // built the same way as the slogan.
            ResValue.Add("AboutSubHeader", Strings.GetDefaultString(
								"Taxi Hương Giang xin kính gửi lời chào và lời chúc sức khỏe đến quý khách hàng!",
								"Taxi BelvoTro would like to send greetings and best wishes to customers!",
								"Taxi BelvoTro 向客户致以问候和良好的祝愿!"));

            ResValue.Add("AboutSubFooter", Strings.GetDefaultString(
								" Chúng tôi rất mong nhận được phản hồi của quý khách để nâng cao chất lượng dịch vụ.",
								"We look forward to receiving your feedback to improve the quality of our services.",
								"我们期待收到您的反馈，以提高我们的服务质量."));
        }
    }
}
