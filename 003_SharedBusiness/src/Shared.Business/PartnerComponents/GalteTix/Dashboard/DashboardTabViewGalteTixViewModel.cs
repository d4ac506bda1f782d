using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    public partial class DashboardTabViewGalteTixViewModel
    {
        /// <summary>
        /// Background of the dashboard's cards (routes, promotions).
        /// </summary>
        public Color BackgroundColor { get; } = Color.White;
    }
}
