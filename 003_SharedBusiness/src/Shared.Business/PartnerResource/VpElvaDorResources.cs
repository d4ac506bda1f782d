/*
 * Makes sure SessionStore.Option holds an option object. It then adds branding text, colours, a
 * white flag border, default position and address, dashboard and load-screen image view models,
 * and the marker tint flag to ResValue.
 */
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Config;
using Shared.Business.Storage;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    #region VpElvaDorResources
    public static class VpElvaDorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // Falls back to a new default option when none is passed, so SessionStore.Option is
            // non-null afterwards. No InitStringByLanguage callback is attached, and
            // ConfigParamStore.FeedbackHotline keeps whatever value it already had.
            SessionStore.Option = option ?? new PartnerResourceOption();
            ResValue.Add(nameof(StringKey.AboutCopyright), "Taxi Bảo Ngọc");

            ResValue.Add(nameof(StringKey.LogFolder), "VP_ElvaDor");

            ResValue.Add(nameof(StringKey.Primary), Color.FromHex("#ec1c23"));

            ResValue.Add(nameof(StringKey.Second), Color.FromHex("#0c0202"));

            ResValue.Add(nameof(StringKey.FlagBorder), Color.White);

            ResValue.Add(nameof(StringKey.DefaultLocation), new Position(21.237733, 105.493253));

            ResValue.Add(nameof(StringKey.DefaultAddress),
                "Số 1 Đường Mẫu, Thành phố Việt Trì, Phú Thọ");

            ResValue.Add(nameof(StringKey.DashboardLogo), new ImageViewModel()
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Business.Resources.Images.DashBoardLogo,
            });

            ResValue.Add(nameof(StringKey.LoadScreenImage), new ImageViewModel()
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Core.Resources.Images.IcAboutLogo,
                BgColor = Color.White
            });

            ResValue.Add(nameof(StringKey.IsMarkerTintColor), true);
        }
    }
    #endregion
}
