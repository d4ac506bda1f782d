/*
 * Shows a popup page whose view model receives a caller's callback; the static Show builds the
 * page and displays it through LfPopupPage, and Dismiss closes it through
 * LfPopupPage.DismissAsync.
 */
namespace Shared.Business.Components.Home.Confirm.BookSchedule
{
    using System.Threading.Tasks;
    using Rg.Plugins.Popup.Pages;
    using Shared.Business.Resources;
    using Shared.Core.Extender;
    using Shared.Core.Resources;
    using Shared.Core.Widget;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookSchedulePopup : PopupPage
    {
        public BookSchedulePopup(System.Action callback)
        {
            InitializeComponent();

            // Comes after InitializeComponent, which loads the page's XAML; the callback is then
            // stored on the BookScheduleViewModel binding context.
            this.BindingContext.CastObject<BookScheduleViewModel>().Callback = callback;
        }

        public static async Task Show(System.Action callback)
        {
            await LfPopupPage.Show(new BookSchedulePopup(callback));
        }

        /// <summary>
        /// Returns void rather than Task, so callers cannot await the dismissal or catch its
        /// exceptions.
        /// </summary>
        public static async void Dismiss()
        {
            await LfPopupPage.DismissAsync();
        }
    }
}
