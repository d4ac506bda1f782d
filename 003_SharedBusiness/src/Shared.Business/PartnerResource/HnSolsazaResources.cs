/*
 * Configures a partner with the GSafe system type. The caller's option is stored as the session
 * option and its SystemType is overwritten. Colours go into ResValue, including two extra keys
 * that reuse the Second colour value, along with map defaults and flags. The NewUi theme is then
 * chosen and a full-screen load image is registered. No text callback is attached.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using ImageResources = Shared.Core.Resources.Images;

namespace Shared.Business.PartnerResource
{
    public class HnSolsazaResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            // A null option throws NullReferenceException here, because nothing supplies a default
            // before the property write.
            SessionStore.Option.SystemType = Connect.Constant.SystemType.GSafe;

            ResValue.Add("AboutCopyright", "©2020 Taxi 123");
            ResValue.Add("LogFolder", "HN_Solsaza");


            ResValue.Add("Primary", Color.FromHex("#e85024"));
            ResValue.Add("Second", Color.FromHex("#0095d9"));
            // Same hex value as Second, so changing the secondary colour means updating these two
            // keys too.
            ResValue.Add("ConfirmPromotionAccept", Color.FromHex("#0095d9"));
            ResValue.Add("TripOrderSuccess", Color.FromHex("#0095d9"));

            ResValue.Add("DefaultLocation", new Position(21.153803, 105.849152));
            ResValue.Add("DefaultAddress", "Thị trấn Mẫu, Huyện Mẫu, Hà Nội, Việt Nam");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);

            ConfigParamStore.AppThemeConfig = new AppThemeConfig {Style = ThemeConfig.NewUi};

            // ImageResources is aliased to Shared.Core.Resources.Images in this file, so
            // IcAboutLogo comes from the core image set and is shown on a white background.
            ResValue.Add("LoadScreenImage", new ImageViewModel
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = ImageResources.IcAboutLogo,
                BgColor = Color.White,
            });
        }
    }
}
