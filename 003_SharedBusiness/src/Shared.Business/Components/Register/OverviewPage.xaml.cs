/*
 * Code-behind for a XAML-compiled page whose constructor only builds its markup-defined layout.
 */
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OverviewPage : LfContentPage
    {
        public OverviewPage()
        {
            // Builds the controls declared in the page's XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
