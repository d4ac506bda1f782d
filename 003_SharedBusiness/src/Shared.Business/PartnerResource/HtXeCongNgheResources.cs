/*
 * Configures a partner profile, setting branding at once and deferring text. Init stores the
 * option in SessionStore and wires InitStringByLanguage as its language callback. It adds colors,
 * a promotion-detail background, the default map position and address and a feature flag, then
 * writes the dashboard ThemeConfig style and a feedback hotline into ConfigParamStore. The
 * callback later adds the about paragraphs and a pick-up address format with one placeholder.
 */
using System;
using Xamarin.Forms;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class HtXeCongNgheResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Công Nghệ Việt");
            ResValue.Add("LogFolder", "HT_XeCongNghe");

            ResValue.Add("Primary", Color.FromHex("#1E7C52"));
            ResValue.Add("Second", Color.FromHex("#db281a"));
            // Colors.Primary is read when this line runs, and its value at that moment is what is
            // added.
            ResValue.Add("BgLogoPromotionDetail", Colors.Primary);
            ResValue.Add("DefaultLocation", new Position(18.3412442, 105.8743718));
            ResValue.Add("DefaultAddress", "Vincom Plaza Hà Tĩnh");
            ResValue.Add("IsReactNativeVersion", true);

            ConfigParamStore.AppThemeConfig =new AppThemeConfig() { Style = ThemeConfig.Dashboard };
            ConfigParamStore.FeedbackHotline = "19000004";
        }

        private static void InitStringByLanguage()
        {
            // Eight paragraphs per language in the same order; the fourth in each refers the user
            // to a phone line for booking help.
            var aboutContentAll = new AnyLanguage<string[]>
            {
                Vn = new[] {
                    "Xe Công Nghệ chủ yếu là xe gia đình, đa dạng loại xe.",
                    "Xe giá cước rẻ - chất lượng cao - phục vụ chuyên nghiệp",
                    "Đặt lịch trước với Xe Công Nghệ cho chuyến đi của bạn và biết trước số tiền thanh toán",
                    "Quý khách chưa cài phần mềm vẫn đặt được xe, xin gọi 19000005 để được nhân viên hỗ trợ đặt xe và cài đặt phần mềm",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc",
                    "Được hưởng các chương trình khuyến mãi của HTX Xe Công Nghệ",
                    "Mọi người có thể tăng thêm thu nhập bằng cách gia nhập xe vào HTX chúng tôi để kinh doanh Xe Công Nghệ ngoài giờ làm việc"
                },
                En = new[] {
                    "Technology vehicles are mainly family cars, diverse vehicles.",
                    "Low cost car - high quality - professional service",
                    "Schedule a ride with Technology Car in advance for your trip and know the amount in advance",
                    "If you have not installed the software, you can still book a car, please call 19000005 for assistance with booking and installing software",
                    "Track Pick-up, route, and trip price estimates",
                    "Save history for feedback or find lost items",
                    "Enjoy promotions of Technology Car Cooperative",
                    "People can increase their income by joining vehicles in our cooperative to operate Technology Vehicles outside of business hours"
                }
            };

            ResValue.Add("AboutContentAll", aboutContentAll.GetAnyLanguageString());

            // AddByLanguage takes the key, then the Vietnamese text, then the English text. Both
            // texts carry a {0} composite-format placeholder, so whoever formats them must supply
            // one argument: formatting with "A" gives "Pick up: [A]".
            ResValue.AddByLanguage<String>("SrcAddressDisplay"
                                        , "Điểm đón: [{0}]"
                                        , "Pick up: [{0}]");
        }
    }
}
