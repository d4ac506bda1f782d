using Shared.Business.Config;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.PartnerResource
{
    public static class HnLormeNexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // There is no null fallback. A null option throws NullReferenceException on the
            // following line, after SessionStore.Option has already been set to null.
            Storage.SessionStore.Option = option;
            Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "@2021 Taxi LormeNex");
            ResValue.Add("LogFolder", "HN_LormeNex");
            ResValue.Add("Primary", Color.FromHex("#007DC6"));
            ResValue.Add("Second", Color.FromHex("#ed1c24"));
            ResValue.Add("IsMarkerTintColor", true);
            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("DefaultLocation", new Position(21.257583, 105.847115));
            ResValue.Add("DefaultAddress", "Số 2 Đường Mẫu, Huyện Mẫu, Tp.Hà Nội");
            ResValue.Add("IsReactNativeVersion", true);
            // Registered rather than omitted, so the DashboardLogo key exists but describes a
            // hidden image with no source.
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                IsVisible = false,
            });

            ConfigParamStore.FeedbackHotline = "0400000001";
        }

        private static void InitStringByLanguage()
        {
            // Paragraph order matches between languages, and the trailing spaces in the last
            // entries are part of the stored text.
            string[] result = new AnyLanguage<string[]>
            {
                Vn = new []
                {
                    "Taxi LormeNex là ứng dụng đặt taxi trực tuyến của hãng Taxi LormeNex, chỉ cần một vài thao tác đơn giản để gọi một chiếc Taxi và có thể trực tiếp theo dõi quá trình chiếc taxi đến đón bạn trên màn hình ứng dụng. Phần mềm sử dụng trên hệ điều hành IOS và Android được phát triển bởi Taxi LormeNex.",
                    "Taxi LormeNex là đơn vị vận tải hàng đầu trong lĩnh vực vận chuyển khách bằng Taxi tại Thủ đô Hà Nội với hơn 1000 xe và đội ngũ lái xe được đào tạo bài bản, chuyên nghiệp. Taxi LormeNex cam kết sẽ mang đến cho Quý khách hàng những dịch vụ hoàn hảo: tiện ích, nhanh chóng, an toàn với giá cước cạnh tranh.",
                    "Taxi LormeNex hân hạnh được phục vụ Quý khách! "
                },
                En = new []
                {
                    "Taxi LormeNex is an online taxi application of Taxi LormeNex, just a few simple steps to call a taxi and can directly monitor the taxi to pick you up on the application screen. Software used on IOS and Android operating systems developed by Taxi LormeNex.",
                    "Taxi LormeNex is the leading transporter in the field of transporting passengers by Taxi in Hanoi Capital with more than 1000 cars and professionally trained drivers. Taxi LormeNex commits to bring customers perfect services: convenient, fast and safe with competitive rates.",
                    "Taxi LormeNex is pleased to serve you! "
                }
            }.GetAnyLanguageString();
            
            ResValue.Add("AboutContentAll", result);
        }
    }
}
