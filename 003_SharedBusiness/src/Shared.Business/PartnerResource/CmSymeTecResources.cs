using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
namespace Shared.Business.PartnerResource
{
    public static class CmSymeTecResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // Falls back to a default option when none is passed, so the delegate assignment below
            // always has an object to write to.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Cà Mau");
            ResValue.Add("LogFolder", "CM_SymeTec");
            ResValue.Add("Primary", Color.FromHex("#1e6a63"));
            ResValue.Add("Second", Color.FromHex("#b6450f"));

            ResValue.Add("DefaultLocation", new Position(9.170734, 105.146805));
            ResValue.Add("DefaultAddress", "4 Example Street, Example City");
            ResValue.Add("IsReactNativeVersion", true);
            Config.ConfigParamStore.FeedbackHotline = "0200000004";
        }

        /// <summary>
        /// Has an empty body, so invoking the stored delegate registers no about text.
        /// </summary>
        private static void InitStringByLanguage()
        {
        }
    }
}
