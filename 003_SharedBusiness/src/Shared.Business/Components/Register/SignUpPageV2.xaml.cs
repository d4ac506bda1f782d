/*
 * Sign-up page that puts the phone number it is given into the bound view model, then focuses the
 * phone entry if that number is empty and the name entry otherwise.
 */
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Template;
using Shared.Business.Resources;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GridLength = Xamarin.Forms.GridLength;

namespace Shared.Business.Components.Register {
    public partial class SignUpPageV2 : Shared.Core.Widget.LfContentPage {
        public SignUpPageV2(string phoneNumber) {
            InitializeComponent();
            // Written to the view model rather than the entry, so OnCreateView reads the value
            // back from the same place.
            ObjectExtender.CastObject<SignUpViewModel>(BindingContext).Property.PhoneNumber.Text = phoneNumber;
        }


        public override void OnCreateView() {
            base.OnCreateView();
            // Null and "" both count as missing, so the user fills in the phone number first.
            if (string.IsNullOrEmpty(ObjectExtender.CastObject<SignUpViewModel>(BindingContext).Property.PhoneNumber.Text)) {
                PhoneNumber.Focus();
            }
            else {
                Name.Focus();
            }
        }
    }
}
