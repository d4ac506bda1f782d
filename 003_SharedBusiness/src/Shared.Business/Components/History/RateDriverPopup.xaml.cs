/*
 * Shows a popup page for rating the driver of a history entry. Each constructor builds a
 * RateDriverPopupViewModel from the history and callback, sometimes with a rating, selected option
 * and note, and sets it as the binding context. The static Show methods create the page and hand
 * it to LfPopupPage.Show.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RateDriverPopup : PopupPage
    {
        public RateDriverPopup(HistoryModel history, System.Action callback)
        {
            BindingContext = new RateDriverPopupViewModel(history, callback);
            InitializeComponent();
        }
        /// <summary>
        /// Passes an existing rating, selected option and note to the view model, along with the
        /// history and callback.
        /// </summary>
        public RateDriverPopup(HistoryModel history, int rating, RatingPopupModel rateSelected, string note, System.Action callback)
        {
            BindingContext = new RateDriverPopupViewModel(history, rating,rateSelected,note, callback);
            InitializeComponent();
        }
        public static async Task Show(HistoryModel history, System.Action callback)
        {
            await LfPopupPage.Show(new RateDriverPopup(history, callback));
        }
        public static async Task Show(HistoryModel history, int rating, RatingPopupModel rateSelected, string note, System.Action callback)
        {
            await LfPopupPage.Show(new RateDriverPopup(history, rating,rateSelected,note, callback));
        }
        /// <summary>
        /// Closes through LfPopupPage, not through this instance. It returns void, so callers
        /// cannot await it.
        /// </summary>
        public static async void Dismiss()
        {
            await LfPopupPage.DismissAsync();
        }
    }
}
