/*
 * Reuses the GalteTix history tab view model unchanged under the JalbeTor history namespace.
 */
namespace Shared.Business.PartnerComponents.JalbeTor2023.History
{
    public class HistoryTabViewJalbeTorViewModel : Shared.Business.PartnerComponents.GalteTix.History.HistoryTabViewGalteTixViewModel
    {
        public HistoryTabViewJalbeTorViewModel()
        {
        }
    }
}
