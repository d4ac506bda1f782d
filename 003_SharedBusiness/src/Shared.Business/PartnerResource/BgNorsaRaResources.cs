using Xamarin.Forms;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerResource
{
    public static class BgNorsaRaResources
    {
        public static void Init(ResourceDictionary resources)
        {
            ResValue.Add("AboutCopyright", "Taxi NorsaRa");
            ResValue.Add("LogFolder", "BG_NorsaRa");
            // Both arrays hold five entries in matching order, so AboutContentAll receives five
            // lines whichever array GetAnyLanguageString returns.
            string[] strings = new AnyLanguage<string[]>()
            {
                Vn = new string[] { "Dịch vụ Tận Tình - Thân Thiện - Văn Minh, xe sạch sẽ thơm tho như xe gia đình, nhanh nhất",
                                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                                    "Đặt lịch trước với Taxi NorsaRa cho chuyến đi của bạn",
                                    "Lưu lại lịch sử  để được tích điểm, hưởng khuyến mại,phản hồi hoặc tìm đồ thất lạc"
                                },
                En =
                new string[] { "Service of Love - Friendly, the car is clean and fragrant like a family car, the fastest",
                               "Track the arrival of the vehicle, the route and expected trip fare",
                               "Easily interact with the switchboard for the best support",
                               "Book a schedule in advance with Taxi NorsaRa for your trip",
                               "Save your history to earn points, enjoy promotions, respond or find lost items"
                              }
            }.GetAnyLanguageString();
            ResValue.Add("AboutContentAll", strings);

            ResValue.Add("Primary", Color.FromHex("#2f348f"));
            ResValue.Add("Second", Color.FromHex("#e91b28"));
            ResValue.Add("IsMarkerTintColor", true);
            // Position takes latitude first, then longitude.
            ResValue.Add("DefaultLocation", new Position(21.269769668287974, 106.1053127956073));
            ResValue.Add("DefaultAddress", "1 Example Street, Example City");
            // AspectFill scales the logo to cover its whole area and crops any overflow. The view
            // is centred and expands on both axes, with a white background behind it.
            ResValue.Add("LoadScreenImage", new ImageViewModel(null, 500)
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Images.IcAboutLogo,
                BgColor = Color.White
            });
            Config.ConfigParamStore.FeedbackHotline = "0200000001";
        }
    }
}
