/*
 * A Grid subclass whose contents come from its XAML markup, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTabView : Grid
    {
        public DashboardTabView()
        {
            // Builds the XAML-defined children; without this call the grid stays empty.
            InitializeComponent();
        }
    }
}
