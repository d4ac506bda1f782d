/*
 * Configures a partner with a large set of localised text. Init falls back to a new option when
 * none is passed and attaches InitStringByLanguage as the option's callback. It then writes
 * colours, a flag border, map defaults, a tinted dashboard logo, a full-screen load image and the
 * marker flag into ResValue, and selects the GalteTixDashboard theme. The primary colour is held
 * in a local so the load-screen background matches it. The callback, run only through the option,
 * registers the About body, header and footer, section titles, a destination button label, a
 * feedback button label and two onboarding titles. Each is built from Vietnamese text with an
 * English and sometimes a Chinese alternative.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using ImageResources = Shared.Business.Resources.Images;

namespace Shared.Business.PartnerResource
{
    public static class HnGalteTixResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A null option is replaced by a new one, so the callback assignment never
            // dereferences null.
            Storage.SessionStore.Option = option ?? new PartnerResourceOption();
            Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "GalteTix");
            ResValue.Add("LogFolder", "HN_GalteTix");

            // Kept in a variable because it is registered as Primary and reused as the load-screen
            // background; changing it here updates both.
            var primaryColor = Color.FromHex("#293895");
            ResValue.Add("Primary", primaryColor);
            ResValue.Add("Second", Color.FromHex("#f7302f"));
            ResValue.Add("FlagBorder", Color.White);

            ResValue.Add("DefaultLocation", new Position(21.0078290, 105.7999893));
            ResValue.Add("DefaultAddress", "Số 1 Phố Mẫu, Quận Mẫu, Hà Nội");

            // The 100×100 size and white tint apply to the same DashBoardLogo image that the load
            // screen below uses.
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 100,
                HeightRequest = 100,
                TintColor = Color.White,
                Source = ImageResources.DashBoardLogo,
            });

            // AspectFill scales the logo to fill its area, clipping where the aspect ratios
            // differ. It is centred over the primary-colour background.
            ResValue.Add("LoadScreenImage", new ImageViewModel
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = ImageResources.DashBoardLogo,
                BgColor = primaryColor,
            });

            ResValue.Add("IsMarkerTintColor", true);

            // Selects the partner-specific dashboard theme style on the global config object.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig {Style = ThemeConfig.GalteTixDashboard};
        }

        /// <summary>
        /// Not called from Init but stored as the option's callback. Every value below is rebuilt
        /// each time the callback runs, not once at startup.
        /// </summary>
        private static void InitStringByLanguage()
        {
            // Eight Vietnamese lines pair by position with eight English ones. The dash-prefixed
            // lines follow the "You can" entry in both languages, so order matters.
            ResValue.Add("AboutContentAll", StringExtended.GetStrings(new[]
            {
                "GalteTix phục vụ mọi nhu cầu đi lại của Quý khách hàng từ đi sân bay, hội họp, đi chơi, đi làm, đi học, ... dù là ban ngày, hay ban đêm. Bất cứ lúc nào bạn cũng có thể đặt được xe một cách nhanh chóng và được các bác tài hộ tống tới điểm đến một cách an toàn.",
                "Các dịch vụ của GalteTix luôn đặt sự an toàn của khách hàng là ưu tiên hàng đầu với dịch vụ tận tâm, chuyên nghiệp sứ mệnh của GalteTix mang lại những trải nghiệm tuyệt vời nhất trên mỗi chuyến đi",
                "Quý khách hàng có thể sử dụng app dễ dàng khi tải về điện thoại, thủ tục đăng kí đơn giản và qua 1-2 bước thao tác đã có thể đặt được ngay chuyến đi của mình.  Hãy yên tâm rằng bạn sẽ luôn có đầy đủ mọi truy cập thông tin cần thiết để bắt đầu chuyến đi như điểm đón, điểm đến, giá cước và tài xế của bạn.",
                "Bạn có thể:",
                "- Đánh giá tài xế sau mỗi chuyến đi giúp chúng tôi nâng cao chất lượng dịch vụ cho bạn và các hành khách khác tốt hơn mỗi ngày.",
                "- Theo dõi tiến độ của chiếc xe của bạn trên bản đồ địa phương từ điểm đi tới điểm đến.",
                "- Ghi chú cho lái xe trước. Điều này đặc biệt thuận tiện nếu bạn đặt một chuyến xe cho người khác hoặc đi du lịch với thú cưng muốn cảnh báo người lái xe của bạn về nó.",
                "- Thanh toán đơn giản, nhanh chóng thông qua hệ thống thanh toán trực tuyến đa dạng (Ví điện tử, thẻ ATM, thẻ tín dụng, ibanking, QR...)"
            }, new[]
            {
                "GalteTix serves all of our customers' travel needs from going to the airport, meeting, going out, going to work, going to school, ... whether it's day or night. Anytime you can book a car quickly and be escorted to the destination safely by the drivers.",
                "GalteTix's services always put the safety of customers as the top priority with dedicated and professional service, GalteTix's mission to bring the best experiences on every trip,",
                "Customers can use the app easily when downloading to their phones, the registration process is simple, and after 1-2 steps, you can book your trip right away. Rest assured that you will always have Full access to all the information you need to start your trip like pick-up point, destination, fares and your driver.",
                "You can:",
                "- Evaluating drivers after each trip helps us to improve the service quality for you and other passengers better every day.",
                "- Track your vehicle's progress on a local map from origin to destination.",
                "- Note to drivers in advance. This is especially handy if you're booking a ride for someone else or traveling with a pet that wants to warn your driver about it.",
                "- Simple and fast payment through various online payment systems (e-wallets, ATM cards, credit cards, ibanking, QR...)"
            }));

            // GetDefaultString is called on the Vietnamese literal itself, and its argument is the
            // English alternative. Calls further down pass Chinese as a third argument.
            ResValue.Add("AboutSubHeader", "GalteTix là nền tảng đặt xe công nghê do người Việt Nam sáng lập với sứ mệnh mang lại 1 giải pháp giải quyết nhu cầu di chuyển cho khách hàng một cách nhanh chóng, dễ dàng và tiết kiệm chi phí, đi cùng với đó là chất lượng phục vụ và dịch vụ tận tâm, chuyên nghiệp, đặt sự hài lòng của khách hàng là trọng tâm"
                .GetDefaultString("GalteTix is a technology car booking platform founded by Vietnamese with the mission of providing a solution to solve transportation needs for customers quickly, easily and cost-effectively, along with high quality. Service quality and dedicated, professional service, putting customer satisfaction as the focus"));

            ResValue.Add("AboutSubFooter", "GalteTix luôn luôn nỗ lực và tận tâm để mang tới 1 sản phẩm đặt xe công nghệ mang lại sự hài lòng nhất cho khách hàng, bởi nếu bạn hài lòng, chúng tôi mới hạnh phúc trên mỗi chặng đường của mình."
                .GetDefaultString("GalteTix always strives and is dedicated to bring a technology car booking product that brings the most satisfaction to customers, because if you are satisfied, we will be happy every step of the way."));

            // Only an English alternative is given here, unlike the promotion and bonus titles
            // that follow.
            ResValue.Add("PlacePriorityTitle", "Gợi ý dành cho bạn".GetDefaultString("Suggestions for you"));

            ResValue.Add("PromoteCampaignTitle",
                "Dành riêng cho bạn".GetDefaultString("Exclusively for you", "专为你"));

            ResValue.Add("BonusTitle",
                "Khuyến mãi nổi bật".GetDefaultString("Highlight promotion", "重点促销"));

            // Destination entry button label, with an English alternative only.
            ResValue.Add("BookSelectedAddressToBtn",
                "Nhập điểm đến của bạn".GetDefaultString("Set end your point"));

            ResValue.Add("SFeedbackButton",
                "Góp ý thêm cho GalteTix nhé!".GetDefaultString("Send feedback to GalteTix!", "向 GalteTix 发送反馈!"));


            // The <br> markers sit at matching points in all three variants, giving three segments
            // each; keep them aligned when editing.
            ResValue.Add("BoardingTitle1",
                "DÙ NẮNG HAY MƯA,<br> DÙ TRƯA HAY TỐI,<br> GALTETIX LUÔN BÊN BẠN"
                    .GetDefaultString("SUNNY OR RAINY,<br> DAY OR NIGHT,<br> GALTETIX ALWAYS WITH YOU",
                        "晴天或雨天，<br> 白天或黑夜，<br> GALTETIX 始终与您同在"));

            // Same <br> convention, giving two segments in each language.
            ResValue.Add("BoardingTitle5",
                "GalteTix - DỊCH VỤ ĐẶT XE <br> CÔNG NGHỆ HOÀN TOÀN MỚI"
                    .GetDefaultString("GalteTix - CAR BOOKING SERVICE <br> ALL NEW TECHNOLOGY",
                        "GalteTix - 订车服务 <br> 全新科技"));
        }
    }
}
