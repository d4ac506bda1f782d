using Xamarin.Forms;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class DnoSolnoLioResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            ResValue.Add("AboutCopyright", "Taxi Việt Đức");
            ResValue.Add("LogFolder", "DNO_SolnoLio");
            ResValue.Add("Primary", Color.FromHex("#e7792a"));
            ResValue.Add("Second", Color.FromHex("#BF3513"));
            ResValue.Add("DefaultLocation", new Position(12.4311868, 107.6599324));
            ResValue.Add("DefaultAddress", "7 Example Street, Example City");
            ResValue.Add("IsReactNativeVersion", true);
            // Registers the vehicle tint flag with an explicit false value.
            ResValue.Add("IsVehicleTintColor", false);
            
            ConfigParamStore.AppThemeConfig = new AppThemeConfig { Style = ThemeConfig.Dashboard };
       }
    }
}
