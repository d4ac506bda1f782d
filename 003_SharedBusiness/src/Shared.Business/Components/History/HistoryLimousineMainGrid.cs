/*
 * Fills the grid with one web view and its own HistoryLimousineViewModel. The page loads whenever
 * the view model's Url changes.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.History
{
    /// <summary>
    /// The limousine tab of the history: a web view on HistoryLimousineViewModel.Url.
    /// </summary>
    public class HistoryLimousineMainGrid : Grid
    {
        public HistoryLimousineMainGrid()
        {
            var viewModel = new HistoryLimousineViewModel();
            var webView = new WebView { HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            // This handler sets the web view's Source; no binding does. The string converts
            // implicitly to a URL source, and changes to any other property are ignored.
            viewModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(HistoryLimousineViewModel.Url))
                {
                    webView.Source = viewModel.Url;
                }
            };
            BindingContext = viewModel;
            Children.Add(webView);
        }
    }
}
