/*
 * Builds the popup from its compiled XAML, then passes the constructor's parameter to its binding
 * context, treated as a VehicleTypeListViewModel.
 */
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleTypePopup
    {
        public VehicleTypePopup(VehicleTypeParam param)
        {
            InitializeComponent();

            // This comes after InitializeComponent so the page's XAML is loaded before its binding
            // context is read.
            this.BindingContext.CastObject<VehicleTypeListViewModel>().UpdateParam(param);
        }
    }
}
