/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled from XAML and built when the page
 * is constructed.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FontFamilyCore = Shared.Core.Resources.FontFamilyCore;

namespace Shared.Business.Components.Register {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ValidateSmsPage {

        public ValidateSmsPage() {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
