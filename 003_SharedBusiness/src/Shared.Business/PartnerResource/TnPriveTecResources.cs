/*
 * Registers one partner's branding in ResValue with no option or SessionStore use. Init builds the
 * About text right away through GetAnyLanguageString instead of attaching a callback. It then
 * registers colours, default position and address. No hotline, theme or image models are set.
 */
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Config;
using Shared.Business.Resources;

namespace Shared.Business.PartnerResource
{
    public static class TnPriveTecResources
    {
        /// <summary>
        /// There is no option parameter, so the SessionStore option and its callback are left as
        /// they are.
        /// </summary>
        public static void Init(ResourceDictionary resources)
        {
            ResValue.Add("AboutCopyright", "Taxi Hà Lan");
            ResValue.Add("LogFolder", "TN_PriveTec");

            // The About text is built during Init itself, and each language array has five lines
            // in matching order.
            var contents = new AnyLanguage<string[]>()
            {
                Vn = new[]
                {
                    "Dịch vụ Tận Tình - Văn Minh, xe sạch sẽ thơm tho như xe gia đình, nhanh nhất",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                    "Đặt lịch trước với Taxi privetec cho chuyến đi của bạn",
                    "Lưu lại lịch sử để được tích điểm, hưởng khuyến mại, phản hồi hoặc tìm đồ thất lạc"
                },
                En = new[]
                {
                    "Dedicated service - civilized, clean and fragrant car like family car, fastest",
                    "Track the arrival of the car, the route and the estimated trip fare",
                    "Easily interact with the switchboard for the best support",
                    "Book a schedule in advance with Taxi privetec for your trip",
                    "Save your history to earn points, enjoy promotions, respond or find lost items"
                }
            }.GetAnyLanguageString();
            // The About text is registered before the colours; all keys here are added in one
            // pass.
            ResValue.Add("AboutContentAll", contents);

            ResValue.Add("Primary", Color.FromHex("#FFA200"));
            ResValue.Add("Second", Color.FromHex("#FF8000"));
            // The same Position and DefaultAddress literals appear in TnLorviTraResources.
            ResValue.Add("DefaultLocation", new Position(21.589882, 105.830655));
            ResValue.Add("DefaultAddress", "9 Phố Mẫu, Khu Chín, Thị xã Ví Dụ");
        }
    }
}
