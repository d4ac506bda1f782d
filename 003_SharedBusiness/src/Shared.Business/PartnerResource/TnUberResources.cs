/*
 * Registers this partner's log folder, bilingual about text, theme colours, default map position
 * and address, and two flags in ResValue, then sets the global feedback hotline. The about text is
 * resolved once inside Init. SessionStore.Option is neither read nor set here, and this partner
 * adds no AboutCopyright entry.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;
using Shared.Core.Resources;
using Shared.Core.UI;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    #region TnUberResources
    public static class TnUberResources
    {
        public static void Init(ResourceDictionary resource, PartnerResourceOption option = null)
        {
            ResValue.Add(nameof(StringKey.LogFolder), "TN_Uber");
            // The Vn and En arrays must line up: both hold three sentences in the same order.
            ResValue.Add(nameof(StringKey.AboutContentAll), Strings.GetAnyLanguageString(new AnyLanguage<string[]>
            {
                Vn = new[]
                {
                    "Đặt Xe Thái Nguyên là ứng dụng gọi xe Taxi nhanh nhất trên địa bàn tỉnh Thái Nguyên.",
                    "Trên ứng dụng hành khách có thể chọn loại xe, theo dõi xe đến đón, lộ trình cước chuyến đi.",
                    "Hành khách có thể lưu lại lịch sử chuyến đi để phản hồi hoặc tìm đồ thất lạc trên xe."
                },
                En = new[]
                {
                    "Booking RalnoZa is the fastest taxi booking application in RalnoZa province.",
                    "On the application, passengers can choose the type of vehicle, track the vehicle to pick up, the trip itinerary.",
                    "Passengers can save trip history for feedback or find lost items in the vehicle."
                }
            }));


            ResValue.Add(nameof(StringKey.Primary), Color.FromHex("#414190"));

            ResValue.Add(nameof(StringKey.Second), Color.FromHex("#efc634"));

            // Latitude first, then longitude.
            ResValue.Add(nameof(StringKey.DefaultLocation), new Position(21.57625, 105.818205));

            ResValue.Add(nameof(StringKey.DefaultAddress), "Tân Thịnh, Tp. Thái Nguyên, Thái Nguyên");

            ResValue.Add(nameof(StringKey.IsReactNativeVersion), true);

            // Added as false here, while this partner does not set IsMarkerTintColor at all.
            ResValue.Add(nameof(StringKey.IsVehicleTintColor), false);

            ConfigParamStore.FeedbackHotline = "19009999";
        }
    }
    #endregion
}
