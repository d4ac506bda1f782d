/*
 * Sign-in page that loads its XAML layout, then passes an optional phone number to its
 * SignInPageViewModel binding context.
 */
using Shared.Business.Components.Register;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignInJalbeTorPage : LfContentPage
    {
        /// <summary>
        /// Called without an argument, the empty string goes to UpdateParam unchanged.
        /// </summary>
        public SignInJalbeTorPage(string phoneNumber = "")
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the page's markup is loaded before its binding
            // context is read.
            BindingContext.CastObject<SignInPageViewModel>().UpdateParam(phoneNumber);
        }
    }
}
