using Shared.Business.Config;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class NbObtaDorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A null option is swapped for a default instance, so attaching the string action on
            // the next line cannot hit a null option.
            Storage.SessionStore.Option = option ?? new PartnerResourceOption();
            Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi ObtaDor");
            ResValue.Add("LogFolder", "NB_ObtaDor");
            ResValue.Add("Primary", Color.FromHex("#330d6d"));
            ResValue.Add("Second", Color.FromHex("#f38001"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(20.264240984829595, 105.97820522088175));
            ResValue.Add("DefaultAddress", "4 Đường Số 4, Ninh Bình");
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 60,
                HeightRequest = 60,
                TintColor = Color.Transparent,
                Source = Images.DashBoardLogo
            });
            ResValue.Add("IsMarkerTintColor", true);
            // The same hotline digits also appear literally inside the about strings below, and
            // changing this value does not update that text.
            ConfigParamStore.FeedbackHotline = "19000000";
        }

        private static void InitStringByLanguage()
        {
            // Each array holds seven lines. The last line is identical in both languages and lists
            // the hotline together with a second number.
            var AboutContentAll = Resources.StringExtended.GetStrings(new[]{
                "Taxi ObtaDor 19000000 Taxi chất lượng cao - giá cước rẻ - phục vụ chu đáo, chuyên nghiệp.",
                "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                "Dễ dàng tương tác với tổng đài 19000000 để được hỗ trợ tốt nhất.",
                "Đặt lịch trước với Taxi ObtaDor 19000000 cho chuyến đi của bạn.",
                "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
                "Lái xe bằng cả niềm tin.",
                "Hotline: 19000000 - 02290.00.00.00"
            }, new[]{
                "ObtaDor Taxi 19000000 High quality taxi - cheap fare - attentive, professional service.",
                "Track the vehicle to pick up, route and estimated trip fare",
                "Easily interact with the hotline 19000000 for the best support.",
                "Book an appointment with ObtaDor Taxi 19000000 for your trip.",
                "Save history for feedback or find lost items.",
                "Drive with confidence.",
                "Hotline: 19000000 - 02290.00.00.00"
            });


            ResValue.Add("AboutContentAll", AboutContentAll);
        }
    }
}
