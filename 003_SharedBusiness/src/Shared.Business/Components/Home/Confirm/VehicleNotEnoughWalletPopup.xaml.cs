/*
 * Shows this bottom popup for a parameter that carries prices, or a long toast when it carries
 * none; the constructor passes the parameter to its binding-context view model.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleNotEnoughWalletPopup : Popups.BottomPopupPage
    {
        public VehicleNotEnoughWalletPopup(VehicleNotEnoughWalletParam param)
        {
            InitializeComponent();
            // Kept after InitializeComponent so the page is built before the view model receives
            // the parameter.
            BindingContext.CastObject<VehicleNotEnoughWalletViewModel>().UpdateParam(param);
        }

        public static async Task Show(VehicleNotEnoughWalletParam param)
        {
            // A null Prices makes the whole expression null, and ?? true treats it as empty, so
            // null and empty both take the toast branch.
            if (param.Prices?.Empty() ?? true)
            {
                Toast.Show(Business.Resources.Strings.VehicleNotExistNotWallet, ToastDuration.Long);
            }
            else await LfPopupPage.Show(new VehicleNotEnoughWalletPopup(param));
        }
    }
}
