/*
 * Sets up one partner's session option, log folder, colors, default map position and address, and
 * two flags. It also switches the app theme to the Dashboard style and sets the feedback hotline.
 * InitStringByLanguage is attached to the option rather than run, and when invoked it stores
 * four-line Vietnamese and English about text as AboutContentAll. No AboutCopyright entry is
 * registered by this Init, unlike the other partners here.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.Resources;
using System.Linq;
using Shared.Business.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class NaZenvoRoResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            // The delegate is attached through SessionStore.Option, so it depends on the option
            // just stored being non-null.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("LogFolder", "NA_ZenvoRo");
            ResValue.Add("Primary", Color.FromHex("#2954a3"));
            ResValue.Add("Second", Color.FromHex("#e61e25"));
            ResValue.Add("DefaultLocation", new Position(18.706733, 105.677341));
            ResValue.Add("DefaultAddress", "2, Đường Số 2, Thành Phố Vinh");
            
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);
            // Replaces ConfigParamStore.AppThemeConfig with a new instance whose Style is
            // Dashboard. No other partner here sets the theme.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig(){Style = ThemeConfig.Dashboard};
            ConfigParamStore.FeedbackHotline = "0300000003";
        }

        /// <summary>
        /// This initializer is public, while most partners keep theirs private.
        /// </summary>
        public static void InitStringByLanguage()
        {
            // The Vietnamese and English arrays are independent text of four lines each, and
            // nothing here checks that they correspond.
            var AboutContentAll = new AnyLanguage<string[]>
            {
                Vn = new[]{
                "Sông Lam Taxi là một ứng dụng đặt xe thông minh cho các công ty taxi, đáp ứng tất cả các nhu cầu đặt xe của bạn.",
                "Sông Lam Taxi là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Nghệ An.",
                "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm.",
                "Sông Lam Taxi luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách."
                },

                En = new[]{
                "ZenvoRo Taxi is a smart car booking app for taxi companies, so you can meet all your car booking needs.",
                "Born from the demand of reality to connect the community with the maximum utility for customers, for drivers, for managers and for transport businesses.",
                "With ZenvoRo Taxi you will become a smart consumer, you will choose the car company, the type of car you want, know the route, save the maximum for a perfect service and comprehensive customer care.",
                "ZenvoRo Taxi: EXTRACT CONNECTION, BELIEVE."
                }
            }.GetAnyLanguageString();


            ResValue.Add("AboutContentAll", AboutContentAll);
        }
    }
}
