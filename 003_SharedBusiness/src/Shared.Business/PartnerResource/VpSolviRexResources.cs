/*
 * Makes the passed option SessionStore.Option and attaches InitStringByLanguage as its callback.
 * It then gives ResValue branding text, colours, default position and address, and three flags,
 * and sets the feedback hotline on ConfigParamStore. The about text only reaches ResValue when
 * that callback runs.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    #region VpSolviRexResources
    public static class VpSolviRexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // option must be non-null: it has no default value, and the next line dereferences it.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            
            ResValue.Add(nameof(StringKey.AboutCopyright), "@Taxi Ngọc Lan");

            ResValue.Add(nameof(StringKey.LogFolder), "VP_SolviRex");

            ResValue.Add(nameof(StringKey.Primary), Color.FromHex("#00a651"));

            ResValue.Add(nameof(StringKey.Second), Color.FromHex("#f15a22"));

            ResValue.Add(nameof(StringKey.DefaultLocation), new Position(21.254088749016514, 105.48576695345572));

            ResValue.Add(nameof(StringKey.DefaultAddress), "Số 1 Đường Mẫu, Vĩnh Tường, Vĩnh Phúc");

            ResValue.Add(nameof(StringKey.IsReactNativeVersion), true);

            // Marker tint is enabled here, and vehicle tint is explicitly disabled two lines
            // below.
            ResValue.Add(nameof(StringKey.IsMarkerTintColor), true);

            ResValue.Add(nameof(StringKey.IsVehicleTintColor), false);

            ConfigParamStore.FeedbackHotline = "02119000002";
        }

        private static void InitStringByLanguage()
        {
            // GetStrings receives the Vietnamese lines first and the English lines second, six of
            // each in the same order. The combined result is what AboutContentAll holds.
            var value = StringExtended.GetStrings(new[]
                {
                    "Xe Taxi Ngọc Lan.",
                    "Xe giá cước rẻ - chất lượng cao - phục vụ chuyên nghiệp",
                    "Theo dõi xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                    "Đặt lịch trước với Taxi Ngọc Lan cho chuyến đi của bạn",
                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc"
                },
                 new[]
                {
                    "Taxi SolviRex.", "High quality car - cheap price - professional service",
                    "Track the vehicle to pick up, route and trip cost estimates",
                    "Easily interact with call center for best support",
                    "Book in advance with Taxi SolviRex for your trip", "Save history for feedback or find lost items"
                });
            ResValue.Add(nameof(StringKey.AboutContentAll), value);
        }
    }
    #endregion
}
