/*
 * Drives the booking history tab, a wait/list view of HistoryItem rows whose loading and tap
 * navigation are delegated to an IOnlineHistoryProcess chosen once from HTTP config. Loads start
 * from UpdateParam, pull-to-refresh, retry, tab reload/update or resume. Each load passes a
 * network check and then calls the process, which writes results, empty or error state back into
 * this view model.
 */
using System.Threading.Tasks;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Widget;

namespace Shared.Business.Components.History
{
    public class HistoryMainGridViewModel : WaitListViewViewModel<HistoryItem>, ITabItem, ITabReload, ITabUpdate, ITabAppear, IUpdateParam<HistoryPageParam>
    {
        protected readonly IOnlineHistoryProcess OnlineHistoryProcess;

        public HistoryPageParam Param { get; set; }

        public HistoryMainGridViewModel()
        {
            HttpMethodConfig config = ConfigParam.GetHttpMethodConfig();
            // Only the exact text "OnlineHistoryV3" selects the V3 flow; any other value,
            // including null, falls back to V2.
            if ("OnlineHistoryV3".Equals(config.OnlineHistory))
            {
                OnlineHistoryProcess = new OnlineHistoryV3(this);
            }
            else
            {
                OnlineHistoryProcess = new OnlineHistoryV2(this);
            }
        }

        public void UpdateParam(HistoryPageParam t)
        {
            // A null parameter becomes a default HistoryPageParam, so the processes never read
            // filters from a null Param.
            Param = t ?? new HistoryPageParam();
            Update();
        }

        public async void Update()
        {
            // The wait state is set before loading so the spinner shows instead of stale rows
            // while the new filter is fetched.
            WaitState = WaitViewState.WAIT;
            await GetListBookHistories();
        }

        protected override async Task RefreshRequest()
        {
            await GetListBookHistories();
        }

        public override void ItemTappedExecute(HistoryItem t)
        {
            // Taps are ignored during a refresh, when the list may be swapped under the tapped
            // item.
            if (IsRefreshing)
                return;

            OnlineHistoryProcess.ItemTappedExecute(t, Param);
        }

        protected override async void RetryErrorExecute()
        {
            WaitState = WaitViewState.WAIT;
            await GetListBookHistories();
        }

        protected virtual async Task GetListBookHistories()
        {
            // Without a connection the no-network state is shown and no request is made.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }
            await OnlineHistoryProcess.GetListBookHistories();
        }

        public virtual void OnTabAppearView()
        {

        }

        public void OnTabDisappearView()
        {
            // Clearing IsRefreshing on leaving the tab stops a pending refresh indicator from
            // showing when the tab comes back.
            IsRefreshing = false;
        }

        public void OnTabReload()
        {
            RefreshExecuteMethod();
        }

        public void OnTabUpdate()
        {
            RefreshExecuteMethod();
        }

        public override void OnResume()
        {
            RefreshExecuteMethod();
        }
    }

}
