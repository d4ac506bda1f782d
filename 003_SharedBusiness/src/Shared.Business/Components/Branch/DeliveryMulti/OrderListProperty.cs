using Shared.Core.MVVM;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// The buttons and texts around OrderListPage's list; each tab fills the ones it shows
    /// </summary>
    public class OrderListProperty
    {
        /// <summary>
        /// Send the selected orders (Text: how many are selected)
        /// </summary>
        public ViewViewModel AcceptButton { get; set; }

        /// <summary>
        /// Delete the selected orders (toolbar)
        /// </summary>
        public ViewViewModel DeleteButton { get; set; }

        /// <summary>
        /// Text and button shown when the tab has no order
        /// </summary>
        public ViewViewModel EmptyViewModel { get; set; }

        /// <summary>
        /// Total money of the orders being delivered
        /// </summary>
        public ViewViewModel TotalMoney { get; set; }

        /// <summary>
        /// Go back and add another order
        /// </summary>
        public ViewViewModel AddCardButton { get; set; }

        public CheckBoxViewModel SelectedAll { get; set; }
    }
}
