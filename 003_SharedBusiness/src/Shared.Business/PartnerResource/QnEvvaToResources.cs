using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Config;
using Shared.Business.Resources;

namespace Shared.Business.PartnerResource
{
    public static class QnEvvaToResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The next line sets the callback through SessionStore.Option, so the caller's option
            // has to be stored here first.
            SessionStore.Option = option;
            // This assigns the method without calling it, so AboutContentAll is registered only
            // when the option later invokes the callback.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "@2021 Taxi Sao Quảng Ninh");
            ResValue.Add("LogFolder", "QN_EvvaTo");
            // Primary and Second are the two brand colours, parsed from hex RGB strings by
            // Color.FromHex.
            ResValue.Add("Primary", Color.FromHex("#034ea2"));
            ResValue.Add("Second", Color.FromHex("#ec2127"));
            // Position takes latitude first and longitude second; DefaultAddress below is the
            // matching text for this point.
            ResValue.Add("DefaultLocation", new Position(20.961895, 107.081282));
            ResValue.Add("DefaultAddress", "2 Phố Mẫu, Khu Hai, Thị xã Ví Dụ");
            // Both flags are plain booleans registered under fixed keys; their effect lies with
            // whatever reads those keys.
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);

            // The dashboard logo model is registered but marked invisible, so no size or source is
            // needed.
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                IsVisible = false,
            });

            // AspectFill fills the view and may crop the image. It is centred both ways on a white
            // background, using the core about-logo image.
            ResValue.Add("LoadScreenImage", new ImageViewModel
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Shared.Core.Resources.Images.IcAboutLogo,
                BgColor = Color.White
            });

            // The hotline is stored globally in ConfigParamStore, not in ResValue.
            ConfigParamStore.FeedbackHotline = "0200000002";
        }


        private static void InitStringByLanguage()
        {
            // One string array per language; GetAnyLanguageString turns the Vn/En pair into the
            // value stored below.
            var contents = new AnyLanguage<string[]>()
            {
                Vn = new[]
                {
                    "Là đơn vị vận tải hàng đầu trong lĩnh vực vận chuyển hành khách bằng Taxi, Sao Quảng Ninh cung cấp dịch vụ đặt xe chất lượng cao với số lượng xe hơn 1000 xe, phủ kín khắp các thành phố, thị xã và các huyện của tỉnh Quảng Ninh. Với giá cước cạnh tranh trên thị trường, phong cách phục vụ chuyên nghiệp nhất nhằm đáp ứng thỏa mãn mọi nhu cầu cao nhất của quý khách hàng.",
                    "Taxi Sao Quảng Ninh là ứng dụng đặt xe trực tuyến giúp cho quý khách trực tiếp theo dõi xe đến đón, hành trình di chuyển, giá cước dự kiến, dễ dàng tương tác với tổng đài trong trường hợp cần hỗ trợ và giải đáp.",
                    "Taxi Sao Quảng Ninh rất sẵn sàng được đồng hành và phục vụ quý khách trên mọi nẻo đường.",
                },
                En = new[]
                {
                    "Precursor was the leading transportation company in field passenger transport by taxi, Taxi Sao Quảng Ninh supply the high quality vehicle reservation service with the dominant number of almost 3000 vehicles at all 12 districts in Hanoi, with competent charge and the most professional services to response and satisfy the customer highest requirement.",
                    "Taxi Sao Quảng Ninh is the booking online app help customer to monitor your vehicle, itinerary and estimating your charge; sasily converse to the office for the best support and clear up queries; supply the full and perfect services with reservation.",
                    "Taxi Sao Quảng Ninh is always ready to be your partner and serving you on all the pathway.",
                }
            }.GetAnyLanguageString();
            // The key is added inside the callback, so it exists only after the option has invoked
            // InitStringByLanguage.
            ResValue.Add("AboutContentAll", contents);
        }
    }
}
