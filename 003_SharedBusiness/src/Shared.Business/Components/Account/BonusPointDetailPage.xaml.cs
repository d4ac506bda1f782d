/*
 * Builds the page from its XAML layout, then hands the page's list view control to the bound view
 * model.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BonusPointDetailPage : LfContentPage
    {
        public BonusPointDetailPage()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the XAML load creates both SfListView
            // and the binding context.
            BindingContext.CastObject<BonusPointDetailViewModel>().SfListView = SfListView;
        }
    }
}
