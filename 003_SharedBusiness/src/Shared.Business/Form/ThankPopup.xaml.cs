/*
 * Shows a popup of thank-you text lines, then, when the timer's delayed action fires, dismisses it
 * and requests a store review. Show chooses the text, the constructor binds it through a view
 * model, and OnDisappearing closes the timer.
 */
using System;
using System.Collections.ObjectModel;
using System.Timers;
using Plugin.StoreReview;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThankPopup : PopupPage
    {
        private readonly Timer _timer;

        public ThankPopup(ObservableCollection<string> content)
        {
            // Set before InitializeComponent so the compiled XAML bindings find Content as soon as
            // they are created.
            BindingContext = new ThankPopupViewModel(content);

            InitializeComponent();

            _timer = new Timer();
            _timer.PostDelayed(Action, 4000);
        }
        
        private async void Action()
        {
            await LfPopupPage.DismissAsync();
            await CrossStoreReview.Current.RequestReview(false);
        }

        public static async void Show(TripResource resource = null)
        {
            // A null resource, or a null text on it, falls back to the shared Strings text.
            await LfPopupPage.Show(new ThankPopup((resource?.BookDoneInfoSuccessful ?? Strings.BookDoneInfoSuccessful).ToObservableCollection()));
        }

        protected override void OnDisappearing()
        {
            _timer?.Close();
        }
    }
}
