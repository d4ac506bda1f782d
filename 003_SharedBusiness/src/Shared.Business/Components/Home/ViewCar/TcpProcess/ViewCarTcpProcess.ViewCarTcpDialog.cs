/*
 * Builds, caches and shows the confirmation popups of the view-car screen, and wires their buttons
 * back to the owning ViewCarTcpProcess (retry, meet car, call driver). The three pair dialogs are
 * looked up by key first; a miss builds a new one, which ShowOnly stores under its key before
 * showing it, so later calls reuse it. Clear empties that cache and is called when leaving for the
 * home page. ShowUnitDialog is separate: it closes every open popup, then shows a one-button
 * message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using StringResource = Shared.Core.Resources.Strings;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public partial class ViewCarTcpProcess
    {
        public class ViewCarTcpDialog
        {
            private readonly ViewCarTcpProcess _tcpProcess;
            /// <summary>
            /// Popups already built, keyed by dialog kind; filled only by ShowOnly and emptied only
            /// by Clear.
            /// </summary>
            private readonly Dictionary<ViewCarTcpDialogKey, AbstractPopup> _dictionary;

            private TripResource NextRouteConfig => SessionStore.ActiveBooked.Resource;

            protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

            public ViewCarTcpDialog(ViewCarTcpProcess tcpProcess)
            {
                _tcpProcess = tcpProcess;
                _dictionary = new Dictionary<ViewCarTcpDialogKey, AbstractPopup>(1);
            }

            /// <summary>
            /// A null popup is skipped, so nothing is cached or shown for it; otherwise the popup
            /// is recorded under its key before it is shown.
            /// </summary>
            private async Task ShowOnly(ViewCarTcpDialogKey key, AbstractPopup popup)
            {
                if (popup == null)
                {
                    return;
                }

                _dictionary.Put(key, popup);
                await popup.ShowOnly();
            }

            private AbstractPopup Get(ViewCarTcpDialogKey key)
            {
                return _dictionary.TryGet(key);
            }

            public async Task ShowBookInviteDescription()
            {
                // The cached popup is reused; otherwise a new pair dialog is configured.
                // Background taps do not close it, so the user must choose: "new booking" closes
                // every popup and sends a retry, and "meet car" reports that the user has met the
                // car.
                var popup = Get(ViewCarTcpDialogKey.BookInviteDescription) ?? PairDialog.Get()
                    .SetMessage(NextRouteConfig.BookInviteDescription)
                    .SetCancelLabel(Strings.BookButtonNew)
                    .SetCancelAction(async pop =>
                    {
                        // Popups are closed before the retry starts, because the retry path may
                        // open its own wait dialog.
                        await LfPopupPage.DismissAll();
                        _tcpProcess.SentRetryBooking();
                    })
                    .SetAcceptLabel(NextRouteConfig.BookButtonMeetCar)
                    .SetAcceptAction(p => { _tcpProcess.HasMeetCar(); })
                    .SetCloseWhenBackgroundIsClicked(false);

                await ShowOnly(ViewCarTcpDialogKey.BookInviteDescription, popup);
            }

            public async Task ShowBookInviteDescriptionOrderNotBookAgain()
            {
                // Used for goods trips that do not allow booking again: the cancel button calls
                // the driver instead of retrying. If no driver info or phone is set, a null number
                // goes to CallPhone.
                var popup = Get(ViewCarTcpDialogKey.BookInviteDescriptionOrderNotBookAgain) ?? PairDialog.Get()
                    .SetMessage(Strings.BookInviteDescriptionOrderNotBookAgain)
                    .SetCancelLabel(Strings.BtnCallDriver)
                    .SetCancelAction(async pop =>
                    {
                        await LfPopupPage.DismissAll();
                        Utils.CallPhone(ActiveBooked.DriverInfo?.Phone);
                    })
                    .SetAcceptLabel(NextRouteConfig.BookButtonMeetCar)
                    .SetAcceptAction(p => { _tcpProcess.HasMeetCar(); })
                    .SetCloseWhenBackgroundIsClicked(false);

                await ShowOnly(ViewCarTcpDialogKey.BookInviteDescriptionOrderNotBookAgain, popup);
            }

            public async Task ShowBookMeetCarConfirm()
            {
                // The vehicle number is put into the configured message template when the popup is
                // first built; a cached popup keeps that text.
                var popup = Get(ViewCarTcpDialogKey.BookMeetCarConfirm) ?? PairDialog.Get()
                    .SetMessage(string.Format(NextRouteConfig.BookMeetCarConfirm, ActiveBooked.VehicleInfo.VehicleNo))
                    .SetCancelLabel(Strings.BtnCancel)
                    .SetAcceptLabel(Strings.DialogConfirmMeetCarYes).SetAcceptAction(p =>
                    {
                        _tcpProcess.HasMeetCar();
                    });
                
                await ShowOnly(ViewCarTcpDialogKey.BookMeetCarConfirm, popup);
            }

            /// <summary>
            /// async void, so callers cannot await it and go on at once. Every open popup is closed
            /// before this one is shown. If textButton is null, the shared OK label is used.
            /// popupId is passed on to Show.
            /// </summary>
            public async void ShowUnitDialog(string msg, Action action = null, string textButton = null, int popupId = 0)
            {
                await LfPopupPage.DismissAll();
                await UnitDialog.Get().SetMessage(msg)
                    .SetAcceptAction(popup => { action?.Invoke(); })
                    .SetCloseWhenBackgroundIsClicked(false)
                    .SetAcceptLabel(textButton ?? StringResource.BtnOk)
                    .Show(popupId);
            }

            /// <summary>
            /// Drops the cached popups, so the next Show call builds them again from the current
            /// trip resources.
            /// </summary>
            public void Clear()
            {
                _dictionary.Clear();
            }
        }

        /// <summary>
        /// One key for each cached pair dialog.
        /// </summary>
        public enum ViewCarTcpDialogKey
        {
            BookInviteDescription = 1,
            BookInviteDescriptionOrderNotBookAgain = 2,
            BookMeetCarConfirm = 3
        }
    }
}
