/*
 * Base of the booking fragment's reload process. It reaches the session's active booking and the
 * fragment's map, marker and properties through the view model, and SetContent fills the source
 * address first and then the destination. Here the source step does nothing, and a resize
 * recenters the map on the source address at the current zoom.
 */
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Storage;

namespace Shared.Business.Components.Home.Book.Reload
{
    public class BookingFragmentProcessNone
    {
        protected readonly BookingFragmentViewModel ViewModel;
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        public BookingFragmentProperty Property => ViewModel.Property;
        public BookingProcess BookingProcess => ViewModel.BookingProcess;
        public MapManager MapManager => ViewModel.MapManager;
        public CenterImageViewModel CenterMarker => ViewModel.CenterMarkerViewModel;

        /// <summary>
        /// The constructor is protected, so only subclasses are built; the log records which one.
        /// </summary>
        protected BookingFragmentProcessNone(BookingFragmentViewModel viewModel)
        {
            ViewModel = viewModel;
            Core.Log.Logger.Debug("BookingFragmentProcessNone =>>>", this.GetType().Name);
        }

        public virtual void SetContent()
        {
            ShowSrcAddress();
            ShowDstAddress();
        }

        public virtual void ShowSrcAddress()
        {
        }

        public virtual void ShowDstAddress()
        {
            Property.ShowDstAddress(ActiveBooked.DstAddress, ActiveBooked, MapManager);
        }

        public virtual void MoveMapWhenSizeChanged()
        {
            MapManager.MoveCameraByZoom(ActiveBooked.SrcAddress.Position, MapManager.CurrentZoom);
        }
    }
}
