/*
 * Shows a user's bonus point history as a paged list that is grouped by day.
 * BonusPointDetailViewModel asks BonusPointsController for one page at a time, using a request
 * object it keeps between calls, so refresh and load-more only change the page number before
 * fetching again. Each returned record becomes a BonusPointDetailModel, which turns raw values
 * into display strings and visibility flags. The list is then grouped on the model's TimeGroup day
 * string. SfListView must be assigned before a fetch succeeds, because grouping goes through it.
 */
using Newtonsoft.Json;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Syncfusion.DataSource;
using Syncfusion.ListView.XForms;
using Syncfusion.DataSource.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Resources;
using Shared.Core.Extender;

namespace Shared.Business.Components.Account
{
    public class BonusPointDetailViewModel : WaitListViewViewModel<BonusPointDetailModel>
    {
        public SfListView SfListView { get; set; }

        /// <summary>
        /// One request is reused for every fetch, so Page carries paging state between refresh and
        /// load-more calls.
        /// </summary>
        private BonusPointsRequest _request;
        public BonusPointDetailViewModel()
        {
            _request = new BonusPointsRequest
            {
                Username = SessionStore.User.Phone,
                Page = 1,
                PageSize = GetPageSize()
            };
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GetBonusPoint();
        }
        /// <summary>
        /// Clearing the descriptors before adding one stops each successful load from stacking
        /// another grouping level.
        /// </summary>
        private void UpdateGroupTitle()
        {
            SfListView.DataSource.GroupDescriptors.Clear();            
            SfListView.DataSource.GroupDescriptors.Add(new GroupDescriptor()
            {
                PropertyName = "TimeGroup",                
                KeySelector = (obj1) =>
                {
                    var item = (obj1 as BonusPointDetailModel);                    
                    return item.TimeGroup;
                }
            });
        }
        protected override async Task RefreshRequest()
        {
            // Refresh starts again from the first page and drops the current items, so SetSuccess
            // gets a fresh set rather than appending.
            _request.Page = 1;
            DataSet = null;

            await GetBonusPoint();            
        }

        protected override async Task LoadMoreItemsRequest(object obj)
        {
            // The page advances before the fetch, so a load-more that comes back empty has already
            // moved Page forward.
            _request.Page++;
            await GetBonusPoint();
        }

        async Task GetBonusPoint()
        {
            if(!IsNetConnected())
            {
                new WaitViewViewModel().SetNotNetwork();
            }

            var action = new BonusPointsController();
            await action.OnSubscribe(_request)
                .IsError((response) =>response?.BonusPointDetails == null || response.BonusPointDetails.Count == 0)
                .OnError((i, response) =>
                {
                    // The error state is shown only when the first page fails; a failed later page
                    // keeps the rows already loaded.
                    if (_request.Page == 1)
                        WaitState = Core.Widget.WaitViewState.LoadedError;

                    // Reporting zero available items on error tells the paging logic that nothing
                    // more came back.
                    SetAvailableItem(0);
                })
                .OnFinish(LoadMoreAndRefreshComplete)
                .OnComplete((response) =>
                {
                    // The number of records received on this page is passed on so the paging logic
                    // can judge whether more may follow.
                    SetAvailableItem(response.BonusPointDetails?.Count);
                    var data = response.BonusPointDetails?.Select((c) =>
                    { return new BonusPointDetailModel(c); }).ToObservableCollection();

                    SetSuccess(data);
                    UpdateGroupTitle();
                });
        }        
    }

    public class BonusPointDetailModel : BindableBase
    {        
        private string _time;

        public string Time
        {
            get { return _time; }
            set { SetProperty(ref _time, value); }
        }

        private string _timeGroup;

        public string TimeGroup
        {
            get { return _timeGroup; }
            set { SetProperty(ref _timeGroup, value); }
        }
        private string _bonusPoint;

        public string BonusPoint
        {
            get { return _bonusPoint; }
            set { SetProperty(ref _bonusPoint, value); }
        }

        private string _from;

        public string From
        {
            get { return _from; }
            set { SetProperty(ref _from, value); }
        }
        private string _to;

        public string To
        {
            get { return _to; }
            set { SetProperty(ref _to, value); }
        }


        private bool _isShowToAddress;

        public bool IsShowToAddress
        {
            get { return _isShowToAddress; }
            set { SetProperty(ref _isShowToAddress, value); }
        }

        private bool _isShowFromAddress;

        public bool IsShowFromAddress
        {
            get { return _isShowFromAddress; }
            set { SetProperty(ref _isShowFromAddress, value); }
        }

        private string _description;

        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value); }
        }

        private string _newPoint;

        public string NewPoint
        {
            get { return _newPoint; }
            set { SetProperty(ref _newPoint, value); }
        }

        public BonusPointDetailModel(BonusPointModel model)
        {
            // Both strings come from the same SentTime seconds value: Time holds the hour and
            // minute plus the date, and TimeGroup holds only the date, which is the grouping key.
            Time = model.SentTime.Second2DateTime().ToString("HH:mm - dd/MM/yyyy");
            TimeGroup = model.SentTime.Second2DateTime().ToString("dd/MM/yyyy");
            From = model.FromAddress;
            To = model.ToAddress;

            // Both address flags are set only for Bonus rewards; for any other type they keep
            // their default of false.
            if(model.RewardType == RewardType.Bonus)
            {
                IsShowToAddress = !string.IsNullOrEmpty(model.ToAddress);
                IsShowFromAddress = true;
            }

            // Points are shown as positive for Bonus rewards and negated for any other type. For
            // example, 50 points of a non-Bonus type are formatted as -50.
            BonusPoint = string.Format(Strings.BonusPoint, model.RewardType == RewardType.Bonus ? model.BonusPoint : -model.BonusPoint);
            NewPoint = string.Format(Strings.TotalPoint, model.NewPoint);
            Description = model.Description;
        }
    }    
}
