/*
 * Code-behind for a sign-up page that builds its XAML view and hands the date picker and the given
 * phone number to the view model, then, when the view is created, focuses the phone field if it is
 * empty and the name field otherwise.
 */
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Shared.Core.Widget.datepicker;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpJalbeTorPage
    {
        public SignUpJalbeTorPage(string phoneNumber)
        {
            InitializeComponent();
            
            // Must follow InitializeComponent, which creates the DatePicker passed here.
            this.BindingContext.CastObject<SignUpJalbeTorViewModel>().UpdateParam(DatePicker, phoneNumber);
        }


        public override void OnCreateView()
        {
            base.OnCreateView();
            if (string.IsNullOrEmpty(this.BindingContext.CastObject<SignUpJalbeTorViewModel>().Property.PhoneNumber.Text))
                this.PhoneNumber.Focus();
            else
                this.Name.Focus();
        }

    }
}
