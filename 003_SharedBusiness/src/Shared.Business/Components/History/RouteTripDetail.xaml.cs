/*
 * Page that shows a recorded trip route, binding a RouteTripDetailViewModel built from this page's
 * map manager and the tracking log model.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Resources;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RouteTripDetail : LfContentPage
    {
        public RouteTripDetail(TrackingLogModel model)
        {
            InitializeComponent();
            BindingContext = new RouteTripDetailViewModel(XMapView.MapManager, model);
        }
    }
}
