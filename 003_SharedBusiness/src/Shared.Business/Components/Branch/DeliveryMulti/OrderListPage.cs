using Syncfusion.ListView.XForms;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public partial class OrderListPage
    {
        /// <summary>
        /// The list of orders (built in InitializeComponent)
        /// </summary>
        private SfListView SfListViewName;
    }
}
