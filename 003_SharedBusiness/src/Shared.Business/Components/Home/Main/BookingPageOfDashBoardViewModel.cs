/*
 * Adds nothing to BookingPageViewModel; all behavior comes from the base class.
 */
namespace Shared.Business.Components.Home.Main
{
    public class BookingPageOfDashBoardViewModel : BookingPageViewModel
    {
        public BookingPageOfDashBoardViewModel()
        {

        }
    }
}
