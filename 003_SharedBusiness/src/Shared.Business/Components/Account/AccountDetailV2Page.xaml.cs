/*
 * Code-behind for a compiled XAML page; the constructor only loads its markup.
 */
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDetailV2Page : LfContentPage
    {
        public AccountDetailV2Page()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
