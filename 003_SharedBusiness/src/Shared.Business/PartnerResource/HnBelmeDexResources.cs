using Shared.Business.Config;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Resources;

namespace Shared.Business.PartnerResource
{
    public static class HnBelmeDexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The option is stored as given, with no null fallback, so a null argument leaves
            // SessionStore.Option null.
            Storage.SessionStore.Option = option;

            ResValue.Add("AboutCopyright", "Taxi Việt Nam");
            ResValue.Add("LogFolder", "HN_BelmeDex");


            ResValue.Add("Primary", Color.FromHex("#26428F"));
            ResValue.Add("Second", Color.FromHex("#10BAF1"));


            ResValue.Add("DefaultLocation", new Position(10.397754, 107.136714));
            ResValue.Add("DefaultAddress", "Số 1 Phố Mẫu, Quận Mẫu, Hà Nội");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("IsMarkerTintColor", true);

            ConfigParamStore.FeedbackHotline = "02400000004";
        }
    }
}
