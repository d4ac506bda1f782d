/*
 * Sets up one partner's branding. Init takes an optional option and falls back to a new
 * PartnerResourceOption when none is given. It stores that option, attaches InitStringByLanguage
 * as a callback, and registers colours, a flag border colour, default position and address. It
 * also adds a dashboard logo model, a loading-screen image model, a marker tint flag and a
 * hotline. The About text uses GetStrings on paired seven-line Vietnamese and English arrays.
 */
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class ThPelnoVikResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // The fallback means the callback assignment on the next line never acts on a null
            // option.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi PelnoVik");
            ResValue.Add("LogFolder", "TH_PelnoVik");
            ResValue.Add("Primary", Color.FromHex("#01a3db"));
            ResValue.Add("Second", Color.FromHex("#d42732"));
            // FlagBorder is an extra colour key registered with a named colour instead of a hex
            // string.
            ResValue.Add("FlagBorder", Color.White);
            // The coordinates carry more decimals than a double holds exactly; Position stores
            // them as doubles, latitude first.
            ResValue.Add("DefaultLocation", new Position(19.785255887467383, 105.818409068930892));
            ResValue.Add("DefaultAddress", "7 Phố Mẫu, Khu Bảy, Thị xã Ví Dụ");


            // The dashboard logo is 80 by 80 and tinted white, using the business-level
            // DashBoardLogo image.
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Shared.Business.Resources.Images.DashBoardLogo,
            });

            // The loading-screen background uses the same hex as Primary, but as a separate
            // literal, so changing Primary does not change it.
            ResValue.Add("LoadScreenImage", new ImageViewModel
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Shared.Core.Resources.Images.IcAboutLogo,
                BgColor = Color.FromHex("#01a3db")
            });
            ResValue.Add("IsMarkerTintColor", true);
            // The hotline goes into ConfigParamStore, not ResValue.
            ConfigParamStore.FeedbackHotline = "0900000006";
        }


        private static void InitStringByLanguage()
        {
            // GetStrings is called on the Vietnamese array with the English array as its argument.
            // Each array has seven lines in matching order.
            var contents =new[]
            {
                    "Xe Taxi PelnoVik chính hãng.",
                    "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                    "Đặt lịch trước với PelnoVik Taxi cho chuyến đi của bạn.",
                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
                    "Lái xe bằng cả niềm tin"
            }.GetStrings(new[]
            {
                    "Genuine PelnoVik Taxi.",
                    "High quality car - cheap price - professional service",
                    "Track the vehicle to pick up, route and estimated trip fare.",
                    "Easily interact with the switchboard for the best support.",
                    "Book an appointment with PelnoVik Taxi for your trip.",
                    "Save history for feedback or find lost items.",
                    "Drive with confidence"
            });
            // The key is registered only when the option invokes the callback.
            ResValue.Add("AboutContentAll", contents);
        }
    }
}
