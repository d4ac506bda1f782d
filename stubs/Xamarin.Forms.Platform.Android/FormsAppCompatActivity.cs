// Stand-in for Xamarin.Forms' Android platform (not served here): only the members this project calls, written from its callers.
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>Nothing to set up: the text screen needs no renderers.</summary>
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>The activity that shows a Xamarin.Forms app: its pages go to the device's text screen.</summary>
    public class FormsAppCompatActivity : AppCompatActivity
    {
        Application _application;

        protected void LoadApplication(Application application)
        {
            _application = application;
            Application.Current = application;
            Screen.Current.Show(application, this);
            // Start is sent at load here; Xamarin.Forms sends it when the activity reaches
            // OnStart.
            application.SendStart();
        }

        /// <summary>The back key goes to the top modal page, else to the main page (a NavigationPage pops);
        /// when no page takes it, the activity ends.</summary>
        public override void OnBackPressed()
        {
            var modals = _application?.MainPage?.Navigation.ModalStack;
            if (modals != null && modals.Count > 0)
            {
                if (!modals[modals.Count - 1].SendBackButtonPressed())
                    _application.MainPage.Navigation.PopModalAsync();
                return;
            }
            if (_application?.MainPage?.SendBackButtonPressed() == true)
                return;
            base.OnBackPressed();
        }
    }
}
