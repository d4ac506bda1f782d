using Xamarin.Forms;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Resources;

namespace Shared.Business.PartnerResource
{
    /// <summary>
    /// A null option is replaced by a default. No InitStringByLanguage is attached here, so the
    /// stored option keeps whatever callback it came with.
    /// </summary>
    public static class HpRalveTorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            ResValue.Add("AboutCopyright", "@2020 Taxi Nguyễn Thành");
            ResValue.Add("LogFolder", "HP_RalveTor");

            ResValue.Add("Primary", Color.FromHex("#1997d3"));
            ResValue.Add("Second", Color.FromHex("#db281a"));
            ResValue.Add("FlagBorder", Color.White);

            ResValue.Add("DefaultLocation", new Position(20.755418, 106.745188));
            ResValue.Add("DefaultAddress", "CÔNG TY CPVT TAXI NGUYỄN THÀNH");

            ResValue.Add("IsMarkerTintColor", true);
            ResValue.Add("IsReactNativeVersion", true);
        }
    }
}
