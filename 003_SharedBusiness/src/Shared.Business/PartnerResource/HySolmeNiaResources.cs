using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Config;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class HySolmeNiaResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            // The delegate is attached by reading back through SessionStore.Option rather than
            // through the parameter. A null option is not replaced here, unlike the Init methods
            // that use option ?? new PartnerResourceOption().
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Selvitro 990");
            ResValue.Add("LogFolder", "HY_Solmenia");
            ResValue.Add("Primary", Color.FromHex("#0098da"));
            ResValue.Add("Second", Color.FromHex("#ed3237"));
            // Position takes latitude first, then longitude.
            ResValue.Add("DefaultLocation", new Position(20.9817966, 105.9833802));
            ResValue.Add("DefaultAddress", "Như Quỳnh, Văn Lâm, Hưng Yên");

            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Images.DashBoardLogo
            });
            

            // These three flags are plain booleans stored under string keys, so readers must use
            // the exact same key spelling.
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsMarkerTintColor", true);
            ResValue.Add("IsVehicleTintColor", false);

            ConfigParamStore.FeedbackHotline = "02210000000";
        }

        private static void InitStringByLanguage()
        {
            // [AppName] stays as a literal token in every line, and nothing in this method
            // substitutes it. The second English entry carries embedded \n\n breaks, so it renders
            // as more lines than its single array slot.
            var AboutContentAll = new AnyLanguage<string[]>
            {
                Vn = new[]{
                "[AppName] là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hưng Yên.",
                "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm",
                "[AppName] luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ quý khách"
                },

                En = new[]{
                "[AppName] is one of the leading enterprises in passenger transportation by taxi in Hung Yen.",
                "With a large number of vehicles and a professional and experienced driver team.\n\n   [AppName] Pleased to serve you!",
                "[AppName] always want to be a reliable companion and always ready to serve you"
                }
            }.GetAnyLanguageString();


            ResValue.Add("AboutContentAll", AboutContentAll);

        }
    }
}
