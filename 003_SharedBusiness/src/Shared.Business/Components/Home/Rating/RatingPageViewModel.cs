/*
 * Drives the screen where a user rates the driver after a trip. SetContent fills the driver name
 * and avatar from the session's active booking, then loads the feedback-type chips from local
 * storage. It refreshes those chips from the server when storage is empty or a newer version is
 * recorded. The user picks a star count, one chip and an optional note. SendRating posts them and,
 * on success, runs the same DoneBooking navigation that Back uses. RateInfo holds either the note
 * or placeholder text, and the placeholder is turned into an empty string before editing or
 * sending.
 */
using Shared.Business.Base;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using FunctionalExtensions = Syncfusion.DataSource.Extensions.FunctionalExtensions;
using Syncfusion.ListView.XForms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Rating
{
    public partial class RatingPageViewModel : Main.MainViewModel
    {
        /// <summary>
        /// Label for the current star count. It starts as the generic prompt and is rewritten by
        /// OnItemTapped.
        /// </summary>
        private string _rateType;
        public string RateType
        {
            get => _rateType;
            set => SetProperty(ref _rateType, value);
        }

        /// <summary>
        /// Holds either the user's note or the placeholder; comparing against
        /// Strings.DialogRateContentNote is how RatingDriver and SendRating tell that no note was
        /// entered.
        /// </summary>
        private string _rateInfo;
        public string RateInfo
        {
            get => _rateInfo;
            set => SetProperty(ref _rateInfo, value);
        }

        private int _rating;
        public int Rating
        {
            get => _rating;
            set => SetProperty(ref _rating, value);
        }

        private string _driverName;
        public string DriverName
        {
            get => _driverName;
            set => SetProperty(ref _driverName, value);
        }

        private string _driverImage;
        public string DriverImage
        {
            get => _driverImage;
            set => SetProperty(ref _driverImage, value);
        }

        /// <summary>
        /// Pixel height for the chip list, computed in GetFeedbackDrivers from the item count.
        /// </summary>
        private double _heightRateList;
        /// <summary>
        /// Gray while RateInfo shows the placeholder and black once a real note is accepted.
        /// </summary>
        private Color _ratingColor;
        public double HeightRateList
        {
            get => _heightRateList;
            set => SetProperty(ref _heightRateList, value);
        }

        public Color RatingColor
        {
            get => _ratingColor;
            set => SetProperty(ref _ratingColor, value);
        }

        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand SendRatingCommand { get; set; }
        public DelegateCommand TappedCommand { get; set; }
        public DelegateCommand RatingDriverCommand { get; set; }
        public DelegateCommand<object> RatingSelectedCommand { get; set; }

        private ObservableCollection<RatingModel> _dataSet;
        public ObservableCollection<RatingModel> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        /// <summary>
        /// Starts as an empty RatingModel so SendRating can read FeedbackTypeId even if no chip was
        /// tapped; in that case the id is the int default 0.
        /// </summary>
        private RatingModel _rateSelected;

        public RatingPageViewModel()
        {
            // Backing fields are set directly, bypassing the property setters during construction.
            _rateType = Strings.RatingType;
            _rateInfo = Strings.DialogRateContentNote;
            _ratingColor = Colors.ColorGray;
            _rateSelected = new RatingModel();

            BackCommand = new DelegateCommand(Back, 500);
            TappedCommand = new DelegateCommand(OnItemTapped, 500);
            RatingDriverCommand = new DelegateCommand(RatingDriver, 500);
            SendRatingCommand = new DelegateCommand(SendRating, 500);
            RatingSelectedCommand = new DelegateCommand<object>(OnTapRatingSelected, 500);
        }

        /// <summary>
        /// DriverInfo may be null, giving an empty name and a null image. GetFeedbackDrivers is
        /// async void, so this returns before the chip list is loaded.
        /// </summary>
        protected override void SetContent()
        {
            // DRIVER INFO
            DriverName = SessionStore.ActiveBooked.DriverInfo?.Name ?? string.Empty;
            DriverImage = SessionStore.ActiveBooked.DriverInfo?.AvatarLink;
            GetFeedbackDrivers();
        }


        #region ACTION
        private void Back()
        {
            DoneBooking();
        }

        /// <summary>
        /// Maps Rating 1 to 5 onto labels, for example 3 becomes RatingGood. Any other value,
        /// including 0, restores the generic prompt.
        /// </summary>
        private void OnItemTapped()
        {
            switch (Rating)
            {
                case 1:
                    RateType = Strings.RatingLow;
                    break;
                case 2:
                    RateType = Strings.RatingModerate;
                    break;
                case 3:
                    RateType = Strings.RatingGood;
                    break;
                case 4:
                    RateType = Strings.RatingGreat;
                    break;
                case 5:
                    RateType = Strings.RatingExcellent;
                    break;
                default:
                    RateType = Strings.RatingType;
                    break;
            }
        }

        private void RatingDriver()
        {
            // The placeholder becomes an empty string so the editor opens blank and shows
            // TextHolder instead.
            var note = RateInfo == Strings.DialogRateContentNote ? "" : RateInfo;
            PageMap.ShowEditNotePage(new EditNotePageParams()
            {
                Title = Strings.RatingContentNote,
                Text = note,
                TextHolder = Strings.DialogRateContentNote,
                Accept = new Action<string>(text =>
                {
                    // Empty input restores the placeholder and gray color, so RateInfo never ends
                    // up empty.
                    if (!string.IsNullOrEmpty(text))
                    {
                        RateInfo = text;
                        RatingColor = Shared.Business.Resources.Colors.ColorBlackFull;
                    }
                    else
                    {
                        RateInfo = Strings.DialogRateContentNote;
                        RatingColor = Shared.Business.Resources.Colors.ColorGray;
                    }

                    // Both Accept and Cancel pop the editor page.
                    PageMap.Back();
                }),
                Cancel = new Action(() =>
                {
                    PageMap.Back();
                })
            });
        }

        private async void SendRating()
        {
            // The network check runs before the rating check, so without a network no "rating
            // missing" toast appears.
            var isNetwork = await NetworkDialog.Enable();
            if (!isNetwork) return;
            if (Rating < 1)
            {
                Toast.Show(Strings.DialogRateContentNull);
                return;
            }
            // BookingTime is the seconds elapsed since CaughtTime; a booking caught 600 s ago
            // sends 600. Both FeedbackTypeId and RatingNoteID take the selected chip's id. The
            // byte cast gets Rating, which the check above keeps at 1 or more.
            var request = new BookingFeedbackRequest()
            {
                Phone = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                BookCode = ActiveBooked.BookCode,
                StrDriverCode = ActiveBooked.DriverInfo.DriverCode,
                CompanyId = ActiveBooked.Company.CompanyKey,
                RateNumber = (byte)Rating,
                Notes = RateInfo == Strings.DialogRateContentNote ? "" : RateInfo,
                BookingTime = (int)(DateTimeOffset.Now.CurrentSeconds() - ActiveBooked.CaughtTime.CurrentSeconds()),
                FeedbackTypeId = _rateSelected.FeedbackTypeId,
                RatingNoteID = _rateSelected.FeedbackTypeId,
                Files = new List<FileUpload>()
            };

            // A response with a null BookingFeedback is routed to OnError, which shows a toast.
            // Any other response finishes the booking flow.
            await new DriverFeedbackController()
                .IsWaiting()
                .SetWaitingMessage(Strings.DialogRateWattingTitle)
                .OnSubscribe(request)
                .IsError(response => response.BookingFeedback == null)
                .OnError(OnError)
                .OnComplete(response =>
                {
                    DoneBooking();
                });
        }

        /// <summary>
        /// Shows the same failure toast whatever the error code or response.
        /// </summary>
        public void OnError(ErrorCode i, BookingFeedbackResponse response)
        {
            Toast.Show(Strings.DialogRateSendFail);
        }

        /// <summary>
        /// Builds the chip list from RateNoteDao, using an empty VersionData when none is stored.
        /// The server is asked for chips only when the local list is empty or RateNote is greater
        /// than OldRateNote. The request sends the old version.
        /// </summary>
        private async void GetFeedbackDrivers()
        {
            var rateNotes = FunctionalExtensions.ToObservableCollection(RateNoteDao.GetAll().Select(c => new RatingModel(c)));
            var versionData = VersionDataDao.GetLastOrDefault() ?? new VersionData();
            var newRateNoteVersion = versionData.RateNote;
            var oldRateNoteVersion = versionData.OldRateNote;
            if (rateNotes == null || rateNotes.Count == 0 || newRateNoteVersion > oldRateNoteVersion)
            {
                var request = new GetFeedbackMenuRequest()
                {
                    UserName = SessionStore.User.Name,
                    CurrentVersion = oldRateNoteVersion
                };

                await new GetFeedbackMenuController()
                        .OnSubscribe(request)
                        .IsError(response => response.Feedbacks == null)
                        .OnError(FeedbackError)
                        .OnComplete(response =>
                        {
                            if (response.Feedbacks != null)
                            {
                                // After inserting, the list is reloaded from storage. OldRateNote
                                // is then set to the new version, so later visits skip the request
                                // until a higher version is recorded.
                                RateNoteDao.Inserts(response.Feedbacks);
                                rateNotes = FunctionalExtensions.ToObservableCollection(RateNoteDao.GetAll().Select(c => new RatingModel(c)));
                                versionData.OldRateNote = newRateNoteVersion;
                                VersionDataDao.Update(versionData);
                            }
                        });
            }
            // If the request failed or was skipped, rateNotes is still the locally stored list,
            // possibly empty.
            DataSet = rateNotes;
            // Two chips per row at 60 each. For example, 5 items give numRow 2 and others 1, so 3
            // rows and a height of 180.
            var others = DataSet.Count % 2;
            var numRow = DataSet.Count / 2;
            HeightRateList = 60 * (numRow + others);
        }

        /// <summary>
        /// With this empty handler a failed menu request is silent, and the screen shows whatever
        /// is stored locally.
        /// </summary>
        private void FeedbackError(ErrorCode i, GetFeedbackMenuResponse response)
        {

        }


        /// <summary>
        /// Expects an ItemTappedEventArgs wrapping a RatingModel. Tapping the already active chip
        /// does nothing. Otherwise the loop keeps exactly one chip active: the matching id gets the
        /// primary color with white text, and all others are reset to white with gray text.
        /// </summary>
        private void OnTapRatingSelected(object obj)
        {
            _rateSelected = (RatingModel)((obj as ItemTappedEventArgs).ItemData);
            if (_rateSelected.IsActive) return;
            foreach (var feedBack in DataSet)
            {
                if (feedBack.FeedbackTypeId == _rateSelected.FeedbackTypeId)
                {
                    feedBack.IsActive = true;
                    feedBack.Color = Shared.Core.Resources.Colors.Primary;
                    feedBack.TextColor = Colors.White;
                }
                else
                {
                    feedBack.IsActive = false;
                    feedBack.Color = Colors.White;
                    feedBack.TextColor = Colors.ColorGray;
                }
            }
        }
        #endregion ACTION

        private void DoneBooking()
        {
            // Switches the booking fragment to its done state first, then shows the thank-you
            // popup with the booking's resource.
            NextFragment.ShowBookingFragmentOfTrip(BookingFragmentByTrip.BackWithDoneStateAndLoad);
            PageMap.NavigationNextPage.ShowThankPopup(ActiveBooked.Resource);
        }
    }

    public partial class RatingModel : BaseViewModel
    {
        /// <summary>
        /// Id used to match the tapped chip in OnTapRatingSelected and sent as both feedback ids.
        /// </summary>
        public int FeedbackTypeId { get; set; }
        public string NameVi { get; set; }
        public string NameEn { get; set; }
        private Color _color;
        private Color _textColor;

        /// <summary>
        /// Leaves FeedbackTypeId at 0 and the colors at their defaults; the view model uses this as
        /// "nothing selected".
        /// </summary>
        public RatingModel()
        {
        }

        /// <summary>
        /// Starts unselected, with the same white background and gray text that OnTapRatingSelected
        /// applies to deselected chips.
        /// </summary>
        public RatingModel(RateNote data)
        {
            FeedbackTypeId = data.FeedbackTypeId;
            NameVi = data.NameVi;
            NameEn = data.NameEn;
            Color = Colors.White;
            TextColor = Colors.ColorGray;
            IsActive = false;
        }

        public Color Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }

        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }


    }

}
