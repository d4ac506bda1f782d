/*
 * Bottom-collapsing popup that, when built, loads its XAML and then passes the caller's
 * vehicle-type parameter to the VehicleTypeListViewModel held as its binding context.
 */
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.Confirm;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Popups;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleTypePopupJalbeTor : Shared.Business.Popups.BottomCollapsePopup
    {
        public VehicleTypePopupJalbeTor(Shared.Business.Components.Home.Confirm.VehicleTypeParam param)
        {
            InitializeComponent();
            // This runs after InitializeComponent, so any binding context the page's XAML declares
            // already exists before UpdateParam receives the parameter.
            this.BindingContext.CastObject<VehicleTypeListViewModel>().UpdateParam(param);
        }
    }
}
