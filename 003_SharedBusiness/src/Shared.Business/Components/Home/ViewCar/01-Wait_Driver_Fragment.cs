/*
 * A Xamarin.Forms view based on MainGrid, whose layout comes from its paired XAML, compiled at
 * build time.
 */
using Shared.Business.Components.Home.Main;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitDriverFragment : MainGrid
    {
        public WaitDriverFragment()
        {
            // Builds the children declared in the paired XAML, so named elements are usable only
            // after this call.
            InitializeComponent();
        }
    }
}
