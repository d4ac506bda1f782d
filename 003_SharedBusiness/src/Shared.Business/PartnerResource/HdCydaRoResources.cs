using Xamarin.Forms;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerResource
{
    public static class HdCydaRoResource
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;

            ResValue.Add("AboutCopyright", "Thành Đông");
            ResValue.Add("LogFolder", "HD_CydaRo");
            ResValue.Add("Primary", Color.FromHex("#238EE0"));
            ResValue.Add("Second", Color.FromHex("#ee2b2b"));
            ResValue.Add("DefaultLocation", new Position(20.940672, 106.309594));
            ResValue.Add("DefaultAddress", "12 Example Street, Example City");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsMarkerTintColor", true);
            Config.ConfigParamStore.FeedbackHotline = "0200000012";
            // The logo fills its area with AspectFill, centred and expanding on both axes, on a
            // white background.
            ResValue.Add("LoadScreenImage", new ImageViewModel(null, 500)
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Images.IcAboutLogo,
                BgColor = Color.White
            });
        }
    }
}
