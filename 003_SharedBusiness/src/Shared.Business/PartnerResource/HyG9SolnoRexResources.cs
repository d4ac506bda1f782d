using Xamarin.Forms;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class HyG9SolnoRexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi DRAVOMEX");
            ResValue.Add("LogFolder", "HY_G9");
            ResValue.Add("Primary", Color.FromHex("#00B0ED"));
            ResValue.Add("Second", Color.FromHex("#EA2D2E"));
            ResValue.Add("DefaultLocation", new Position(20.853045, 106.016997));
            ResValue.Add("DefaultAddress", "Dân Tiến, Khoái Châu, Hung Yen, Vietnam");
            ResValue.Add("IsReactNativeVersion", true);
            ConfigParamStore.FeedbackHotline = "02210 000 006";
        }

        private static void InitStringByLanguage()
        {
            // GetStrings is called on the Vietnamese array with the English array as its argument.
            // Both hold five lines in the same order, so entries pair by index.
            var aboutContentAll = new string[] {

                            "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
                            "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                            "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                            "Đặt lịch trước với chúng tôi cho chuyến đi của bạn hoàn hảo hơn.",
                            "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc."
                        }.GetStrings(new[] {
                            "High Quality Vehicle - Low Charge - Professional Service.",
                            "Follow your vehicle, itinerary and estimating charge.",
                            "Easily converse to the office for the best support.",
                            "Reservation for the perfect trip.",
                            "Store your trip history for your feedback or seeking lost stuff."
                        });
            // The GetStrings result is stored as it is, with no GetAnyLanguageString step.
            ResValue.Add("AboutContentAll", aboutContentAll);
        }
    }
}
