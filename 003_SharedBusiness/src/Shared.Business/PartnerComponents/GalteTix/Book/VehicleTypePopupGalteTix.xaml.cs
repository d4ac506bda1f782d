/*
 * Popup page that builds its XAML layout and hands the caller's vehicle type parameter to its
 * bound list view model.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.Confirm;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;
namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleTypePopupGalteTix : PopupPage
    {
        public VehicleTypePopupGalteTix(VehicleTypeParam param)
        {
            InitializeComponent();
            // Kept after InitializeComponent, since that call is where the XAML can set the
            // BindingContext read here.
            BindingContext.CastObject<VehicleTypeListViewModel>().UpdateParam(param);
        }
    }
}
