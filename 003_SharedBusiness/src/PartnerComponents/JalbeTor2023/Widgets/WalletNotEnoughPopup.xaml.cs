using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Managers;
using Shared.Core.Services;
using Shared.Business.Resources;
using Shared.Core.Utils;
using Shared.Data;
using Shared.Data.Models;
using Shared.Core.Widget;
using Shared.Business.PartnerComponents.LanneNex.Widgets;
using Xamarin.Essentials;
using Shared.Data.Create;
using Newtonsoft.Json;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletNotEnoughPopup : LfPopupPage
    {
        public WalletNotEnoughPopup()
        {
            InitializeComponent();
        }
    }
}
