using Shared.Business.Components.Dashboard;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    /// <summary>
    /// View model of the GalteTix home dashboard page; the page gives it its tab manager.
    /// </summary>
    public class HomeDashboardSfTabPageViewModelGalteTix : HomeDashboardTabPageViewModel
    {
    }
}
