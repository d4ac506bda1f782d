/*
 * Sets up a partner's branding. The caller's option becomes the shared session option and a text
 * callback is attached to it. Colours, map position, address, dashboard logo, theme style and
 * feedback hotline are then written to ResValue and ConfigParamStore. The About text is not
 * registered by Init but by InitStringByLanguage, which is private and so runs only through the
 * callback stored on the option. That callback builds Vietnamese and English paragraph arrays and
 * registers the array GetAnyLanguageString returns.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class HnCyriTraResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // There is no null fallback, so a null option makes the next line throw
            // NullReferenceException. The option must be stored first because the callback is
            // attached through SessionStore.Option.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("LogFolder", "HN_TaxiCyriTra");

            ResValue.Add("Primary", Color.FromHex("#3069BA"));
            ResValue.Add("Second", Color.FromHex("#F1BE09"));

            // Position takes latitude first, then longitude.
            ResValue.Add("DefaultLocation", new Position(20.9876748, 105.8082679));
            ResValue.Add("DefaultAddress", "Công Ty Ví Dụ - Taxi Sông Nhuệ");

            ResValue.Add("IsReactNativeVersion", true);


            // Resources.Images resolves to Shared.Business.Resources.Images, because Resources is
            // looked up from the enclosing Shared.Business namespace.
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 60,
                HeightRequest = 60,
                TintColor = Color.Transparent,
                Source = Resources.Images.DashBoardLogo,
            });

            ConfigParamStore.AppThemeConfig = new AppThemeConfig {Style = ThemeConfig.Dashboard};

            ConfigParamStore.FeedbackHotline = "02400000003";
        }

        private static void InitStringByLanguage()
        {
            // Both arrays hold three paragraphs in the same order, so edit them together to keep
            // the languages matched. The selected array, not a joined string, is stored under
            // AboutContentAll.
            string[] result = new AnyLanguage<string[]>
            {
                Vn = new[]
                {
                    "Là đơn vị vận tải hàng đầu trong lĩnh vực vận chuyển hành khách bằng Taxi, Taxi Sông Nhuệ cung cấp dịch vụ đặt xe chất lượng cao với số lượng xe hơn 1000 xe, phủ kín khắp các thành phố, thị xã và các huyện của Thành Phố Hà Nội. Với giá cước cạnh tranh trên thị trường, phong cách phục vụ chuyên nghiệp nhất nhằm đáp ứng thỏa mãn mọi nhu cầu cao nhất của quý khách hàng.",
                    "Taxi Sông Nhuệ là ứng dụng đặt xe trực tuyến giúp cho quý khách trực tiếp theo dõi xe đến đón, hành trình di chuyển, giá cước dự kiến, dễ dàng tương tác với tổng đài trong trường hợp cần hỗ trợ và giải đáp.",
                    "Taxi Sông Nhuệ rất sẵn sàng được đồng hành và phục vụ quý khách trên mọi nẻo đường."
                },
                En = new[]
                {
                    "Precursor was the leading transportation company in field passenger transport by taxi, CyriTra Taxi supply the high quality vehicle reservation service with the dominant number of almost 3000 vehicles at all 12 districts in Hanoi, with competent charge and the most professional services to response and satisfy the customer highest requirement.",
                    "CyriTra Taxi is the booking online app help customer to monitor your vehicle, itinerary and estimating your charge; sasily converse to the office for the best support and clear up queries; supply the full and perfect services with reservation.",
                    "CyriTra Taxi is always ready to be your partner and serving you on all the pathway."
                },
            }.GetAnyLanguageString();

            ResValue.Add("AboutContentAll", result);
        }
    }
}
