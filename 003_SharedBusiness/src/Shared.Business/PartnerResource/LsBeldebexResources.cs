using Shared.Business.Config;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class LsBeldebexResources
    {
        /// <summary>
        /// This Init takes no option, so it leaves SessionStore.Option untouched and attaches no
        /// string initializer. As a result, this partner registers no AboutContentAll.
        /// </summary>
        public static void Init(ResourceDictionary resources)
        {

            ResValue.Add("AboutCopyright", "©2020 Taxi 766");
            ResValue.Add("LogFolder", "LS_Beldebex");
            ResValue.Add("Primary", Color.FromHex("#266eb8"));
            ResValue.Add("Second", Color.FromHex("#ec2127"));
            ResValue.Add("DefaultLocation", new Position(21.855352, 106.745719));
            ResValue.Add("DefaultAddress", "Tam Thanh, Lạng Sơn, Vietnam");

            ConfigParamStore.FeedbackHotline = "02050000000";
        }
        
    }
}
