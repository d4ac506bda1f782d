namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    /// <summary>
    /// View model of the GalteTix vehicle type popup: the common vehicle type list.
    /// </summary>
    public class VehicleTypeListViewModelGalteTix : Shared.Business.Components.Home.Confirm.VehicleTypeListViewModel
    {
    }
}
