/*
 * Provides the texts shown along a trip, each a virtual getter over Strings, so that a subclass
 * such as TripOrderResource replaces only the texts that differ (there, only the cancel button).
 * NextRoute.InitTripResource stores an instance in SessionStore.ActiveBooked.Resource. The getters
 * are expression-bodied, so each access reads Strings again and nothing is cached in this class.
 */
using System.Collections.Generic;
using Shared.Business.Resources;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// The texts shown along a trip (taxi by default); other kinds of trip (delivery) override them.
    /// </summary>
    public class TripResource
    {
        public virtual string BookAlertCaughtUserNotDriverInfo => Strings.BookAlertCaughtUserNotDriverInfo;
        public virtual string BookButtonMeetCar => Strings.BookButtonMeetCar;
        public virtual string BookCancelBtn => Strings.BookCancelBtn;
        public virtual string BookCarInfoDescription => Strings.BookCarInfoDescription;
        public virtual string BookCarInfoDescriptionContract => Strings.BookCarInfoDescriptionContract;
        public virtual string BookCaughtUserDescription => Strings.BookCaughtUserDescription;
        public virtual string BookCaughtUserDescriptionContract => Strings.BookCaughtUserDescriptionContract;
        /// <summary>
        /// This one is a list of texts, not a single string.
        /// </summary>
        public virtual List<string> BookDoneInfoSuccessful => Strings.BookDoneInfoSuccessful;
        public virtual string BookDoneSuccessful => Strings.BookDoneSuccessful;
        public virtual string BookDriverCancel => Strings.BookDriverCancel;
        public virtual string BookDriverReLoginFail => Strings.BookDriverReLoginFail;
        public virtual string BookInviteDescription => Strings.BookInviteDescription;
        public virtual string BookInviteUserCancel => Strings.BookInviteUserCancel;
        public virtual string BookMeetCarConfirm => Strings.BookMeetCarConfirm;
        public virtual string BookOperatorCancelWrong => Strings.BookOperatorCancelWrong;
        /// <summary>
        /// Reads Strings.BookSelectedAddressToBtn; the property and the string have different
        /// names.
        /// </summary>
        public virtual string BookSelectAddressToBtn => Strings.BookSelectedAddressToBtn;
        public virtual string EntryReasonCancel => Strings.EntryReasonCancel;
        public virtual string MissDriver => Strings.MissDriver;
    }
}
