using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Register
{
    /// <summary>
    /// Class SignInPageV2.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignInPageV2 : LfContentPage
    {
        /// <summary>
        /// Initializes a new instance of the<see cref="SignInPageV2"/>class.
        /// </summary>
        /// <param name="phoneNumber">Phone number.</param>
        public SignInPageV2(string phoneNumber = "")
        {
            // Loads the page's XAML, so it must run before the binding context is read below.
            InitializeComponent();
            
            // Passes the phone number to the view model as given, including the empty default.
            this.BindingContext.CastObject<SignInPageV2ViewModel>().UpdateParam(phoneNumber);
        }
    }
}
