using Xamarin.Forms;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class Hp115HpResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A null option is swapped for a new default instance, so callers may leave it out.
            SessionStore.Option = option ?? new PartnerResourceOption();
            // Points the language callback at a method with an empty body, which replaces any
            // callback the option already held.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "115 Hải Phòng");
            ResValue.Add("LogFolder", "HP_HP115");

            ResValue.Add("Primary", Color.FromHex("#aa0000"));
            ResValue.Add("Second", Color.FromHex("#002b94"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(20.822765, 106.685994));
            ResValue.Add("DefaultAddress", "Vĩnh Khiệm, Lê Chân, Hai Phong");

            ResValue.Add("DashboardLogo", new ImageViewModel()
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = (ImageSource)Resources.Images.DashBoardLogo
            });

            ResValue.Add("LoadScreenImage", new ImageViewModel()
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = (ImageSource)Core.Resources.Images.IcAboutLogo,
                BgColor = Color.White,
            });
            
            ResValue.Add("IsMarkerTintColor", true);
        }
        

        private static void InitStringByLanguage()
        {
           
        }
    }
}
