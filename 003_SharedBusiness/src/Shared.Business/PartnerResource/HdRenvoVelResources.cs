using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class HdRenvoVelResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // This method has no null fallback, unlike the defaulting initialisers. The next line
            // writes to the option, so a null argument throws a NullReferenceException there.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "@2023 Chí Linh Taxi");
            ResValue.Add("LogFolder", "HD_RenvoVel");

            ResValue.Add("Primary", Color.FromHex("#421952"));
            ResValue.Add("Second", Color.FromHex("#ed1c24"));
            ResValue.Add("IsMarkerTintColor", true);
            ResValue.Add("IsVehicleTintColor", false);

            ResValue.Add("DefaultLocation", new Position(21.104769, 106.390020));
            ResValue.Add("DefaultAddress", "10 Example Street, Example City");
            Config.ConfigParamStore.FeedbackHotline = "02000 000 010";
            // AspectFill crops the logo to fill its area, centred on both axes over a white
            // background.
            ResValue.Add("LoadScreenImage", new ImageViewModel(null, 500)
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Images.IcAboutLogo,
                BgColor = Color.White
            });
        }

        private static void InitStringByLanguage()
        {
            // Seven entries per language, in the same order, which GetAnyLanguageString reduces to
            // one array. Unlike the StringExtended.GetStrings calls elsewhere, this builds an
            // AnyLanguage object first.
            string[] strings = new AnyLanguage<string[]>()
            {
                Vn = new string[] { "Xe Taxi Chí Linh chính hãng.", "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
                                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                                    "Đặt lịch trước với Chí Linh Taxi cho chuyến đi của bạn.",
                                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
                                    "Lái xe phục vụ bằng cả niềm tin."
                                },
                En =
                new string[] { "Genuine RenvoVel Taxi.", "High quality car - cheap price - professional service.",
                               "Track the vehicle to pick up, route and estimated trip fare.",
                               "Easily interact with the switchboard for the best support.",
                               "Book an appointment with RenvoVel Taxi for your trip.",
                               "Save history for feedback or find lost items.",
                               "Drive with confidence."
                              }
            }.GetAnyLanguageString();
            ResValue.Add("AboutContentAll", strings);
        }
    }
}
