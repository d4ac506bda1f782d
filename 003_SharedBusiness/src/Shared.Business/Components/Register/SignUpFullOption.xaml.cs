/*
 * A sign-up page that hands its date picker and the given phone number to its view model on
 * construction, then focuses the phone number field when the view model's phone text is empty, or
 * the name field otherwise.
 */
using Plugin.StoreReview;
using Shared.Business.Resources;
using Shared.Connect;
using Shared.Connect.Model;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Converter;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Shared.Core.Widget.datepicker;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ActiveColorConverter = Shared.Core.Converter.ActiveColorConverter;
using View = Xamarin.Forms.View;

namespace Shared.Business.Components.Register {
    public partial class SignUpFullOption : LfContentPage {

        public SignUpFullOption (string phoneNumber) {
            InitializeComponent ();

            // InitializeComponent must run first, because it creates the named DatePicker control
            // passed here.
            BindingContext.CastObject<SignUpFullOptionViewModel> ().UpdateParam (DatePicker, phoneNumber);
        }

        public override void OnCreateView() {
            base.OnCreateView ();

            // A null or empty phone number means the user still has to type it.
            if (string.IsNullOrEmpty (BindingContext.CastObject<SignUpFullOptionViewModel>().Property.PhoneNumber.Text)) {

                PhoneNumber.Focus ();
            } else {
                Name.Focus ();
            }
        }
    }
}
