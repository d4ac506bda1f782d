using Shared.Business.PartnerComponents.GalteTix.Dashboard;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{
    /// <summary>
    /// View model of the JalbeTor dashboard tab: the GalteTix dashboard (routes, promotions, the two banner
    /// carousels, the scheduled booking, the greeting).
    /// </summary>
    public class DashboardTabViewJalbeTorViewModel : DashboardTabViewGalteTixViewModel
    {
    }
}
