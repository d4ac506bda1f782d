using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
namespace Shared.Business.PartnerResource
{
    public static class DbAlnoZoResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // The null fallback must come before the delegate assignment, because that assignment
            // dereferences SessionStore.Option.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Thông Lan");
            ResValue.Add("LogFolder", "DB_AlnoZo");
            ResValue.Add("Primary", Color.FromHex("#00a550"));
            ResValue.Add("Second", Color.FromHex("#d71920"));
            // Position arguments are latitude, then longitude.
            ResValue.Add("DefaultLocation", new Position(21.373052682657367, 103.02056913180212));
            ResValue.Add("DefaultAddress", "5 Example Street, Example City");
            ResValue.Add("IsMarkerTintColor", true);
            Config.ConfigParamStore.FeedbackHotline = "0200000005";
        }

        private static void InitStringByLanguage()
        {
            // GetStrings receives two seven-entry arrays. The English array is written on one line
            // but holds the same seven points in the same order.
            string[] strings = StringExtended.GetStrings(
                                new string[] {
                                    "Xe Taxi Thông Lan chính hãng.", "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
                                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                                    "Đặt lịch trước với Xuân Thành Taxi cho chuyến đi của bạn.",
                                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
                                    "Lái xe phục vụ bằng cả niềm tin."
                                },
                                new string[] {
                                    "Genuine AlnoZo Taxi.", "High quality car - cheap price - professional service", "Track the vehicle to pick up, route and estimated trip fare.", "Easily interact with the switchboard for the best support.", "Book an appointment with Thông Lan Taxi for your trip.", "Save history for feedback or find lost items.", "Drive with confidence." }
                            );
            ResValue.Add("AboutContentAll", strings);
        }
    }
}
