/*
 * Sets SessionStore.Option, using a default object when none is passed, and gives it this class's
 * callback. ResValue then receives branding text, colours, a flag border, default position and
 * address, and two flags. This file sets no feedback hotline and no about text.
 */
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    #region YbSyveToResources

    public static class YbSyveToResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            // This assignment replaces whatever callback the passed option held. Invoking this one
            // adds nothing to ResValue.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add(nameof(StringKey.AboutCopyright), "@ Taxi Yên Bái");

            ResValue.Add(nameof(StringKey.LogFolder), "YB_SyveTo");

            ResValue.Add(nameof(StringKey.Primary), Color.FromHex("#00A451"));

            ResValue.Add(nameof(StringKey.Second), Color.FromHex("#EB1C23"));

            ResValue.Add(nameof(StringKey.FlagBorder), Color.White);

            ResValue.Add(nameof(StringKey.DefaultLocation), new Position(21.719647, 104.913908));

            ResValue.Add(nameof(StringKey.DefaultAddress), "Trần Phú, P.Đồng Tâm, Thành phố Yên Bái, Yên Bái");

            ResValue.Add(nameof(StringKey.IsMarkerTintColor), true);

            ResValue.Add(nameof(StringKey.IsReactNativeVersion), true);
        }

        private static void InitStringByLanguage()
        {
        }
    }

    #endregion
}
