using Shared.Core.Extender;
using Shared.Business.PartnerComponents.GalteTix.Dashboard;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    /// <summary>
    /// Dashboard tab view.
    /// </summary>
    public partial class DashboardTabViewGalteTix : Grid
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DashboardTabViewGalteTix"/> class.
        /// </summary>
        public DashboardTabViewGalteTix()
        {
            InitializeComponent();
            // The carousel fields are assigned by InitializeComponent, so this call must come
            // after it or it passes null views to the view model.
            this.BindingContext.CastObject<DashboardTabViewGalteTixViewModel>().UpdateParam(AdvertiseCarouselView, RecommendCarouselView);
        }
    }

}
