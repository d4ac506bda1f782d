/*
 * Drives a popup where the user rates the driver of a past booking with a star count, an optional
 * feedback reason and an optional note, then sends that rating to the server. The reasons for
 * every star count are loaded into TempRateList, from local RateNoteDao storage or from the server
 * when storage is empty or out of date. RatingDriverList is the slice of TempRateList whose Rating
 * equals the current Rating, and the view binds to it. Tapping a row or switching a radio button
 * sets _rateSelected and recolors the rows. Editing the note dismisses the popup, and accepting
 * the note passes the current rating, reason and note back to RateDriverPopup.Show, whose
 * arguments match the second constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Base;
using Shared.Business.Form;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Logger = Shared.Core.Log.Logger;

namespace Shared.Business.Components.History
{
    public class RateDriverPopupViewModel : BaseViewModel
    {
        /// <summary>
        /// Supplies the driver name shown in the popup and the booking code, company and booking
        /// time sent with the rating.
        /// </summary>
        public HistoryModel _history;
        /// <summary>
        /// Runs only after the server answers with Status 1.
        /// </summary>
        private Action _callback { get; set; }
        private ObservableCollection<RatingPopupModel> _ratingDriverList;
        /// <summary>
        /// Starts as an empty model, so a rating confirmed without a chosen reason sends that
        /// model's default FeedbackTypeId.
        /// </summary>
        private RatingPopupModel _rateSelected = new RatingPopupModel();

        /// <summary>
        /// Holds the reasons for all star counts, and RatingDriverList is refiltered from it
        /// whenever Rating changes.
        /// </summary>
        private ObservableCollection<RatingPopupModel> TempRateList;

        /// <summary>
        /// Starts at 0 stars, so the first filtered list holds only reasons whose Rating is 0.
        /// </summary>
        public RateDriverPopupViewModel(HistoryModel history, Action callback)
        {
            _callback = callback;
            _history = history;
            Rating = 0;
            DriverName = _history.NameDriver;
            
            RatingSelectedCommand = new DelegateCommand<object>(OnRatingSelected);
            RatingChangeCommand = new DelegateCommand(OnRatingChange);
            NoteCommand = new DelegateCommand(OnNoteDriver);
            IgnoreCommand = new DelegateCommand(IgnoreRating);
            ConfirmCommand = new DelegateCommand(() => ConfirmRating());
            StateChangedCommand = new DelegateCommand<object>(OnRadioStateChange);
            
            // GetRatingDriverList is async void, so the constructor can return before a server
            // fetch has filled the list.
            GetRatingDriverList();
        }

        /// <summary>
        /// Restores the popup after note editing, keeping the rating and reason chosen before the
        /// popup was dismissed.
        /// </summary>
        public RateDriverPopupViewModel(HistoryModel history, int rating, RatingPopupModel rateSelected, string note, Action callback)
        {
            _callback = callback;
            _history = history;
            Rating = rating;
            DriverName = _history.NameDriver;
            _rateSelected = rateSelected;
            // An empty note keeps the gray placeholder text, which ConfirmRating turns into an
            // empty note.
            if (!string.IsNullOrEmpty(note))
            {
                RateInfo = note;
                RatingColor = Business.Resources.Colors.ColorBlackFull;
            }
            
            RatingSelectedCommand = new DelegateCommand<object>(OnRatingSelected);
            RatingChangeCommand = new DelegateCommand(OnRatingChange);
            NoteCommand = new DelegateCommand(OnNoteDriver);
            IgnoreCommand = new DelegateCommand(IgnoreRating);
            ConfirmCommand = new DelegateCommand(() => ConfirmRating());
            StateChangedCommand = new DelegateCommand<object>(OnRadioStateChange);
            
            GetRatingDriverList();

            // When the reasons come from local storage, GetRatingDriverList sets RatingDriverList
            // before it returns. These calls then size the list and re-highlight the restored
            // reason. If a server fetch is still pending, the list is null here, so the height
            // stays 0 and nothing is highlighted.
            SetHeightRatingList();
            SelectFeedbackType();
        }

        public DelegateCommand<object> RatingSelectedCommand { get; set; }
        public DelegateCommand RatingChangeCommand { get; set; }
        public DelegateCommand NoteCommand { get; set; }
        public DelegateCommand IgnoreCommand { get; set; }
        public DelegateCommand ConfirmCommand { get; set; }

        private DelegateCommand<object> _stateChangedCommand;
        public DelegateCommand<object> StateChangedCommand
        {
            get => _stateChangedCommand;
            set => SetProperty(ref _stateChangedCommand, value);
        }

        private int _rating;
        public int Rating
        {
            get => _rating;
            set => SetProperty(ref _rating, value);
        }

        private Color _ratingColor = Business.Resources.Colors.ColorGray;
        
        public Color RatingColor
        {
            get => _ratingColor;
            set => SetProperty(ref _ratingColor, value);
        }
        
        /// <summary>
        /// RateInfo doubles as the placeholder. OnNoteDriver and ConfirmRating treat a value equal
        /// to Strings.DialogRateContentNote as no note, so a note typed identical to the
        /// placeholder is sent as empty.
        /// </summary>
        private string _rateInfo = Strings.DialogRateContentNote;

        public string RateInfo
        {
            get => _rateInfo;
            set => SetProperty(ref _rateInfo, value);
        }
        /// <summary>
        /// Set by SetHeightRatingList to 40 per visible row.
        /// </summary>
        private int _heightRatingDriverList;

        public int HeightRatingDriverList
        {
            get => _heightRatingDriverList;
            set => SetProperty(ref _heightRatingDriverList, value);
        }

        private string _driverName;
        public string DriverName
        {
            get => _driverName;
            set => SetProperty(ref _driverName, value);
        }
        
        public ObservableCollection<RatingPopupModel> RatingDriverList
        {
            get { return _ratingDriverList; }
            set => SetProperty(ref _ratingDriverList, value);
        }

        private async void GetRatingDriverList()
        {
            TempRateList = RateNoteDao.GetAll().Select(c => new RatingPopupModel(c)).ToObservableCollection();

            // A missing version row falls back to a new VersionData.
            var versionData = VersionDataDao.GetLastOrDefault() ?? new VersionData();
            var newRateNoteVersion = versionData.RateNote;
            var oldRateNoteVersion = versionData.OldRateNote;
            // Fetches when nothing is stored or RateNote is ahead of OldRateNote. For example,
            // RateNote 3 and OldRateNote 2 send CurrentVersion 2, and a successful reply stores 3
            // in OldRateNote, so the next popup reads from storage.
            if (TempRateList == null || TempRateList.Count == 0 || newRateNoteVersion > oldRateNoteVersion)
            {
                var request = new GetFeedbackMenuRequest()
                {
                    UserName = SessionStore.User.Name,
                    CurrentVersion = oldRateNoteVersion
                };
                await new GetFeedbackMenuController()
                    .OnSubscribe(request)
                    .IsError(response => response.Feedbacks == null)
                    .OnError((i, response) =>
                    {
                        TempRateList = new ObservableCollection<RatingPopupModel>();
                    })
                    .OnComplete(response =>
                    {
                        if (response.Feedbacks != null)
                        {
                            // The version is advanced only after the new reasons are inserted and
                            // reread.
                            RateNoteDao.Inserts(response.Feedbacks);
                            TempRateList = RateNoteDao.GetAll().Select(c => new RatingPopupModel(c)).ToObservableCollection();
                            versionData.OldRateNote = newRateNoteVersion;
                            VersionDataDao.Update(versionData);
                        }
                    });
            }

            // Runs after any fetch, so the view receives the list filtered by the rating current
            // at that moment.
            RatingDriverList = TempRateList?.Where(c => c.Rating == Rating).ToObservableCollection();
        }

        private void OnRatingSelected(object obj)
        {
            _rateSelected = (RatingPopupModel)((obj as Syncfusion.ListView.XForms.ItemTappedEventArgs)?.ItemData);
            SelectFeedbackType();
        }

        /// <summary>
        /// Marks every row whose FeedbackTypeId matches _rateSelected as active in the primary
        /// color, and every other row inactive in black.
        /// </summary>
        private void SelectFeedbackType()
        {
            if (RatingDriverList == null)
            {
                return;
            }
            foreach (var data in RatingDriverList)
            {
                if (data.FeedbackTypeId == _rateSelected.FeedbackTypeId)
                {
                    data.IsActive = true;
                    data.TextColor = Core.Resources.Colors.Primary;
                }
                else
                {
                    data.IsActive = false;
                    data.TextColor = Business.Resources.Colors.ColorBlackFull;
                }
            }
        }

        /// <summary>
        /// Changing the star count drops the chosen reason, refilters, clears all highlights and
        /// resizes. For example, moving from 5 to 3 stars leaves only the reasons with Rating 3.
        /// </summary>
        private void OnRatingChange()
        {
            _rateSelected = new RatingPopupModel();

            RatingDriverList = TempRateList?.Where(c => c.Rating == Rating).ToObservableCollection();
            if (RatingDriverList != null)
            {
                foreach (var data in RatingDriverList)
                {
                    data.IsActive = false;
                    data.TextColor = Business.Resources.Colors.ColorBlackFull;
                }
            }
            SetHeightRatingList();
        }

        /// <summary>
        /// Clears the divider on the last row. With 4 rows the list height is 40 * 4 = 160.
        /// </summary>
        private void SetHeightRatingList()
        {
            HeightRatingDriverList = 0;
            var count = RatingDriverList?.Count ?? 0;
            if (count > 0)
            {
                RatingDriverList[count - 1].IsDivide = false;
                HeightRatingDriverList = 40 * count;
            }
        }

        /// <summary>
        /// The popup is dismissed before the note page opens, and the page gets empty text while
        /// RateInfo still holds the placeholder.
        /// </summary>
        private void OnNoteDriver()
        {
            RateDriverPopup.Dismiss();
            var note = RateInfo == Strings.DialogRateContentNote ? "" : RateInfo;
            var pageParams = new EditNotePageParams()
            {
                Title = Strings.RatingContentNote,
                Text = note,
                TextHolder = Strings.DialogRateContentNote,
                Accept = async text =>
                {
                    // Reopens the popup with the edited text, then leaves the note page.
                    await RateDriverPopup.Show(_history, Rating, _rateSelected, text, _callback);
                    PageMap.Back();
                },
                Cancel = PageMap.Back
            };
            PageMap.ShowEditNotePage(pageParams);
        }

        private void IgnoreRating()
        {
            RateDriverPopup.Dismiss();
        }

        /// <summary>
        /// Stops silently if NetworkDialog.Enable returns false, and with a toast if no star is
        /// chosen.
        /// </summary>
        private async void ConfirmRating()
        {
            var networkStatus = await NetworkDialog.Enable();
            if (!networkStatus)
            {
                return;
            }
            if (Rating < 1)
            {
                Toast.Show(Business.Resources.Strings.DialogRateContentNull);
                return;
            }
            
            // BookingTime is the gap between CurrentSeconds and _history.BookTime. For example,
            // 5000 and 4400 send 600. The byte cast keeps Rating as a single byte.
            var request = new BookingFeedbackRequestLater
            {
                Phone = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                BookCode = _history.BookCode,
                CompanyId = _history.CompanyId,
                RateNumber = (byte)Rating,
                Notes = RateInfo == Strings.DialogRateContentNote ? "" : RateInfo,
                BookingTime = (int)(DateTimeOffset.Now.CurrentSeconds() - _history.BookTime),
                FeedbackTypeId = _rateSelected.FeedbackTypeId,
                RatingNoteId = _rateSelected.FeedbackTypeId,
                Files = new List<FileUpload>()
            };
            // Shows a waiting message during the request, and a null response takes the error
            // path.
            await new DriverFeedbackLaterController()
                .IsWaiting()
                .SetWaitingMessage(Strings.DialogRateWattingTitle)
                .OnSubscribe(request)
                .IsError(response => response == null)
                .OnError((i, response) => {
                    OnError(i, response);
                })
                .OnComplete(response => {
                    OnSuccesss(response);
                });
        }

        /// <summary>
        /// Shows a failure toast and closes the popup without running the callback.
        /// </summary>
        private void OnError(ErrorCode i, BookingFeedbackResponseLater response)
        {
            Toast.Show(Strings.DialogRateSendFail);
            RateDriverPopup.Dismiss();
        }
        
        /// <summary>
        /// On Status 1 the callback runs before the success toast. Any other status shows a failure
        /// toast, and the popup closes in both cases.
        /// </summary>
        private void OnSuccesss(BookingFeedbackResponseLater response)
        {
            if (response.Status == 1)
            {
                _callback();
                Toast.Show(Strings.DialogRateSendSuccess);
            }
            else
            {
                Toast.Show(Strings.DialogRateSendFail);
            }
            RateDriverPopup.Dismiss();
        }

        /// <summary>
        /// Finds the reason by matching the radio button's text against Content. If two rows share
        /// the same text, FirstOrDefault picks the first one.
        /// </summary>
        private void OnRadioStateChange(object value)
        {
            var content = ((ToggleButton)(value as SfRadioButton)).Text;

            _rateSelected = RatingDriverList.FirstOrDefault(c => c.Content.Equals(content));
            Logger.Debug("=====devtester=====");
            Logger.Debug(content);
            Logger.Debug(_rateSelected);
            Logger.Debug("=====devtester=====");
            
            SelectFeedbackType();
        }
    }

    /// <summary>
    /// One row of the reason list. IsDivide, TextColor and IsActive raise change notifications so
    /// highlight changes reach the view, while FeedbackTypeId, Content and Rating are plain.
    /// </summary>
    public class RatingPopupModel : BaseViewModel
    {
        public RatingPopupModel()
        {
        }
        public RatingPopupModel(RateNote data)
        {
            FeedbackTypeId = data.FeedbackTypeId;
            // Uses NameEn when SessionStore.IsEn is set, otherwise NameVi.
            Content = SessionStore.IsEn ? data.NameEn : data.NameVi;
            TextColor = Business.Resources.Colors.ColorBlackFull;
            IsActive = false;
            Rating = data.Rating;
            // Every row starts with a divider, and SetHeightRatingList clears it on the last
            // visible row.
            IsDivide = true;
        }

        public int FeedbackTypeId { get; set; }
        public string Content { get; set; }
        public int Rating { get; set; }

        private bool _isDivide;

        public bool IsDivide
        {
            get { return _isDivide; }
            set => SetProperty(ref _isDivide, value);
        }

        private Color _textColor;

        public Color TextColor
        {
            get { return _textColor; }
            set => SetProperty(ref _textColor, value);
        }

        private bool _isActive;

        public bool IsActive
        {
            get { return _isActive; }
            set => SetProperty(ref _isActive, value);
        }
    }

    public class ModelRating
    {
        public string BookId { get; set; }

        public int Rating { get; set; }

        public int FeedbackTypeId { get; set; }
    }
}
