/*
 * Code-behind for a compiled XAML page derived from LfContentPage, whose constructor only loads
 * its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;
using Shared.Business.Resources;
using Shared.Core.Resources;

namespace Shared.Business.Components.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : LfContentPage
    {
        public RegisterPage()
        {
            // Builds the elements declared in XAML; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
