/*
 * Builds a Xamarin.Forms page from compiled XAML and hands the caller's parameters to the page's
 * view model.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.HighlightLocation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighlightLocationPage : LfContentPage
    {
        public HighlightLocationPage(HighlightLocationPageParams param)
        {

            InitializeComponent();

            // Runs after InitializeComponent, so it reaches whatever BindingContext the XAML
            // markup assigned.
            this.BindingContext.CastObject<HighlightLocationPageViewModel>().Param = param;
        }
    }
}
