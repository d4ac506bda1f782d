using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Config;
using Shared.Business.Resources;

namespace Shared.Business.PartnerResource
{
    public static class ThCybeVioResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            // The callback is attached, not called; AboutContentAll is absent until the option
            // invokes it.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Bắc Trung Nam Taxi");
            ResValue.Add("LogFolder", "TH_CybeVio");
            // These hex strings are uppercase; Color.FromHex accepts either case.
            ResValue.Add("Primary", Color.FromHex("#00529C"));
            ResValue.Add("Second", Color.FromHex("#F1BE09"));
            // Latitude first, then longitude, matching the Position constructor.
            ResValue.Add("DefaultLocation", new Position(19.807697, 105.776752));
            ResValue.Add("DefaultAddress", "6 Phố Mẫu, Khu Sáu, Thị xã Ví Dụ");
            ResValue.Add("IsReactNativeVersion", true);
            // Both flags are set to true here.
            ResValue.Add("IsMarkerTintColor", true);

            // This replaces the global theme config with one whose Style is Dashboard.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig
            {
                Style = ThemeConfig.Dashboard
            };
            // The hotline lives in ConfigParamStore, separate from the ResValue keys above.
            ConfigParamStore.FeedbackHotline = "0300000005";
        }


        private static void InitStringByLanguage()
        {
            // Each array holds three paragraphs in the same order, so the two languages line up
            // one to one.
            var contents = new AnyLanguage<string[]>()
            {
                Vn = new[]
                {
                    "Taxi Bắc Trung Nam là ứng dụng đặt taxi trực tuyến, chỉ cần một vài thao tác đơn giản để gọi một chiếc Taxi và có thể trực tiếp theo dõi quá trình chiếc taxi đến đón bạn trên màn hình ứng dụng. Phần mềm sử dụng trên hệ điều hành IOS và Android được phát triển bởi BắcTrungNam Thanh Hóa.",
                    "Taxi Bắc Trung Nam là đơn vị vận tải hàng đầu trong lĩnh vực vận chuyển khách bằng Taxi tại Thanh Hóa với đội ngũ lái xe được đào tạo bài bản, chuyên nghiệp. Taxi Bắc Trung Nam cam kết sẽ mang đến cho Quý khách hàng những dịch vụ hoàn hảo: tiện ích, nhanh chóng, an toàn với giá cước cạnh tranh.",
                    "Taxi Bắc Trung Nam hân hạnh được phục vụ Quý khách!",
                },
                En = new[]
                {
                    "CybeVio Taxi is an online taxi booking application, it only takes a few simple steps to order a Taxi and can directly track the process of the taxi coming to pick you up on the application screen. Software used on IOS and Android operating systems developed by CybeVio Thanh Hoa.",
                    "CybeVio Taxi is a leading transport company in the field of passenger transportation by Taxi in Thanh Hoa with a team of well-trained and professional drivers. CybeVio Taxi is committed to providing customers with perfect services: convenient, fast, safe with competitive rates.",
                    "CybeVio Taxi is pleased to serve you!",
                }
            }.GetAnyLanguageString();
            // The result of GetAnyLanguageString is stored under the same key as in the other
            // partner classes.
            ResValue.Add("AboutContentAll", contents);
        }
    }
}
