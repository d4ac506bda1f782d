/*
 * Fixed footer-menu tab indexes, from 0 for the home dashboard to 5 for the account tab.
 */
namespace Shared.Business.Components.Dashboard
{
    public class FooterMenuPosition
    {
        /// <summary>
        /// The home view model selects this index when its view is created.
        /// </summary>
        public const int HomeDashboard = 0;
        public const int ActivityDashboard = 1;
        public const int NotifyDashboard = 2;
        public const int PromotionDashboard = 3;
        public const int Wallet = 4;
        public const int Account = 5;
    }
}
