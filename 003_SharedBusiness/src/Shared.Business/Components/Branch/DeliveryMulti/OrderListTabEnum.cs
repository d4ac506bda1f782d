namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// Tabs of OrderListPage: orders in the card (not sent), orders being delivered, completed orders
    /// </summary>
    public enum OrderListTabEnum
    {
        Local,
        Server,
        Complete
    }
}
