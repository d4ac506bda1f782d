/*
 * Code-behind for a grid view whose content is declared in XAML compiled at build time.
 */
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverInfoFragment : Main.MainGrid
    {
        public DriverInfoFragment()
        {
            // Builds the XAML-declared children; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
