/*
 * Code-behind for a compiled-XAML page based on LfContentPage; it adds nothing beyond loading its
 * markup.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LayoutOptions = Xamarin.Forms.LayoutOptions;

namespace Shared.Business.Components.FixedTruck
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FixedTruckPage : LfContentPage
    {
        public FixedTruckPage()
        {
            // Builds the XAML's controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
