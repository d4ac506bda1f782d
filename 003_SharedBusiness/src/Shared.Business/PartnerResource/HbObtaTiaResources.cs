/*
 * Registers one partner's branding in a single Init call. It stores the option in the session and
 * picks one of two about-text arrays immediately. It then adds colours, map defaults, the
 * IsReactNativeVersion flag and the feedback hotline.
 */
using Xamarin.Forms;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.MVVM;
using Shared.Business.Storage;

namespace Shared.Business.PartnerResource
{
    public static class HbObtaTiaResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // Stored without a null check. Init never reads it back, so Init runs even with a null
            // option.
            SessionStore.Option = option;

            ResValue.Add("AboutCopyright", "Taxi Sông Đà");
            ResValue.Add("LogFolder", "HB_ObtaTia");

            // Three entries per language, in matching order. GetAnyLanguageString reduces them to
            // the single array stored under AboutContentAll.
            string[] strings = new AnyLanguage<string[]>()
            {
                Vn = new string[] { "Taxi Sông Đà là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hòa Bình.",
                                    "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp,giàu kinh nghiệm.",
                                    "Taxi Sông Đà luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách."
                },
                En =
                new string[] { "ObtaTia Taxi is one of the leading enterprises in the field of passenger transportation by taxi in Hoa Binh.",
                               "With a large number of vehicles and a professional, experienced driving team.",
                               "ObtaTia Taxi always wants to be a reliable companion and always ready to serve you."
                              }
            }.GetAnyLanguageString();
            ResValue.Add("AboutContentAll", strings);

            ResValue.Add("Primary", Color.FromHex("#3e4197"));
            ResValue.Add("Second", Color.FromHex("#ed3139"));

            // Latitude first, then longitude.
            ResValue.Add("DefaultLocation", new Position(20.827524, 105.332684));
            ResValue.Add("DefaultAddress", "9 Example Street, Example City");
            ResValue.Add("IsReactNativeVersion", true);
            Config.ConfigParamStore.FeedbackHotline = "0200000009";
        }
    }
}
