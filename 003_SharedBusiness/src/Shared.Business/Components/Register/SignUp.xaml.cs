/*
 * Sign-up page that copies the constructor's phone number into the view model's PhoneNumber text
 * and, once the view is created, focuses the PhoneNumber field if that text is null or empty,
 * otherwise the Name field.
 */
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUp : LfContentPage
    {
        public SignUp(string phoneNumber): base()
        {
            InitializeComponent();

            // set property
            BindingContext.CastObject<SignUpViewModel>().Property.PhoneNumber.Text = phoneNumber;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();

            // If the constructor got null or "", the user starts at PhoneNumber; a prefilled
            // number skips straight to Name.
            if (string.IsNullOrEmpty(BindingContext.CastObject<SignUpViewModel>().Property.PhoneNumber.Text))
            {
                PhoneNumber.Focus();
            }
            else
            {
                Name.Focus();
            }
        }
    }
}
