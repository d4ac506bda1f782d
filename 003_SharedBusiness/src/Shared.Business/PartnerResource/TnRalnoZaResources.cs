/*
 * Stores the given option on SessionStore, attaches InitStringByLanguage to it, and adds branding,
 * colours, default location and address, flags and the feedback hotline. Init does not add the
 * about text itself. That text only reaches ResValue when the callback held on SessionStore.Option
 * is invoked.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    #region TnRalnoZaResources
    
    public static class TnRalnoZaResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // option has no default value and no null fallback, so it must be non-null: the next
            // line dereferences it.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            
            ResValue.Add(nameof(StringKey.AboutCopyright), "Taxi Thái Nguyên");

            ResValue.Add(nameof(StringKey.LogFolder), "TN_RalnoZa");

            ResValue.Add(nameof(StringKey.Primary), Color.FromHex("#01921b"));

            ResValue.Add(nameof(StringKey.Second), Color.FromHex("#d42233"));

            ResValue.Add(nameof(StringKey.DefaultLocation), new Position(21.44675, 105.86086));

            ResValue.Add(nameof(StringKey.DefaultAddress), "Bệnh Viện C, Trần Hưng Đạo, Cải Đan, Sông Công");
            
            ResValue.Add(nameof(StringKey.IsReactNativeVersion), true);
            
            ResValue.Add(nameof(StringKey.IsMarkerTintColor), true);

            ConfigParamStore.FeedbackHotline = "02809000001";
        }

        /// <summary>
        /// Builds the Vn/En about text, five lines in each language, through GetAnyLanguageString
        /// and stores it under AboutContentAll. Because it runs as a callback, the text is resolved
        /// when the callback is called rather than when Init runs.
        /// </summary>
        private static void InitStringByLanguage()
        {
            var value = Strings.GetAnyLanguageString(new AnyLanguage<string[]>
            {
                Vn = new[]
                {
                    "  Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
                    "  Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                    "  Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                    "  Đặt lịch trước với Thái Nguyên Taxi cho chuyến đi của bạn.",
                    "  Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc."
                },
                En = new[]
                {
                    "  High quality car - cheap price - professional service.",
                    "  Track Vehicles to pick up, route and expected trip rates.", "  Easily interact with switchboard for best support.",
                    "  Schedule ahead with Thái Nguyên Taxi for your trip.",
                    "  Save history to respond or find lost items."
                }
            });
            
            ResValue.Add(nameof(StringKey.AboutContentAll), value);
        }
    }
    
    #endregion
}
