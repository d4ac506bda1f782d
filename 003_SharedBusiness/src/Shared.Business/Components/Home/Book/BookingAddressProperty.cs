/*
 * Keeps the three address rows of the booking screen (pickup, first destination and second
 * destination) in step with the active booking and the map. The text setters write a row's text
 * and choose its right button icon and visibility. TapRightDstAddressExecute either swaps the two
 * destinations or opens a search for a second one. The search and show methods write the picked
 * address into the rows, draw markers through the MapManager they are given, and then run the
 * caller's callback. The row view models must be assigned before any setter runs, because the
 * setters use them directly.
 */
using Shared.Business.Components.Home.BookConfirm.HowRoute;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Model;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Book
{
    public class BookingAddressProperty : BindableBase
    {
        private AddressLayoutViewModel _srcAddressVm;
        private AddressLayoutViewModel _dstAddressVm;
        private AddressLayoutViewModel _dstAddressVm2;
        /// <summary>
        /// Read once in the constructor, so a config change made after construction has no effect
        /// on this instance.
        /// </summary>
        private bool _isConfigDstAddress2;

        public AddressLayoutViewModel SrcAddressVm
        {
            get => _srcAddressVm;
            set => SetProperty(ref _srcAddressVm, value);
        }

        public AddressLayoutViewModel DstAddressVm
        {
            get => _dstAddressVm;
            set => SetProperty(ref _dstAddressVm, value);
        }

        public AddressLayoutViewModel DstAddressVm2
        {
            get => _dstAddressVm2;
            set => SetProperty(ref _dstAddressVm2, value);
        }

        /// <summary>
        /// Protected, so only derived property types can create one.
        /// </summary>
        protected BookingAddressProperty()
        {
            _isConfigDstAddress2 = ConfigParam.GetBoolean("MODULE_ADD_DST_ADDRESS");
        }

        /// <summary>
        /// The right button is shown only while the session's active booking has a valid
        /// destination. This reads SessionStore.ActiveBooked, not a store passed in by the caller.
        /// The method returns this so calls can be chained.
        /// </summary>
        public BookingAddressProperty SetToAddressText(string s)
        {
            DstAddressVm.Text = s;
            DstAddressVm.IsVisibleRight = SessionStore.ActiveBooked.IsValidDstAddress();
            return this;
        }

        public void SetFromAddressText(string s)
        {
            SrcAddressVm.Text = s;
        }

        /// <summary>
        /// Same pattern as SetToAddressText, but for the second row; it checks IsValidDstAddress2
        /// on the session booking.
        /// </summary>
        public BookingAddressProperty SetDstAddress2Text(string s)
        {
            DstAddressVm2.Text = s;
            DstAddressVm2.IsVisibleRight = SessionStore.ActiveBooked.IsValidDstAddress2();
            return this;
        }

        /// <summary>
        /// Uses one icon when the second row is empty and the other when it has text.
        /// SetDstAddress2TextAndRightIcon uses the same two icons.
        /// </summary>
        public void SetDstAddressTextAndRightIcon(string toAddress)
        {
            DstAddressVm.Text = toAddress;
            DstAddressVm.RightIcon = DstAddressVm2.IsEmpty() ? "\uF067" : "\uF883";
            if (_isConfigDstAddress2)
            {
                // Only with the config flag on: the button is hidden for empty text and for the
                // "select destination" placeholder label.
                DstAddressVm.IsVisibleRight = !DstAddressVm.IsEmpty() && !toAddress.Equals(Strings.BookSelectedAddressToBtn);
            }
        }

        /// <summary>
        /// Row visibility follows the text. Passing an empty string hides the row, clears the first
        /// row's marker and overlay, and restores its default left icon, which undoes what
        /// ShowDstAddress2 set.
        /// </summary>
        public void SetDstAddress2TextAndRightIcon(string toAddress)
        {
            DstAddressVm2.Text = toAddress;
            DstAddressVm2.IsVisible = !DstAddressVm2.IsEmpty();

            if (DstAddressVm2.IsVisible)
            {
                DstAddressVm.Marker = Images.IcMarkerEnd1;
                DstAddressVm.RightIcon = "\uF883";
            }
            else
            {
                DstAddressVm.Marker = string.Empty;
                DstAddressVm.RightIcon = "\uF067";
                DstAddressVm.LeftIconOver = string.Empty;
                DstAddressVm.LeftIcon = "\uF3C5";
            }
        }

        public void TapRightDstAddressExecute(MapManager manager, ActiveBookedStore activeBooked, System.Action action)
        {
            // A second destination that is set and not the origin means the tap swaps the two
            // destinations. Otherwise the tap starts adding one.
            if (activeBooked.DstAddress2 != null && !activeBooked.DstAddress2.IsOrigin())
            {
                // swap order of two addresses
                SwapAddress1ToAddress2(manager, activeBooked, action);
            }
            else
            {
                AddDstAddress2(manager, activeBooked, action);
            }
        }

        public void AddDstAddress2(MapManager manager, ActiveBookedStore activeBooked, System.Action action)
        {
            // The search opens only if MapUtils.IsBetweenLatLng is false for pickup and first
            // destination. If it is true, a toast is shown instead. A null DstAddress2 gives
            // ErrorSameRoute, because null?.IsEmpty() == true is false.
            if (MapUtils.IsBetweenLatLng(activeBooked.SrcAddress.Lat, activeBooked.SrcAddress.Lng, activeBooked.DstAddress.Lat, activeBooked.DstAddress.Lng))
            {
                if (activeBooked.DstAddress2?.IsEmpty() == true)
                {
                    Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint);
                }
                else
                {
                    Toast.Show(Strings.ErrorSameRoute);
                }
            }
            else
            {
                ShowSearchDstAddress2(manager, activeBooked, action);
            }
        }

        /// <summary>
        /// The store fields are swapped first, so the row and marker updates below read the new
        /// order.
        /// </summary>
        private void SwapAddress1ToAddress2(MapManager manager, ActiveBookedStore activeBooked, System.Action action)
        {
            var dstAddress = activeBooked.DstAddress;
            activeBooked.DstAddress = activeBooked.DstAddress2;
            activeBooked.DstAddress2 = dstAddress;

            SetDstAddressTextAndRightIcon(activeBooked.DstAddress.FormattedAddress);
            // This must run before the marker is drawn, because it sets DstAddressVm.Marker, and
            // that value is passed to DrawEndMarker on the next line.
            SetDstAddress2TextAndRightIcon(activeBooked.DstAddress2.FormattedAddress);

            manager.DrawEndMarker(activeBooked.DstAddress, activeBooked.DstAddress.Name, DstAddressVm.Marker);
            manager.DrawEndMarker2(activeBooked.DstAddress2, activeBooked.DstAddress2.Name);

            action?.Invoke();
        }

        /// <summary>
        /// ClearDstAddress2 has already emptied DstAddressVm.Marker, so the first destination is
        /// redrawn without the numbered marker. The camera then recentres on the pickup.
        /// </summary>
        public void RemoveDstAddress2Execute(MapManager manager, ActiveBookedStore activeBooked, System.Action action)
        {
            ClearDstAddress2(activeBooked);
            manager.ResetDstAddress2();
            manager.DrawEndMarker(activeBooked.DstAddress, activeBooked.DstAddress.Name, DstAddressVm.Marker);
            manager.MoveCenterCamera(activeBooked.SrcAddress);

            action?.Invoke();
        }

        /// <summary>
        /// Resets the store before the row, so both agree that there is no second destination.
        /// </summary>
        public void ClearDstAddress2(ActiveBookedStore activeBooked)
        {
            activeBooked.ResetDstAddress2();

            SetDstAddress2TextAndRightIcon(string.Empty);
        }

        public void ShowSearchDstAddress2(MapManager manager, ActiveBookedStore activeBooked, System.Action action)
        {
            // activeBooked.DstAddress is read when the search returns an address, not when the
            // search opens.
            BookingUtils.SearchToAddress2(address =>
            {
                ShowDstAddress2(address, activeBooked.DstAddress, manager);
                action?.Invoke();
            });
        }

        public void ShowDstAddress2(BaAddress dstAddress2, BaAddress dstAddress, MapManager manager = null)
        {
            // If either address is null or not an available location, the method returns and
            // nothing changes. Without a manager, only the rows are updated.
            if (dstAddress2 == null || !dstAddress2.IsAvailableLocation()) return;
            if (dstAddress == null || !dstAddress.IsAvailableLocation()) return;

            SetDstAddress2TextAndRightIcon(UiUtils.UpdateAddress(dstAddress2));
            manager?.DrawEndMarker2(dstAddress2, dstAddress2.Name);

            if (DstAddressVm != null)
            {
                // Gives the first destination row the overlay "1" and a different left icon while
                // a second destination is shown.
                DstAddressVm.LeftIconOver = "1";
                DstAddressVm.LeftIcon = "\uF041";
                manager?.DrawEndMarker(dstAddress, dstAddress.Name, DstAddressVm.Marker);
            }
        }

        public void ShowSearchDstAddress(MapManager manager, ActiveBookedStore activeBooked, System.Action action)
        {
            BookingUtils.SearchToAddress(address =>
            {
                ShowDstAddress(address, activeBooked, manager);
                action?.Invoke();
            });
        }

        public void ShowDstAddress(BaAddress address, ActiveBookedStore activeBooked, MapManager manager = null)
        {
            // A missing or unusable address shows the booking's own placeholder text and draws no
            // marker.
            if (address == null || !address.IsAvailableLocation())
            {
                SetToAddressText(activeBooked.Resource.BookSelectAddressToBtn);
            }
            else
            {
                SetToAddressText(UiUtils.UpdateAddress(address));
                manager?.DrawEndMarker(address, address.Name, DstAddressVm.Marker);
            }
        }
    }
}
