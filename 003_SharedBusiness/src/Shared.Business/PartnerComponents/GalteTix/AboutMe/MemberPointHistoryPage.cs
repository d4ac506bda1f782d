/*
 * Loads the signed-in user's point exchange history into a paged waiting list and turns each
 * history entry into a display row. OnCreateView builds one request from the session user's phone
 * and password, starting at page 1 with 10 items per page. Refresh and load-more change that same
 * request's page number and then call GetCardHistoryList, so the three entry points share its
 * state. A first-page result replaces the list, while later pages are appended. Each row's styling
 * depends only on whether the entry's point value is positive.
 */
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Connect.Controller;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Http.Core;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    public class MemberPointHistoryPageViewModel : WaitListViewViewModel<MemberPointHistoryViewModel>
    {
        private string _currentPointStr;
        private ExchangePointHistoryRequest _request;

        public string CurrentPointStr
        {
            get { return _currentPointStr; }
            set { SetProperty(ref _currentPointStr, value); }
        }

        public SfListView SfListView { get; set; }


        /// <summary>
        /// The request is created here, so refresh and load-more depend on this having run first.
        /// Otherwise _request is still null when they touch PageNumber.
        /// </summary>
        public override async void OnCreateView()
        {
            base.OnCreateView();
            _request = new ExchangePointHistoryRequest()
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                PageNumber = 1,
                PageSize = 10
            };

            await GetCardHistoryList();
        }

        protected override Task RefreshRequest()
        {
            // Going back to page 1 makes OnComplete take the SetSuccess branch, so the fresh data
            // replaces the old rows instead of being appended to them.
            _request.PageNumber = 1;
            DataSet = null;
            return GetCardHistoryList();
        }

        protected override Task LoadMoreItemsRequest(object obj)
        {
            // The page number is raised before the fetch, so the request asks for the next page
            // and OnComplete appends through LoadMoreSuccess.
            _request.PageNumber++;
            return GetCardHistoryList();
        }

        private async Task GetCardHistoryList()
        {
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            // A null response, Data or history list counts as an error. The no-result state is
            // used only when page 1 comes back empty. An empty later page, such as page 3, still
            // reaches OnComplete and appends zero rows.
            await new ExchangePointHistoryController().OnSubscribe(_request)
                .IsError(result => result?.Data?.PointExchangeHistories == null)
                .OnError((i, response) => SetError(Strings.ErrorAlert))
                .IsNoResult(result => result.Data.PointExchangeHistories.Count == 0 && _request.PageNumber == 1)
                .OnNoResult(result => { WaitState = WaitViewState.NoResult; })
                .OnComplete(data =>
                {
                    // The total-points text is rewritten on every successful page, not only the
                    // first.
                    CurrentPointStr = string.Format(Strings.TotalPoint, data.CurrentPoint);
                    var models = data?.PointExchangeHistories.Select(c => new MemberPointHistoryViewModel(c))
                        .ToObservableCollection();

                    if (_request.PageNumber == 1)
                    {
                        SetSuccess(models);
                    }
                    else
                    {
                        LoadMoreSuccess(models);
                    }

                    LoadMoreAndRefreshComplete();
                    // Receives this page's row count, for example 10 for a full page or 3 for a
                    // short last page.
                    SetAvailableItem(models?.Count);
                });
        }
    }

    /// <summary>
    /// Maps one PointExchangeHistory entry to the values a list row displays.
    /// </summary>
    public class MemberPointHistoryViewModel : ViewViewModel<PointExchangeHistory>
    {
        public MemberPointHistoryViewModel(PointExchangeHistory model) :
            base(null)
        {
            Model = model;
            Id = model.Id;
            // The raw DateTime is converted with Second2DateTime, then formatted as a 24-hour time
            // followed by day/month/year.
            DateTimeStr = model.DateTime.Second2DateTime().ToString("HH:mm dd/MM/yyyy");
            // Point keeps only the magnitude, and the direction moves to PointExchangeType. For
            // example, -50 gives Point 50 and Decrease. Zero is not greater than 0, so it also
            // counts as Decrease.
            Point = Math.Abs(model.Point);
            Note = model.Note;
            PointExchangeType = model.Point > 0 ? PointExchangeType.Increase : PointExchangeType.Decrease;

            // Increase gets the primary color and the gain label. Every other value falls to
            // default and gets the second color and the point-to-money title.
            switch (PointExchangeType)
            {
                case PointExchangeType.Increase:
                    TypeColor = Core.Resources.Colors.Primary;
                    TypeIcon = "\uf055";
                    TypeStr = Strings.GainPoint;
                    break;

                default:
                    TypeColor = Core.Resources.Colors.Second;
                    TypeIcon = "\uf056";
                    TypeStr = Strings.PointToMoneyTitle;
                    break;
            }
        }

        public int Id { get; set; }

        public int Point { get; set; }

        public string TypeStr { get; set; }

        public string TypeIcon { get; set; }
        public Color TypeColor { get; set; }
        public string DateTimeStr { get; set; }
        public PointExchangeType PointExchangeType { get; set; }
        public string Note { get; set; }
    }
}
