/*
 * Configures a partner whose option may be omitted. A default option is created if needed and
 * InitStringByLanguage is attached to it. Colours, a white flag border, map defaults, the
 * react-native flag, an 80×80 white-tinted dashboard logo, a full-screen load image and the marker
 * flag are then written to ResValue. The two images come from different image sets. The callback
 * registers a six-line About list from parallel Vietnamese and English arrays.
 */
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using ImageResources = Shared.Core.Resources.Images;

namespace Shared.Business.PartnerResource
{
    public static class HnTorvaRoResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // Defaulting here keeps the callback assignment on the next line from dereferencing
            // null.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "@ Hà Đông taxi ");
            ResValue.Add("LogFolder", "HN_TorvaRo");

            ResValue.Add("Primary", Color.FromHex("#16A64A"));
            ResValue.Add("Second", Color.FromHex("#F05A2A"));
            ResValue.Add("FlagBorder", Color.White);

            ResValue.Add("DefaultLocation", new Position(21.0078290, 105.7999893));
            ResValue.Add("DefaultAddress", "Số 1 Phố Mẫu, Quận Mẫu, Hà Nội");
            ResValue.Add("IsReactNativeVersion", true);


            // Resources.Images resolves to Shared.Business.Resources.Images, not to the
            // ImageResources alias, which points at Shared.Core.Resources.Images.
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Resources.Images.DashBoardLogo,
            });

            // Uses the aliased core image set, so this logo comes from a different set than the
            // dashboard logo above.
            ResValue.Add("LoadScreenImage", new ImageViewModel
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = ImageResources.IcAboutLogo,
                BgColor = Color.White,
            });

            ResValue.Add("IsMarkerTintColor", true);
        }

        private static void InitStringByLanguage()
        {
            // Six entries per language, aligned by position; the first two are capitalised
            // headline lines in both languages.
            ResValue.Add("AboutContentAll", StringExtended.GetStrings(new[]
            {
                "XE MỚI - GIÁ RẺ",
                "AN TOÀN – CHẤT LƯỢNG – MỌI LÚC – MỌI NƠI",
                "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                "Đặt lịch trước với Hà Đông Taxi cho chuyến đi của bạn",
                "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc"
            }, new[]
            {
                "NEW CAR - CHEAP PRICE",
                "SAFETY - QUALITY - ANY TIME - ANYWHERE",
                "Track Pick-up vehicle, itinerary and estimated trip price",
                "Easily interact with call center for best support",
                "Book in advance with TorvaRo Taxi for your trip",
                "Save history for feedback or find lost items"
            }));
        }
    }
}
