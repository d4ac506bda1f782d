/*
 * Drives the trip rating screen. A star count picks one RatingStarViewModel from a dictionary
 * keyed by stars, and that entry's reason list becomes DataSet. The rider can toggle reasons, add
 * a free-text note and send it all as a booking feedback request. GetFeedbackDrivers overwrites
 * the built-in dictionary entries with server or session-cached feedback menus. InitView, called
 * from SetContent, fills the driver fields, loads the menus and shows the 0-star entry. Both a
 * successful send and BackCommand end in DoneBooking.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Base;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;
using Shared.Business.Resources;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Rating {
    public partial class RatingMainGridViewModel : MainViewModel {
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand SendRatingCommand { get; set; }
        public DelegateCommand TappedCommand { get; set; }
        public DelegateCommand FeedbackCommand { get; set; }
        public DelegateCommand<object> RatingSelectedCommand { get; set; }

        /// <summary>
        /// Rebuilt as fresh items on every star change, so reason selections do not carry over from
        /// one star count to another.
        /// </summary>
        private ObservableCollection<RatingItemViewModel> _dataSet;
        private RatingStarViewModel _ratingStarViewModel;
        /// <summary>
        /// Holds either the user's note or the placeholder text itself; RatingDriver and SendRating
        /// compare it with Strings.DialogRateContentNote to tell them apart.
        /// </summary>
        private string _rateInfo;
        /// <summary>
        /// The chosen star count, with 0 meaning none chosen yet; it selects the dictionary entry
        /// and must be at least 1 to pass IsValidate.
        /// </summary>
        private int _rating;
        private string _driverName;
        private string _driverImage;

        public ObservableCollection<RatingItemViewModel> DataSet {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public string DriverName {
            get => _driverName;
            set => SetProperty(ref _driverName, value);
        }

        public string DriverImage {
            get => _driverImage;
            set => SetProperty(ref _driverImage, value);
        }

        public RatingStarViewModel RatingStarViewModel {
            get => _ratingStarViewModel;
            set => SetProperty(ref _ratingStarViewModel, value);
        }

        public string RateInfo {
            get => _rateInfo;
            set => SetProperty(ref _rateInfo, value);
        }

        public int Rating {
            get => _rating;
            set => SetProperty(ref _rating, value);
        }

        public Color RatingColor {
            get => _ratingColor;
            set => SetProperty(ref _ratingColor, value);
        }

        private double _heightRateList;
        /// <summary>
        /// Maps a star count to the texts and reasons shown for it; a Rating with no entry leaves
        /// the screen unchanged.
        /// </summary>
        private readonly Dictionary<int, RatingStarViewModel> _ratingDict;

        public RatingMainGridViewModel() {
            _rateInfo = Strings.DialogRateContentNote;
            _ratingColor = Colors.ColorGray;
            // Keys 1 to 5 each carry four reasons with ids 0 to 3; key 0 has no NoteList, so it
            // shows the prompt with an empty reason list.
            _ratingDict = new Dictionary<int, RatingStarViewModel> {
                {
                    5, new RatingStarViewModel {
                        StarsNumber = 5,
                        TextCommand = Strings.RatingContent5,
                        Content = Strings.RatingTitle5,
                        Title = Strings.Perfect,
                        IsReasonListShow = true,
                        NoteList = new List<RateNoteModel> {
                            new RateNoteModel { FeedbackTypeId = 0, NameVi = Strings.FriendlyApp },
                            new RateNoteModel { FeedbackTypeId = 1, NameVi = Strings.AttentiveServiceDriver },
                            new RateNoteModel { FeedbackTypeId = 2, NameVi = Strings.GoodUtilityOnCar },
                            new RateNoteModel { FeedbackTypeId = 3, NameVi = Strings.Other }
                        }
                    }
                }, {
                    4, new RatingStarViewModel {
                        StarsNumber = 4,
                        TextCommand = Strings.RatingContent4,
                        Content = Strings.RatingTitle4,
                        Title = Strings.Good,
                        IsReasonListShow = true,
                        NoteList = new List<RateNoteModel> {
                            new RateNoteModel { FeedbackTypeId = 0, NameVi = Strings.IssueWithApp },
                            new RateNoteModel { FeedbackTypeId = 1, NameVi = Strings.IssueWithDriver },
                            new RateNoteModel { FeedbackTypeId = 2, NameVi = Strings.IssueWithCar },
                            new RateNoteModel { FeedbackTypeId = 3, NameVi = Strings.OtherIssue },
                        }
                    }
                }, {
                    3, new RatingStarViewModel {
                        StarsNumber = 3,
                        TextCommand = Strings.RatingContent3,
                        Content = Strings.RatingTitle3,
                        Title = Strings.Fine,
                        IsReasonListShow = true,
                        NoteList = new List<RateNoteModel> {
                            new RateNoteModel { NameVi = Strings.IssueWithApp, FeedbackTypeId = 0},
                            new RateNoteModel { NameVi = Strings.IssueWithDriver, FeedbackTypeId = 1},
                            new RateNoteModel { NameVi = Strings.IssueWithCar, FeedbackTypeId = 2},
                            new RateNoteModel { NameVi = Strings.OtherIssue, FeedbackTypeId = 3},
                        }
                    }
                },
                {
                    2, new RatingStarViewModel {
                        StarsNumber = 2,
                        TextCommand = Strings.RatingContent2,
                        Content = Strings.RatingTitle2,
                        Title = Strings.NotGood,
                        IsReasonListShow = true,
                        NoteList = new List<RateNoteModel> {
                            new RateNoteModel { NameVi = Strings.IssueWithApp, FeedbackTypeId = 0},
                            new RateNoteModel { NameVi = Strings.IssueWithDriver, FeedbackTypeId = 1},
                            new RateNoteModel { NameVi = Strings.IssueWithCar, FeedbackTypeId = 2},
                            new RateNoteModel { NameVi = Strings.OtherIssue, FeedbackTypeId = 3},
                        }
                    }
                },
                {
                    1, new RatingStarViewModel {
                        StarsNumber = 1,
                        TextCommand = Strings.RatingContent1,
                        Content = Strings.RatingTitle1,
                        IsReasonListShow = true,
                        Title = Strings.Bad,
                        NoteList = new List<RateNoteModel> {
                            new RateNoteModel { NameVi = Strings.IssueWithApp, FeedbackTypeId = 0},
                            new RateNoteModel { NameVi = Strings.IssueWithDriver, FeedbackTypeId = 1},
                            new RateNoteModel { NameVi = Strings.IssueWithCar, FeedbackTypeId = 2},
                            new RateNoteModel { NameVi = Strings.OtherIssue, FeedbackTypeId = 3},
                        }
                    }
                }, {
                    0, new RatingStarViewModel {
                        StarsNumber = 0,
                        TextCommand = "",
                        Content = Strings.HowWasYourTrip,
                        IsReasonListShow = false
                    }
                }
            };

            BackCommand = new DelegateCommand(Back, 500);
            TappedCommand = new DelegateCommand(OnItemTapped, 500);
            FeedbackCommand = new DelegateCommand(RatingDriver, 500);
            SendRatingCommand = new DelegateCommand(SendRating, 500);
            RatingSelectedCommand = new DelegateCommand<object>(OnTapRatingSelected, 500);
        }

        protected override void SetContent() {
            InitView();
        }

        public void InitView() {
            DriverName = SessionStore.ActiveBooked.DriverInfo?.Name ?? string.Empty;
            DriverImage = SessionStore.ActiveBooked.DriverInfo?.AvatarLink;
            // When the menus must be fetched from the server, they arrive after this method
            // returns, so the 0-star entry shown below is the one already in the dictionary.
            GetFeedbackDrivers();
            Rating = 0;
            OnItemTapped();
        }

        private void Back() {
            DoneBooking();
        }

        /// <summary>
        /// Returns true on every call and does nothing else.
        /// </summary>
        public override bool OnBackButtonPressed() {
            return true;
        }


        /// <summary>
        /// Example: Rating 3 shows that entry's title and builds four unselected items from its
        /// NoteList; a null NoteList yields an empty collection.
        /// </summary>
        private void OnItemTapped() {
            if (!_ratingDict.TryGetValue(Rating, out var viewModel)) return;
            RatingStarViewModel = viewModel;
            DataSet = viewModel.NoteList?.Select(e => new RatingItemViewModel(e)).ToObservableCollection() ??
                      new ObservableCollection<RatingItemViewModel>();
        }

        private void RatingDriver() {
            // The placeholder becomes an empty string so the editor opens blank, with the hint
            // shown separately as TextHolder.
            var note = RateInfo == Strings.DialogRateContentNote ? "" : RateInfo;
            PageMap.ShowEditNotePage(new EditNotePageParams {
                Title = Strings.RatingContentNote,
                Text = note,
                TextHolder = Strings.DialogRateContentNote,
                Accept = text => {
                    // A non-empty note turns black; clearing the text restores the placeholder and
                    // gray color, which SendRating then sends as an empty note.
                    if (!string.IsNullOrEmpty(text)) {
                        RateInfo = text;
                        RatingColor = Colors.ColorBlackFull;
                    } else
                    {
                        RateInfo = Strings.DialogRateContentNote;
                        RatingColor = Colors.ColorGray;
                    }
                    
                    PageMap.Back();
                },
                Cancel = () => PageMap.Back()
            });
        }
        
        /// <summary>
        /// Fewer than 1 star fails. With 1 to 4 stars and a non-empty reason list, at least one
        /// reason must be active; 5 stars never needs one. Example: 2 stars, four reasons, none
        /// tapped shows PleaseSpecifyReason and returns false.
        /// </summary>
        private bool IsValidate() {
            if (Rating < 1) {
                Toast.Show(Strings.DialogRateContentNull);
                return false;
            }
            if (Rating < 5 && !DataSet.Empty()) {
                if (!DataSet.Any(e => e.IsActive)) {
                    Toast.Show(Strings.PleaseSpecifyReason);
                    return false; 
                }
            }
            return true;
        }

        private async void SendRating() {
            // The network check runs before validation, and the method stops without a message of
            // its own when the check returns false.
            var isNetWork = await NetworkDialog.Enable();
            if (!isNetWork) return;
            if (!IsValidate()) return;
            // BookingTime is now minus CaughtTime in CurrentSeconds, so a booking caught 300
            // seconds ago gives 300; only the ids of active reasons are sent.
            var request = new BookingFeedbackV3Request {
                Phone = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                BookCode = ActiveBooked.BookCode,
                StrDriverCode = ActiveBooked.DriverInfo.DriverCode,
                CompanyId = ActiveBooked.Company.CompanyKey,
                RateNumber = (byte) Rating,
                Notes = RateInfo == Strings.DialogRateContentNote ? "" : RateInfo,
                BookingTime = (int) (DateTimeOffset.Now.CurrentSeconds() - ActiveBooked.CaughtTime.CurrentSeconds()),
                FeedbackTypeIdList = DataSet.Where(e => e.IsActive).Select(e => e.FeedbackTypeId).ToList()
            };
            // A response with a null Data.BookingFeedback counts as an error and only shows a
            // toast, leaving the user here to retry.
            await new DriverFeedbackV3Controller()
                .IsWaiting()
                .SetWaitingMessage(Strings.DialogRateWattingTitle)
                .OnSubscribe(request)
                .IsError((response) => response.Data.BookingFeedback == null)
                .OnError(OnError)
                .OnComplete(response => {
                    DoneBooking();
                });
        }

        /// <summary>
        /// Ignores the code and response, showing the same failure toast every time.
        /// </summary>
        public void OnError(ErrorCode i, HttpResponse<BookingFeedbackV3Response> response) {
            Toast.Show(Strings.DialogRateSendFail);
        }


        /// <summary>
        /// Fetches the menu only when the session cache is empty or RateNote is newer than
        /// OldRateNote. Example: 4 and 3 refetches, while 3 and 3 reuses the cache. A new
        /// VersionData stands in when none is stored.
        /// </summary>
        private async void GetFeedbackDrivers() {
            var versionData = VersionDataDao.GetLastOrDefault() ?? new VersionData();
            var newRateNoteVersion = versionData.RateNote;
            var oldRateNoteVersion = versionData.OldRateNote;
            if (SessionStore.Current.RatingStars.Empty() || newRateNoteVersion > oldRateNoteVersion) {
                var request = new GetFeedbackMenuRequest {
                    UserName = SessionStore.User.Name,
                    CurrentVersion = oldRateNoteVersion
                };
                await new GetFeedbackMenuV2Controller()
                    .OnSubscribe(request)
                    .IsError(response => response?.Data?.Feedbacks == null)
                    .OnError((code, response) => FeedbackError(code, response?.Data))
                    .OnComplete(response => {
                        // Each server entry is stored under its Rating key. OldRateNote is then
                        // set on versionData, and the feedbacks become the session cache.
                        response.Feedbacks.ForEach(e => _ratingDict.Put(e.Rating, new RatingStarViewModel().Update(e)));
                        versionData.OldRateNote = newRateNoteVersion;
                        SessionStore.Current.RatingStars = response.Feedbacks;
                    });
            } else {
                // No await occurs on this path, so the cached menus are in the dictionary before
                // InitView calls OnItemTapped.
                SessionStore.Current.RatingStars
                    .ForEach(e => _ratingDict.Put(e.Rating, new RatingStarViewModel().Update(e)));
            }
        }

        /// <summary>
        /// Empty body, so a failed fetch keeps the earlier dictionary entries and leaves the
        /// version and cache untouched.
        /// </summary>
        private void FeedbackError(ErrorCode i, GetFeedbackMenuV2Response response) {
        }

        /// <summary>
        /// Expects Syncfusion ItemTappedEventArgs. Any number of reasons may be active at once, and
        /// every item is recolored from its own IsActive state.
        /// </summary>
        private void OnTapRatingSelected(object obj) {
            var item = (RatingItemViewModel)(obj as ItemTappedEventArgs).ItemData;
            item.IsActive = !item.IsActive;
            foreach (var element in DataSet) {
                if (element.IsActive) {
                    element.Color = Core.Resources.Colors.Primary;
                    element.TextColor = Resources.Colors.White;
                } else
                {
                    element.Color = Resources.Colors.GalteTixColorGray;
                    element.TextColor = Resources.Colors.TextColorDark;
                }
            }
        }

        /// <summary>
        /// Shared exit for BackCommand and a successful send: puts the booking fragment in its done
        /// state and shows the thank-you popup for the active booking's Resource.
        /// </summary>
        void DoneBooking() {
            NextFragment.ShowBookingFragmentOfTrip(BookingFragmentByTrip.BackWithDoneStateAndLoad);
            PageMap.NavigationNextPage.ShowThankPopup(ActiveBooked.Resource);
        }
    }
}
