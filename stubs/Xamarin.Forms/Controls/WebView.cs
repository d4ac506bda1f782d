// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;

namespace Xamarin.Forms
{
    public abstract class WebViewSource : BindableObject
    {
        public static implicit operator WebViewSource(string url) => url == null ? null : new UrlWebViewSource { Url = url };
    }

    public class UrlWebViewSource : WebViewSource
    {
        public static readonly BindableProperty UrlProperty = BindableProperty.Create(nameof(Url), typeof(string), typeof(UrlWebViewSource), null);

        public string Url { get => (string)GetValue(UrlProperty); set => SetValue(UrlProperty, value); }

        public override string ToString() => Url;
    }

    public class WebNavigationEventArgs : EventArgs
    {
        /// <summary>
        /// Keeps only the address. In Xamarin.Forms these arguments are built from the navigation
        /// kind, the WebViewSource and the address, and they also expose NavigationEvent and
        /// Source.
        /// </summary>
        protected WebNavigationEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; set; }
    }

    public class WebNavigatingEventArgs : WebNavigationEventArgs
    {
        public WebNavigatingEventArgs(string url) : base(url)
        {
        }

        public bool Cancel { get; set; }
    }

    public class WebNavigatedEventArgs : WebNavigationEventArgs
    {
        public WebNavigatedEventArgs(string url, WebNavigationResult result) : base(url)
        {
            Result = result;
        }

        public WebNavigationResult Result { get; set; }
    }

    // Nothing is loaded here: the device shows the address, and sends the navigation events when it opens one.
    public class WebView : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(WebViewSource), typeof(WebView), null);

        public WebViewSource Source { get => (WebViewSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

        public event EventHandler<WebNavigatingEventArgs> Navigating;
        public event EventHandler<WebNavigatedEventArgs> Navigated;

        public void SendNavigating(WebNavigatingEventArgs args) => Navigating?.Invoke(this, args);

        public void SendNavigated(WebNavigatedEventArgs args) => Navigated?.Invoke(this, args);
    }
}
