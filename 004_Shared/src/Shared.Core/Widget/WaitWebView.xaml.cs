/*
 * Wraps a web view with a busy indicator and an error panel, switching which one is visible as
 * navigation runs. Setting Source pushes the URL into the inner web view, which starts navigation.
 * Before each navigation the network is checked, and an offline device gets the error panel
 * instead of the page. After navigation the indicator is hidden, and any result other than success
 * shows the error panel. ErrorAlert, ErrorRetryCommand and IsVisibleAlert are only stored here and
 * are never read by this class.
 */
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitWebView : StackLayout, INotifyPropertyChanged
    {

        public WaitWebView()
        {
            // Builds the XAML children XWebView, BusyIndicator and XErrorView, which the handlers
            // and OnPropertyChanged below use.
            InitializeComponent();
        }
        #region BindableProperty
        public static readonly BindableProperty ErrorAlertProperty = BindableProperty.Create(nameof(ErrorAlert), typeof(string), typeof(WaitWebView), string.Empty, BindingMode.OneWay);
        /// <summary>
        /// A change to this value reaches the web view through OnPropertyChanged.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string), typeof(WaitWebView), null, BindingMode.OneWay);
        public static readonly BindableProperty ErrorRetryCommandProperty = BindableProperty.Create(nameof(ErrorRetryCommand), typeof(ICommand), typeof(WaitWebView), null, BindingMode.OneWay);
        public static readonly BindableProperty IsVisibleAlertProperty = BindableProperty.Create(nameof(IsVisibleAlert), typeof(bool), typeof(WaitWebView), null, BindingMode.OneWay);
        #endregion BindableProperty
        #region Property
        public ICommand ErrorRetryCommand
        {
            get { return (ICommand)GetValue(ErrorRetryCommandProperty); }
            set { SetValue(ErrorRetryCommandProperty, value); }
        }
        public string ErrorAlert
        {
            get { return (string)GetValue(ErrorAlertProperty); }
            set { SetValue(ErrorAlertProperty, value); }
        }
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        public bool IsVisibleAlert
        {
            get { return (bool)GetValue(IsVisibleAlertProperty); }
            set { SetValue(IsVisibleAlertProperty, value); }
        }
        #endregion Property 
        #region Event

        /// <summary>
        /// WebView Navigating
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // When connected, navigation goes on unchanged and the indicator stays up until
            // WebviewNavigated runs.
            if (Utils.IsNetConnected())
            {
                return;
            }
            BusyIndicator.IsVisible = false;
            XErrorView.IsVisible = true;
            XWebView.IsVisible = false;
            // Cancelling stops the web view from trying to load while offline.
            e.Cancel = true;
        }

        /// <summary>
        /// WebView Navigated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            // Every navigation URL is logged, whether or not it succeeded.
            Logger.Debug("WaitWebView Url", e.Url);
            // Hidden before the result check so the indicator stops on both success and failure.
            BusyIndicator.IsVisible = false;
            if (e.Result == WebNavigationResult.Success)
            {
                return;
            }
            // Failure, Timeout and Cancel all take this path.
            XErrorView.IsVisible = true;
            XWebView.IsVisible = false;
        }

        #endregion Event 
        #region PropertyChange

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // The base call runs first so bindings and listeners are notified before the web view
            // is updated.
            base.OnPropertyChanged(propertyName);
            if (propertyName == SourceProperty.PropertyName)
            {
                // The string converts implicitly to a URL web view source.
                XWebView.Source = Source;
                return;
            }
        }

        #endregion
    }
}
