/*
 * Hosts a NotifyTabView as the page content and forwards view creation to that view's
 * NotifyTabViewViewModel.
 */
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Notify
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotifyPage : LfContentPage
    {
        public NotifyPage()
        {
            InitializeComponent();
            Content = new NotifyTabView(false);
        }

        public override void OnCreateView()
        {
            // Set before the forward so the page is already marked as started when the tab view
            // model runs its creation logic.
            _isStart = true;
            // The cast assumes the NotifyTabView built in the constructor set its binding context
            // to a NotifyTabViewViewModel.
            Content.BindingContext.CastObject<NotifyTabViewViewModel>().OnCreateView();
        }
    }
}
