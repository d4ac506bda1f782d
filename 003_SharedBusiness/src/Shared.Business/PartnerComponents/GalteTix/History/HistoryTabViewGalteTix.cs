using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    public partial class HistoryTabViewGalteTix
    {
        /// <summary>
        /// The wait layout around the history list; the item template binds its commands to its view model.
        /// </summary>
        private WaitLayout WaitLayout;
    }
}
