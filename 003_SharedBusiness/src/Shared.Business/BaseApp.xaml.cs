/*
 * Forwards Xamarin.Forms lifecycle events and Android activity and permission results from the
 * application to a view model. The view model is created in the app constructor before
 * InitializeComponent, so crash handling, keyboard closing, language, licensing, the logger's
 * main-thread id and the background listener are all set up before the XAML loads. On start, the
 * subclass hook runs first, then logging, then the view model, which clears the stopped flag in
 * CoreStore and replaces the main page with the load screen. Sleep and resume update that flag and
 * notify the top page. Results go to the main page, or to the last page of a navigation stack.
 */
using System.Collections.Generic;
using System.Threading;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Common;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.FirebaseService;
using Shared.Core.Interface;
using Shared.Core.Widget;
using Syncfusion.Licensing;
using Xamarin.Forms;


namespace Shared.Business
{
    public partial class BaseApp : Application, IActivityResultAndroid, IPermissionsResultAndroid
    {
        /// <summary>
        /// One view model per application object; every lifecycle and result call below is
        /// delegated to it.
        /// </summary>
        private readonly BaseAppViewModel _viewModel;

        public BaseApp()
        {
            // Built before InitializeComponent, so the setup in its constructor runs before any
            // XAML resources are created.
            _viewModel = new BaseAppViewModel();
            InitializeComponent();
        }

        /// <summary>
        /// Empty hook for subclasses. It runs at the very start of OnStart, before logging is
        /// initialized and before the load screen replaces MainPage.
        /// </summary>
        protected virtual void OnInitialized()
        {
        }

        protected override void OnStart()
        {
            OnInitialized();
            
            // Handle when your app starts
            LogMessage.Initialize();
            _viewModel.OnStart();
        }
        
        protected override void OnSleep()
        {
            base.OnSleep();
            _viewModel.OnSleep();
        }

        protected override void OnResume()
        {
            base.OnResume();
            _viewModel.OnResume();
        }

        public void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            _viewModel.OnActivityResult(requestCode, resultCode, data);
        }

        public void OnPermissionsResult(int requestCode, string[] permissions, int[] grantResults)
        {
            _viewModel.OnPermissionsResult(requestCode, permissions, grantResults);
        }
    }

    /// <summary>
    /// Holds the shared reaction to app lifecycle events, including the CoreStore stopped flag and
    /// page notifications, and routes Android results to the page that should receive them.
    /// </summary>
    public class BaseAppViewModel : IActivityResultAndroid, IPermissionsResultAndroid
    {
        private static Application Current => Application.Current;
        /// <summary>
        /// Read on each access rather than cached, so results reach whichever page is current when
        /// they arrive.
        /// </summary>
        private Page MainPage => Current.MainPage;

        public BaseAppViewModel()
        {
            CrossFirebaseCrashlytics.Current.HandleUncaughtException();
            NativeHelperService.Current.CloseKeyboard();
            SessionStore.SetLanguage();

            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            // Stores the id of the thread that constructs the view model as the logger's main
            // thread id.
            Shared.Core.Log.Logger.MainThreadId = Thread.CurrentThread.ManagedThreadId;
            
            LogMessage.Initialize();
            
            // Each time the native service raises BackgroundAppReceived, the whole navigation is
            // replaced by a fresh load screen and the current stack is discarded.
            NativeHelperService.Current.BackgroundAppReceived += (sender, args) =>
            {
                PageMap.ToLoadScreen();
            };
        }

        public void OnStart()
        {
            // IsStopped is false after start and resume and true after sleep.
            CoreStore.Current.IsStopped = false;
            PageMap.ToLoadScreen();
        }

        public void OnSleep()
        {
            CoreStore.Current.IsStopped = true;
            // Only a top page that is an LfContentPage is told about sleep; any other page type
            // gets no notification.
            if (PageUtils.GetTopPage() is LfContentPage lfPage)
            {
                lfPage.OnSleep();
            }
        }

        public void OnResume()
        {
            CoreStore.Current.IsStopped = false;
            
            if (PageUtils.GetTopPage() is LfContentPage lfPage)
            {
                lfPage.OnResume();
            }
        }

        public void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            // A main page that handles results itself receives them directly. Otherwise, inside a
            // NavigationPage, only the last page receives them, and only if it implements the
            // interface. In any other case the result is dropped.
            if (MainPage is IActivityResultAndroid)
            {
                MainPage.CastObject<LfContentPage>().OnActivityResult(requestCode, resultCode, data);
            }
            else if (MainPage is NavigationPage)
            {
                var lastPage = PageUtils.GetLastPage();
                if (lastPage is IActivityResultAndroid)
                {
                    lastPage.CastObject<IActivityResultAndroid>().OnActivityResult(requestCode, resultCode, data);
                }
            }
        }

        public void OnPermissionsResult(int requestCode, string[] permissions, int[] grantResults)
        {
            if (MainPage is IPermissionsResultAndroid)
            {
                MainPage.CastObject<LfContentPage>().OnPermissionsResult(requestCode, permissions, grantResults);
            }
            else if (MainPage is NavigationPage)
            {
                var lastPage = PageUtils.GetLastPage();
                if (lastPage is IPermissionsResultAndroid)
                {
                    lastPage.CastObject<IPermissionsResultAndroid>().OnPermissionsResult(requestCode, permissions, grantResults);
                }
            }
        }
    }
}
