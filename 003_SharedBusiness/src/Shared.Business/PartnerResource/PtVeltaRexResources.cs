using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Color = Xamarin.Forms.Color;

namespace Shared.Business.PartnerResource
{
    public static class PtVeltaRexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // With no option passed, a new PartnerResourceOption with default values becomes the
            // session option, so the next line always has an object to attach to.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "@ Taxi Oanh Khải");
            ResValue.Add("LogFolder", "PT_VeltaRex");
            ResValue.Add("Primary", Color.FromHex("#014c8f"));
            ResValue.Add("Second", Color.FromHex("#e26141"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(21.30613695951198, 105.40817420246123));
            ResValue.Add("DefaultAddress", "Đường Hùng Vương, Ph.Tiên Cát, Thành phố Việt Trì, Phú Thọ");
            ResValue.Add("IsMarkerTintColor", true);
            ResValue.Add("IsReactNativeVersion",true);

        }

        private static void InitStringByLanguage()
        {

        }
    }
}
