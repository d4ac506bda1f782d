/*
 * Code-behind for a XAML-compiled page whose content comes entirely from its markup.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPage : Shared.Core.Widget.LfContentPage
    {
        public AccountPage()
        {
            // Builds the controls declared in XAML, which cannot be used before this call.
            InitializeComponent ();
        }
    }
}
