/*
 * Page code-behind that loads its XAML layout, then hands its DatePicker to the
 * AccountEditViewModel held in BindingContext.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountEditPage : LfContentPage
    {
        public AccountEditPage()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the DatePicker field from the
            // XAML.
            this.BindingContext.CastObject<AccountEditViewModel>().UpdateParam(DatePicker);
        }
    }
}
