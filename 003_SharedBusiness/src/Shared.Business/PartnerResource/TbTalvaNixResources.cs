using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Config;
using Shared.Business.Resources;

namespace Shared.Business.PartnerResource
{
    public static class TbTalvaNixResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option = option;

            ResValue.Add("AboutCopyright", "Taxi Hoàng Hà");
            ResValue.Add("LogFolder", "TB_TalvaNix");
            ResValue.Add("Primary", Color.FromHex("#21297a"));
            ResValue.Add("Second", Color.FromHex("#f9af00"));
            ResValue.Add("DefaultLocation", new Position(20.595363, 106.608965));
            ResValue.Add("DefaultAddress", "Xóm Mẫu, Xã Ba, Huyện Ví Dụ");

            // IsMarkerTintColor and IsReactNativeVersion are boolean keys read elsewhere.
            ResValue.Add("IsMarkerTintColor", true);
            ResValue.Add("IsReactNativeVersion", true);
            // The hotline is stored in ConfigParamStore, not in ResValue.
            ConfigParamStore.FeedbackHotline = "0200000003";
        }
    }
}
