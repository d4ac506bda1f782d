/*
 * Code-behind for a Grid whose layout is compiled from its paired XAML; constructing it only
 * builds that layout.
 */
using Shared.Core.Widget;
using Shared.Data.Const;
using Shared.Utilities;
using Syncfusion.XForms.ListView;
using Syncfusion.XForms.NavigationDrawer;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryTabViewGalteTix : Grid
    {
        public HistoryTabViewGalteTix()
        {
            // Builds the XAML-defined children; named elements stay unset until this call runs.
            InitializeComponent();
        }
    }
}
