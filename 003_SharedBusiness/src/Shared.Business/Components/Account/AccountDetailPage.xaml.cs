/*
 * Code-behind for a page whose XAML is compiled at build time; construction only loads that
 * markup.
 */
using Shared.Business.Resources;
using Shared.Connect;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.AvatarView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDetailPage : LfContentPage
    {
        public AccountDetailPage()
        {
            // Builds the controls declared in the paired XAML; named elements are null until this
            // runs.
            InitializeComponent();
        }
    }
}
