using Shared.Connect.Model.Booking;
using Shared.Connect.ViewModel.Booking;
using Shared.Core.Extender;
using Shared.Core.Reactive;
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

            this.BindingContext.CastObject<VehicleTypeListViewModel>().UpdateParam(param);
        }
    }
}
