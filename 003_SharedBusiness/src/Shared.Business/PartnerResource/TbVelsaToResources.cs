using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Config;
using Shared.Business.Resources;
namespace Shared.Business.PartnerResource
{
    public static class TbVelsaToResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            // Setting the callback needs SessionStore.Option to hold the caller's option, which
            // the line above ensures.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi 17 Plus");
            ResValue.Add("LogFolder", "TB_VelsaTo");
            ResValue.Add("Primary", Color.FromHex("#d71921"));
            ResValue.Add("Second", Color.FromHex("#0e2f44"));
            ResValue.Add("DefaultLocation", new Position(20.446691, 106.329496));
            ResValue.Add("DefaultAddress", "5 Phố Mẫu, Khu Năm, Thị xã Ví Dụ");

            // This hotline value is later replaced by the assignment at the end of Init.
            ConfigParamStore.FeedbackHotline = "0200000004";

            // The logo is an 80 by 80 model tinted white, using the business-level DashBoardLogo
            // image. That is a different Images class from the core one used for loading screens
            // elsewhere.
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Shared.Business.Resources.Images.DashBoardLogo,
            });

            ResValue.Add("IsMarkerTintColor", true);

            // This runs last in Init, so it is the hotline ConfigParamStore holds once Init
            // returns.
            ConfigParamStore.FeedbackHotline = "19000000";
        }


        private static void InitStringByLanguage()
        {
            // The fourth line in each language contains a phone number as literal text, so
            // changing the hotline fields does not change this text.
            var contents = new AnyLanguage<string[]>()
            {
                Vn = new[]
                {
                    "Taxi 17 Plus chủ yếu là xe gia đình, đa dạng loại xe.",
                    "Xe giá cước rẻ - chất lượng cao - phục vụ chuyên nghiệp",
                    "Đặt lịch trước với Taxi 17 Plus cho chuyến đi của bạn và biết trước số tiền thanh toán",
                    "Quý khách chưa cài phần mềm vẫn đặt được xe, xin gọi 0200000004 để được nhân viên hỗ trợ đặt xe và cài đặt phần mềm",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc",
                    "Được hưởng các chương trình khuyến mãi của Taxi 17 Plus",
                    "Mọi người có thể tăng thêm thu nhập bằng cách gia nhập xe vào chúng tôi để kinh doanh Taxi 17 Plus ngoài giờ làm việc",
                },
                En = new[]
                {
                    "Taxi 17 Plus are mainly family cars, diverse vehicles.",
                    "Low cost car - high quality - professional service",
                    "Schedule a ride with Technology Car in advance for your trip and know the amount in advance",
                    "If you have not installed the software, you can still book a car, please call 0200000004 for assistance with booking and installing software",
                    "Track Pick-up, route, and trip price estimates",
                    "Save history for feedback or find lost items",
                    "Enjoy promotions of Technology Car Cooperative",
                    "People can increase their income by joining vehicles in our cooperative to operate Taxi 17 Plus outside of business hours",
                }
            }.GetAnyLanguageString();
            // The About text is added only once the stored option invokes the callback.
            ResValue.Add("AboutContentAll", contents);
        }
    }
}
