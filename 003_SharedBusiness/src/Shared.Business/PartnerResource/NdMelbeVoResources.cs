using Shared.Business.Config;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class NdMelbeVoResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            // The option is dereferenced through SessionStore.Option right after assignment, with
            // no fallback for a null value.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Hoàng Sa Taxi");
            ResValue.Add("LogFolder", "ND_MelbeVo");
            ResValue.Add("Primary", Color.FromHex("#551f22"));
            ResValue.Add("Second", Color.FromHex("#e5b402"));
            ResValue.Add("DefaultLocation", new Position(20.436026, 106.158454));
            ResValue.Add("DefaultAddress", "Đại Lộ Đông A, TP. Nam Định, Nam Định, Việt Nam");

            // The logo reuses the shared Images.DashBoardLogo source at a fixed 80x80 size with a
            // white tint.
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Images.DashBoardLogo
            });
            ResValue.Add("IsMarkerTintColor", true);
            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("IsReactNativeVersion", true);
            ConfigParamStore.FeedbackHotline = "02280000000";
        }

        private static void InitStringByLanguage()
        {
            // Only one array is passed to GetStrings here, so this partner supplies no English
            // about text. The trailing comma after the fifth element is legal C# and adds no
            // entry.
            var AboutContentAll = StringExtended.GetStrings(new[]{
                "Hoàng Sa - Trường Sa App là ứng dụng đặt xe Taxi trực tuyến của hãng HOÀNG SA - TRƯỜNG SA TAXI.",
                "Chỉ cần một vài thao tác đơn giản khách hàng đã gọi được một chiếc Taxi và có thể trực tiếp theo dõi quá trình di chuyển của chiếc TAXI đến đón bạn.",
                "Taxi Hoàng Sa luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quý khách.",
                "HOÀNG SA - TRƯỜNG SA TAXI là đơn vị có nhiều năm kinh nghiệm trong lĩnh vực vận tải hành khách bằng TAXI với hơn 500 xe đội ngũ lái xe được đào tạo bài bản chuyên nghiệp cam kết sẽ mang đến cho quý khách hàng dịch vụ hoàn hảo tiện ích nhanh chóng an toàn với giá cước cạnh tranh.",
                "HOÀNG SA - TRƯỜNG SA TAXI hân hạnh phục vụ quý khách.",
            });

            ResValue.Add("AboutContentAll", AboutContentAll);
        }
    }
}
