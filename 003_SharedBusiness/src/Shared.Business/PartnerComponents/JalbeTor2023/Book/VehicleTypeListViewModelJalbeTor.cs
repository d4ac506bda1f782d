/*
 * Reuses the shared vehicle type list view model unchanged, adding no members.
 */
namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    public class VehicleTypeListViewModelJalbeTor : Shared.Business.Components.Home.Confirm.VehicleTypeListViewModel
    {

    }
}
