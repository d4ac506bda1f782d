/*
 * Loads the card's transaction history one page at a time and feeds it to a grouped SfListView.
 * Each fetch shares the page and pageSize fields. A refresh resets page to 1 and drops DataSet,
 * while load-more advances page and appends. Each record becomes a HistoryPaymentCardViewModel
 * labelled from DictionaryStatus. After every append the list is regrouped by day. SfListView must
 * be assigned before the first non-empty result arrives, because regrouping reads it.
 */
using Shared.Connect.Http;
using Shared.Core.Utilities;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using System.Linq;
using System.Collections.ObjectModel;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Shared.Core.Widget;
using Shared.Business.Utilities;
using Syncfusion.DataSource;
using Shared.Core.MVVM;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Constant;

namespace Shared.Business.Components.MemberCard
{
    public class PaymentHistoryPageViewModel : WaitListViewViewModel<HistoryPaymentCardViewModel>
    {
        private string _currentMoney;
        public string CurrentMoney
        {
            get => _currentMoney;
            set => SetProperty(ref _currentMoney, value);
        }

        /// <summary>
        /// Maps the three known transaction types to localized labels for the row's StrStatus.
        /// </summary>
        private static readonly Dictionary<TransactionType, string> DictionaryStatus = new()
        {
            { TransactionType.TRANSACTION_TYPE_PAY, Resources.Strings.PaymentHistoryPayment },
            { TransactionType.TRANSACTION_TYPE_RECHARGE, Resources.Strings.PaymentHistoryRechargeWallet },
            { TransactionType.TRANSACTION_TYPE_CHANGE_POINT, Resources.Strings.PaymentHistoryExchangePoint },
        };
        /// <summary>
        /// One-based page number sent with each request; refresh sets it to 1, load-more increments
        /// it.
        /// </summary>
        private int page = 1;
        private int pageSize = 10;

        public SfListView SfListView { get; set; }

        public PaymentHistoryPageViewModel()
        {
        }

        public override async void OnCreateView()
        {
            // The first page is fetched as soon as the view is created.
            await GetCardHistoryList();
        }

        private void UpdateGroupTitle()
        {
            // Clearing first keeps repeated calls, one per appended page, from stacking duplicate
            // group descriptors.
            SfListView.DataSource.GroupDescriptors.Clear();
            SfListView.DataSource.GroupDescriptors.Add(new GroupDescriptor
            {
                PropertyName = "PaymentTimeGroup",
                KeySelector = (object obj1) =>
                {
                    var item = (obj1 as HistoryPaymentCardViewModel);
                    return item.PaymentTimeGroup;
                }
            });
        }

        protected override async Task RefreshRequest()
        {
            page = 1;
            // Nulling DataSet makes the ??= in GetCardHistoryList build a fresh collection, so
            // refreshed rows replace the old ones instead of being appended to them.
            DataSet = null;
            await GetCardHistoryList();
        }


        protected override async Task LoadMoreItemsRequest(object obj)
        {
            page++;
            await GetCardHistoryList();
        }

        private async Task GetCardHistoryList()
        {
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }
            var rs = await MemberCardUtils.GetMemberCard(false , page, pageSize);
            if (rs == null)
            {
                SetNoResult("");
                return;
            }

            // If CardDetail is missing, the balance is formatted from 0 rather than left blank.
            CurrentMoney = string.Format(Resources.Strings.MemberCardRemainMoney, Utils.FormatVndMoney(rs.CardDetail?.CurrentMoney ?? 0));
            if (rs.CardHistories != null)
            {

                // An empty list on page 1 shows the no-result state. On a later page it falls
                // through, adds nothing and turns load-more off, since 0 < pageSize.
                if (rs.CardHistories.Count == 0 && page == 1)
                {
                    WaitState = WaitViewState.NoResult;
                    return;
                }
                var newDataSet = rs.CardHistories?.Select((c =>
                {
                    // StrStatus is the label for the record's status from DictionaryStatus.
                    var historyPaymentCardViewModel = new HistoryPaymentCardViewModel(c) { StrStatus = DictionaryStatus.TryGet(c.Status) };                    
                    return historyPaymentCardViewModel;
                })).ToObservableCollection();
                // Created only on the first page after construction or refresh; later pages append
                // to the same collection.
                DataSet ??= new ObservableCollection<HistoryPaymentCardViewModel>();
                WaitState = WaitViewState.ShowData;
                LoadMoreAndRefreshComplete();
                if (newDataSet is null)
                {
                    return;
                }

                foreach (var item in newDataSet)
                {
                    DataSet.Add(item);
                }
                UpdateGroupTitle();
                // A full page suggests more may exist. For example, 10 items with pageSize 10
                // keeps load-more on, while 7 items turns it off.
                AvailableItem = newDataSet.Count >= pageSize;
            }
            else
            {
                SetNoResult("");
            }
        }
    }
}
