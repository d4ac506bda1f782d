/*
 * Code-behind for a Xamarin.Forms page whose whole layout comes from build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BottomDrawerTest : ContentPage {
        public BottomDrawerTest() {
            // Builds the XAML-defined controls, which don't exist until this call runs.
            InitializeComponent();
        }
    }
}
