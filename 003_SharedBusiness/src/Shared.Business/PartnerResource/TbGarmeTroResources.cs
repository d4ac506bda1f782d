using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Config;
using Shared.Business.Resources;

namespace Shared.Business.PartnerResource
{
    public static class TbGarmeTroResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A null option is replaced by a fresh PartnerResourceOption, so the next line always
            // has an object to set the callback on.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Phiệt Học");
            ResValue.Add("LogFolder", "TB_GarmeTro");
            ResValue.Add("Primary", Color.FromHex("#4fae5a"));
            ResValue.Add("Second", Color.FromHex("#ed2a3a"));
            ResValue.Add("DefaultLocation", new Position(20.454412, 106.330598));
            ResValue.Add("DefaultAddress", "4 Phố Mẫu, Khu Bốn, Thị xã Ví Dụ");
            // Only IsReactNativeVersion is registered here; no hotline or image models are set.
            ResValue.Add("IsReactNativeVersion", true);
        }


        private static void InitStringByLanguage()
        {
            // GetStrings is called on the Vietnamese array with the English array as its argument.
            // Both arrays have six lines, in the same order.
            var contents = new[]
                {
                    "Xe Taxi Phiệt Học chính hãng.",
                    "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp.",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                    "Đặt lịch trước với Taxi Phiệt Học cho chuyến đi của bạn.",
                    "Lái xe bằng cả niềm tin."
                }.GetStrings(new[]
                {
                    "Genuine taxi.",
                    "High quality car - cheap price - professional service.",
                    "Track Vehicles to pick up, route and expected trip rates.",
                    "Easily interact with switchboard for best support.",
                    "Schedule ahead with Taxi Phiệt Học for your trip.",
                    "Drive with faith.",
                });
            // This runs only when the stored option invokes the callback.
            ResValue.Add("AboutContentAll", contents);
        }
    }
}
