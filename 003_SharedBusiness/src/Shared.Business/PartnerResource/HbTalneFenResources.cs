/*
 * Registers one partner's branding: the session option, an about text chosen once during Init,
 * colours, map defaults, the IsReactNativeVersion flag, a load-screen logo and the feedback
 * hotline. Every value goes straight into ResValue in one pass, with no deferred language builder,
 * so the about array stays as it was picked when Init ran.
 */
using Xamarin.Forms;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.MVVM;
using Shared.Business.Storage;

namespace Shared.Business.PartnerResource
{
    public static class HbTalneFenResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // Stored as passed, with no null fallback. Init itself never dereferences it.
            SessionStore.Option = option;

            ResValue.Add("AboutCopyright", "Taxi Phượng Hoàng");
            ResValue.Add("LogFolder", "HB_TalneFen");

            // Both arrays hold three entries in the same order, so either choice yields three
            // AboutContentAll lines.
            string[] strings = new AnyLanguage<string[]>()
            {
                Vn = new string[] { "Taxi Phượng Hoàng là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hòa Bình.",
                                    "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm.",
                                    "Taxi Phượng Hoàng luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách."
                },
                En =
                new string[] { "TalneFen Taxi is one of the leading enterprises in the field of passenger transportation by taxi in Hoa Binh.",
                               "With a large number of vehicles and a professional, experienced driving team.",
                               "TalneFen Taxi always desires to be a reliable companion and always ready to serve you."
                              }
            }.GetAnyLanguageString();
            ResValue.Add("AboutContentAll", strings);

            ResValue.Add("Primary", Color.FromHex("#054696"));
            ResValue.Add("Second", Color.FromHex("#c72026"));

            ResValue.Add("DefaultLocation", new Position(20.828287, 105.336807));
            ResValue.Add("DefaultAddress", "8 Example Street, Example City");
            ResValue.Add("IsReactNativeVersion", true);
            // AspectFill crops the logo to fill its area. The view is centred and expands in both
            // directions, over a white background.
            ResValue.Add("LoadScreenImage", new ImageViewModel(null, 500)
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Images.IcAboutLogo,
                BgColor = Color.White
            });
            Config.ConfigParamStore.FeedbackHotline = "0200000008";
        }
    }
}
