/*
 * Shows a page for one highlight group, passing the group to its view model once the page's markup
 * is loaded.
 */
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighLightLocationListPage : ContentPage
    {
        public HighLightLocationListPage(HighlightGroup GroupId)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the view model is read from the binding context
            // only once the page is built.
            BindingContext.CastObject<HighLightLocationListPageViewModel>().UpdateParam(GroupId);
        }
    }
}
