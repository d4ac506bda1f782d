/*
 * Configures a partner whose option may be omitted. A new PartnerResourceOption is created when
 * none is passed, then the text callback and the GPlus system type are set on it. After that,
 * colours, map defaults, dashboard logo and display flags go into ResValue. Localised strings are
 * registered separately by InitStringByLanguage, which is reachable only through the callback on
 * the shared option. It adds a seven-line About list built from paired Vietnamese and English
 * arrays, and a sign-in title with Vietnamese, English and Chinese variants.
 */
using Shared.Business.Resources;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using ImageResources = Shared.Business.Resources.Images;

namespace Shared.Business.PartnerResource
{
    public static class HnG7Resources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // The null-coalescing default guarantees the next two assignments have an object to
            // write to. A caller's option is kept by reference and modified, so the caller sees
            // the callback and SystemType changes.
            Storage.SessionStore.Option = option ?? new PartnerResourceOption();
            Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            // Any SystemType the caller had set on the option is overwritten with GPlus.
            Storage.SessionStore.Option.SystemType = Connect.Constant.SystemType.GPlus;

            ResValue.Add("AboutCopyright", "©2023 DORMEVO Taxi");
            ResValue.Add("LogFolder", "CALVIRIO");

            ResValue.Add("Primary", Color.FromHex("#272355"));
            ResValue.Add("Second", Color.FromHex("#EC1C24"));

            ResValue.Add("DefaultLocation", new Position(21.066985630767880, 105.795099700033620));
            ResValue.Add("DefaultAddress", "DORMEVO Taxi Hà Nội");

            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 60,
                HeightRequest = 60,
                TintColor = Color.Transparent,
                Source = ImageResources.DashBoardLogo,
            });
            ResValue.Add("IsReactNativeVersion", true);

            ResValue.Add("IsVehicleTintColor", false);

            ResValue.Add("IsMarkerTintColor", true);
        }

        private static void InitStringByLanguage()
        {
            // The two arrays are parallel, seven entries each, matched by position. A line added
            // to one needs its counterpart in the other.
            ResValue.Add("AboutContentAll", StringExtended.GetStrings(new[]
            {
                "Xe DORMEVO Taxi chính hãng",
                "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
                "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                "Đặt lịch trước với DORMEVO Taxi cho chuyến đi của bạn",
                "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc",
                "Lái xe phục vụ bằng cả niềm tin.",
            }, new[]
            {
                "Official DORMEVO Taxi",
                "High quality car - cheap price - professional service",
                "Track the vehicle to pick up, route and estimated trip fare",
                "Easily interact with the switchboard for the best support",
                "Book an appointment with DORMEVO Taxi for your trip",
                "Save history for feedback or find lost items",
                "Drive with confidence.",
            }));

            // Only this entry supplies a Chinese variant; the About list above has only Vietnamese
            // and English.
            ResValue.Add("UserSignInTitle", new AnyLanguage<string>
            {
                Vn = "Chuẩn taxi chính thống",
                En = "Official taxi standard",
                Zh = "官方出租车标准",
            }.GetAnyLanguageString());
        }
    }
}
