using Shared.Business.Components.Branch.DeliveryMulti;

namespace Shared.Business.Components.Branch
{
    /// <summary>
    /// Builds one item view of OrderListPage's list (the page's item template)
    /// </summary>
    public class ItemTemplateLoader
    {
        /// <summary>
        /// The page whose list the items are in
        /// </summary>
        public OrderListPage root;

        /// <summary>
        /// The template, the list and the layouts around it, outermost last
        /// </summary>
        public object[] parentValues;

        public object LoadDataTemplate()
        {
            return root.CreateOrderItemView();
        }
    }
}
