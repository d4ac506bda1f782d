using Xamarin.Forms;
using Shared.Connect.Constant;
using Shared.Core.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class AltetraResources
    {
        /// <summary>
        /// Khởi tạo các biến resource
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A caller-supplied option is kept and changed in place, so settings already on it
            // survive except the two assigned below. Only a null argument gets a fresh default
            // instance.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.SystemType = SystemType.AlteTra;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            // About
            ResValue.Add("AboutCopyright", "AlteTra");
            ResValue.Add("LogFolder", "AlteTra");

            // Color
            ResValue.Add("Primary", Color.FromHex("#15908B"));
            ResValue.Add("Second", Color.FromHex("#f15a24"));
            ResValue.Add("FlagBorder", Color.White);

            // Map
            ResValue.Add("DefaultLocation", new Xamarin.Forms.GoogleMaps.Position(20.976895583335857, 105.83562263550127));
            ResValue.Add("DefaultAddress", "1 Sample Street, Hanoi, Vietnam");

            // Menu
            var gsColor    = "DashboardLogo";
            var imageLogo  = new ImageViewModel { WidthRequest = 60, HeightRequest = 60, TintColor = Color.Transparent, Source = Resources.Images.DashBoardLogo };
            ResValue.Add(gsColor, imageLogo);

            // Map pin
            ResValue.Add("IsMarkerTintColor", true);

            ConfigParamStore.FeedbackHotline       = "1900 0101";
        }

        /// <summary>
        /// Registered as the option's language callback but adds nothing, so this partner
        /// contributes no language-dependent text.
        /// </summary>
        static void InitStringByLanguage()
        {
        }
    }
}
