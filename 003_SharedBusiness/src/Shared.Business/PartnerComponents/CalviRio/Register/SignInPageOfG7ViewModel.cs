/*
 * Sign-in view model that adds intro text, chosen once in the constructor.
 */
using Shared.Business.Components.Register;
using Shared.Business.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;

namespace Shared.Business.PartnerComponents.CalviRio.Register
{
    public class SignInPageOfG7ViewModel : SignInPageViewModel
    {
        private string _intro;
        public string Intro
        {
            get => _intro;
            set => SetProperty(ref _intro, value);
        }

        public SignInPageOfG7ViewModel()
        {
            ShowIntro();
        }

        void ShowIntro()
        {
            // The iOS intro appears only on iOS during the app's very first launch; every other
            // case, including later iOS launches, gets the general intro.
            if (Utils.iOS && VersionTracking.IsFirstLaunchEver)
            {
                Intro = Strings.UserSignInIntroiOS;
            }
            else
            {
                Intro = Strings.UserSignInIntro;
            }
        }
    }
}
