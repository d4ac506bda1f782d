/*
 * A WebView subclass that adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class AutoSizeWebView : WebView
    {
        public AutoSizeWebView()
        {
        }
    }
}
