/*
 * Builds the sign-in page from its XAML and hands the optional phone number, empty by default, to
 * the page's view model.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Register
{
    [XamlFilePath("Components/Register/SignInPage.xaml")]
    public partial class SignInPage : LfContentPage
    {
        public SignInPage(string phoneNumber = "")
        {
            InitializeComponent();
            // Runs after InitializeComponent, which loads the XAML, so the BindingContext can be
            // cast to the view model.
            BindingContext.CastObject<SignInPageViewModel>().UpdateParam(phoneNumber);
        }
    }
}
