using Shared.Business.Config;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class CmSelvoMexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A null option is replaced by a default instance, so the next line can set the
            // delegate without a null dereference. This assignment must stay first.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi An Phú");
            ResValue.Add("LogFolder", "CM_SelvoMex");
            ResValue.Add("Primary", Color.FromHex("#2f98d4"));
            ResValue.Add("Second", Color.FromHex("#ea3639"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(9.18507316480526, 105.15879490077123));
            ResValue.Add("DefaultAddress", "2 Example Street, Example City");
            ResValue.Add("IsMarkerTintColor", true);
            Config.ConfigParamStore.FeedbackHotline = "0200000002";
            ResValue.Add("LoadScreenImage", new ImageViewModel(null, 500)
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Images.IcAboutLogo,
                BgColor = Color.White
            });
        }

        /// <summary>
        /// Builds the about text from two arrays of seven lines each, in the same order. Whichever
        /// array StringExtended.GetStrings returns is stored under AboutContentAll.
        /// </summary>
        private static void InitStringByLanguage()
        {
            // Keep both arrays the same length and order, so that the third entry of one matches
            // the third entry of the other and both versions list the same points.
            string[] strings = StringExtended.GetStrings(
                                new string[] {
                                    "Xe Taxi An Phú chính hãng.", "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
                                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi.",
                                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.",
                                    "Đặt lịch trước với An Phú Taxi cho chuyến đi của bạn.",
                                    "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
                                    "Lái xe bằng cả niềm tin."
                                },
                                new string[] {
                                    "Genuine SelvoMex Taxi.", "High quality car - cheap price - professional service",
                                    "Track the vehicle to pick up, route and estimated trip fare.",
                                    "Easily interact with the switchboard for the best support.",
                                    "Book an appointment with SelvoMex Taxi for your trip.",
                                    "Save history for feedback or find lost items.",
                                    "Drive with confidence."
                                }
                            );
            ResValue.Add("AboutContentAll", strings);
        }
    }
}
