/*
 * Configures one partner. It stores the caller's option in the session and attaches InitLanguage
 * as the about-text builder. It then registers branding values and map defaults, sets the
 * dashboard theme and sets the feedback hotline. The about text is produced only when the stored
 * delegate runs, not during Init.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
namespace Shared.Business.PartnerResource
{
    public static class CmValbeTraResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The option is stored as passed, with no fallback, and the next line writes to it.
            // Callers must therefore supply a non-null option.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitLanguage;

            ResValue.Add("AboutCopyright", "Đất Mũi");
            ResValue.Add("LogFolder", "CM_ValbeTra");
            ResValue.Add("Primary", Color.FromHex("#1284c1"));
            ResValue.Add("Second", Color.FromHex("#d72727"));

            ResValue.Add("DefaultLocation", new Position(9.17464, 105.179954));
            ResValue.Add("DefaultAddress", "3 Example Street, Example City");
            ResValue.Add("IsReactNativeVersion", true);
            // Replaces the whole AppThemeConfig object with a new one whose Style is Dashboard.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig { Style = ThemeConfig.Dashboard };

            Config.ConfigParamStore.FeedbackHotline = "0200000003";
        }

        private static void InitLanguage()
        {
            // Six entries per language, in matching order. Each entry begins with a space, and
            // that space is kept in the stored strings.
            string[] strings = new AnyLanguage<string[]>()
            {
                Vn = new string[] { " XE MỚI - GIÁ RẺ",
                                    " AN TOÀN – CHẤT LƯỢNG – MỌI LÚC – MỌI NƠI",
                                    " Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                                    " Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                                    " Đặt lịch trước với Đất Mũi Taxi cho chuyến đi của bạn",
                                    " Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc"
                },
                En =
                new string[] { " NEW CAR - CHEAP PRICE",
                               " SAFETY - QUALITY - EVERY TIME - EVERYWHERE",
                               " Track Vehicles to pick up, route and expected trip rates",
                               " Easily interact with switchboard for best support",
                               " Advance booking with ValbeTra Taxi for your trip",
                               " Save history to respond or find lost items"
                              }
            }.GetAnyLanguageString();
            ResValue.Add("AboutContentAll", strings);
        }
    }
}
