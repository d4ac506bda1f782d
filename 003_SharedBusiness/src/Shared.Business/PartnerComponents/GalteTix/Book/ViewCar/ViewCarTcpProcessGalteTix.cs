/*
 * Adapts the shared view-car process by changing the text of two map markers' info windows and
 * what runs in place of the booking invite dialog.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Core.Widget;
using Shared.Data;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    public class ViewCarTcpProcessGalteTix : ViewCarTcpProcess
    {
        public ViewCarTcpProcessGalteTix(BookingPageViewModel viewModel) : base(viewModel)
        {
        }

        protected override void ShowMarkerTitleCatcherUser(Pin pin, double minDistance)
        {
            // minDistance is ignored, so the label is always "1 " followed by the minute label
            // text.
            ShowInfoWindow(pin, "1 " + Business.Resources.Strings.BookComfirmMinuteLable);
        }

        protected override void ShowMarkerEstimateTime(Pin pin, double minDistance)
        {
            ShowInfoWindow(pin, ViewCarTcpProcess.FormatTimeForTitleMarker(minDistance));
        }

        protected override void ShowDialogBookInvite()
        {
            // No invite dialog is shown; control goes straight to HasMeetCar.
            HasMeetCar();
        }
    }
}
