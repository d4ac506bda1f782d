/*
 * Grid built from compiled XAML whose constructor copies the caller's header-tab visibility flag
 * onto its NotifyTabViewViewModel binding context.
 */
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Notify
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class NotifyTabView : Xamarin.Forms.Grid
    {
        public NotifyTabView (bool isVisibleHeaderTab)
        {
            InitializeComponent ();
            // Set only after InitializeComponent has loaded the markup.
            BindingContext.CastObject<NotifyTabViewViewModel> ().IsVisibleHeaderTab = isVisibleHeaderTab;
        }
    }
}
