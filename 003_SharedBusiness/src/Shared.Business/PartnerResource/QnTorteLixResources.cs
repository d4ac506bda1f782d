using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Config;
using Shared.Business.Resources;

namespace Shared.Business.PartnerResource
{
    public static class QnTorteLixResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The option must be stored before the next line sets its callback through
            // SessionStore.Option.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Phú Bình");
            ResValue.Add("LogFolder", "QN_TorteLix");
            ResValue.Add("Primary", Color.FromHex("#0f8e49"));
            ResValue.Add("Second", Color.FromHex("#c81e26"));
            // The coordinates are latitude then longitude, as Position expects.
            ResValue.Add("DefaultLocation", new Position(21.0364841, 106.771991));
            ResValue.Add("DefaultAddress", "1 Phố Mẫu, Khu Một, Thị xã Ví Dụ");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);

            // This replaces ConfigParamStore.AppThemeConfig with a new config whose Style is
            // ThemeConfig.Dashboard, so it affects the whole app, not just ResValue keys.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig
            {
                Style = ThemeConfig.Dashboard
            };
            // The hotline number is a string, so leading zeros are kept.
            ConfigParamStore.FeedbackHotline = "0200000001";
        }


        private static void InitStringByLanguage()
        {
            // Each language array begins with a heading line followed by lines that start with "-
            // ". The bullet marks are part of the strings themselves.
            var contents = new AnyLanguage<string[]>()
            {
                Vn = new[]
                {
                     "Taxi Phú Bình là ứng dụng đặt xe taxi chuyên nghiệp:",
                    "- Đặt xe nhanh chóng chỉ bằng 2 lần chạm",
                    "- Không cần chọn điểm đến",
                    "- Lượng xe bao phủ rộng khắp các tỉnh thành",
                    "- Lái xe taxi chính thống, chuyên nghiệp",
                },
                En = new[]
                {
                    "TorteLix Taxi is a professional taxi booking application:",
                    "- Book your car quickly with just 2 touches",
                    "- No need to choose a destination",
                    "- The number of vehicles covered throughout the provinces",
                    "- Orthodox and professional taxi drivers",
                }
            }.GetAnyLanguageString();
            // The About text is registered only when the callback runs, not during Init.
            ResValue.Add("AboutContentAll", contents);
        }
    }
}
