/*
 * Code-behind for a popup whose layout is declared in compiled XAML; this part only builds that
 * view.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using Shared.Data;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Newtonsoft.Json;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletNotEnoughPopup : LfPopupPage
    {
        public WalletNotEnoughPopup()
        {
            // Creates the XAML-declared controls, so it must run before any named element is used.
            InitializeComponent();
        }
    }
}
