/*
 * Code-behind for a XAML-compiled page that only loads its markup-defined layout.
 */
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.CynoVan.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDetailV3Page : LfContentPage
    {
        public AccountDetailV3Page()
        {
            // Builds the controls declared in the page's XAML; without it the page stays empty.
            this.InitializeComponent();
        }
    }
}
