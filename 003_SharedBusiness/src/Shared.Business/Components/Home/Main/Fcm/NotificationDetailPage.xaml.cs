/*
 * Builds the page from compiled XAML, then loads the detail view model, which the markup sets as
 * binding context, for the given book code.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Main.Fcm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationDetailPage : LfContentPage
    {
		public NotificationDetailPage(string bookCode)
        {
            InitializeComponent();

            // This runs after InitializeComponent, which is what assigns the binding context.
            var viewModel = BindingContext.CastObject<NotificationDetailViewModel>();
            viewModel.Reload(bookCode);
        }
    }
}
