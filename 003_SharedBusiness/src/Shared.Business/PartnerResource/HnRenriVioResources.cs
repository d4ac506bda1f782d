using Shared.Business.Resources;
using Shared.Business.Storage;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using ImageResources = Shared.Business.Resources.Images;

namespace Shared.Business.PartnerResource
{
    public static class HnRenriVioResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A new option replaces a null argument, so attaching the callback cannot hit null.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "Taxi Mỹ Đình");
            ResValue.Add("LogFolder", "HN_RenriVio");

            ResValue.Add("Primary", Color.FromHex("#893b94"));
            ResValue.Add("Second", Color.FromHex("#ed1c24"));
            ResValue.Add("FlagBorder", Color.White);

            ResValue.Add("DefaultLocation", new Position(21.028409642776666, 105.77831161493206));
            ResValue.Add("DefaultAddress", "Số 3 Đường Mẫu, Quận Mẫu, Hà Nội");

            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = ImageResources.DashBoardLogo,
            });

            ResValue.Add("IsMarkerTintColor", true);

            // Fully qualified because this file does not import Shared.Business.Config.
            Shared.Business.Config.ConfigParamStore.FeedbackHotline = "02400000002";
        }

        private static void InitStringByLanguage()
        {
        }
    }
}
