/*
 * Lets a count be set as the badge on one tab button of the page's partner-specific tab manager,
 * while view creation and teardown only defer to the base class.
 */
using System.Linq;
using Shared.Business.Form;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{
    public class HomeDashboardSfTabPageViewModelJalbeTor : Components.Dashboard.HomeDashboardTabPageViewModel
    {
        public override void OnCreateView()
        {
            base.OnCreateView();


        }

        public void UpdateBadgeNumber(int value)
        {
            // Does nothing when the manager is null or of another type.
            if (DashboardTabManager as DashboardTabManagerJalbeTor != null)
            {
                // Only the first item keyed 5 gets the value; without one, it is dropped.
                var tabButton = (DashboardTabManager as DashboardTabManagerJalbeTor)
                                .TabItems.FirstOrDefault(content => content.Key == 5);
                if (tabButton != null)
                {
                    tabButton.BadgeNumber = value;
                }

            }

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
