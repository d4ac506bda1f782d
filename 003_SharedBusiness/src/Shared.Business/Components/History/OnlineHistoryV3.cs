/*
 * Loads bookings through the V3 history API using the date range and filter state in the view
 * model's HistoryPageParam, then fills the list, empty state or error state. After a successful
 * load it can open one booking on its own when a notification has left a book code in
 * ParameterStore. Tapping a row opens a live driver page for an in-progress order or a detail page
 * otherwise. Every row is expected to carry a HistoryParserOrder.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components.History.HistoryOrders;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Http.Core;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.History
{
    public class OnlineHistoryV3 : IOnlineHistoryProcess
    {
        public HistoryMainGridViewModel ViewModel { get; set; }

        public OnlineHistoryV3(HistoryMainGridViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public async Task GetListBookHistories()
        {

            // Param may still be null if a refresh runs before UpdateParam, so a default is
            // created before its dates and filter are read.
            if (ViewModel.Param == null)
            {
                ViewModel.Param = new HistoryPageParam();
            }
            // FromDate and ToDate are held as seconds; each is turned into a DateTime and then
            // into server-time seconds for the request.
            HistoryRequestV3 request = new HistoryRequestV3
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                RecentBookTime = DateTimeExtender.ServerCurrentSeconds(DateTimeExtender.Second2DateTime(ViewModel.Param.FromDate)),
                UpdateIDs = new System.Collections.Generic.List<string>(),
                DeleteIDs = new System.Collections.Generic.List<string>(),
                FilterState = ViewModel.Param.FilterState,
                ToDate = DateTimeExtender.ServerCurrentSeconds(DateTimeExtender.Second2DateTime(ViewModel.Param.ToDate))
            };

            await new Connect.Controller.ApiHistory.OnlineHistoryV3Controller().OnSubscribe(request)
                                                     .IsNoResult(response => (response.Data?.Histories?.Count ?? 0) == 0)
                                                     .OnNoResult(r => ViewModel.SetNoResult(Strings.HistoryNotBooking))
                                                     .OnError((i, response) => ViewModel.SetError(response?.Message ?? Strings.ErrorAlert))
                                                     .OnFinish(ViewModel.RefreshComplete)
                                                     .OnComplete(response =>
                                                     {
                                                         ViewModel.WaitState = WaitViewState.CONTENT;
                                                         ViewModel.DataSet = response.Histories.Select(x => new HistoryItem(x)).ToObservableCollection();
                                                         // This runs after DataSet is replaced, so the lookup
                                                         // searches the rows just loaded.
                                                         ShowDetailByNotification();
                                                     });
        }

        private void ShowDetailByNotification()
        {
            try
            {
                // GetAndRemove clears the stored book code as it reads it, so a later refresh does
                // not open the same booking again.
                string bookId = ParameterStore.GetAndRemove<string>(Storage.Constant.ParameterStoreKey.UpdateSenderFee);
                if (!string.IsNullOrWhiteSpace(bookId))
                {
                    // A row matches when its order's BookCode equals the stored code exactly. If
                    // nothing matches, no page opens and the code is already gone.
                    var item = ViewModel.DataSet?.FirstOrDefault(historyItem => bookId.Equals(historyItem.HistoryParserOrder.BookCode));
                    if (item != null)
                    {
                        ItemTappedExecute(item, ViewModel.Param);
                    }
                }

            }
            catch (System.Exception e)
            {
                Logger.Debug("ShowDetailByNotification =>>>", e.Message);
            }
        }

        public virtual void ItemTappedExecute(HistoryItem t, HistoryPageParam param)
        {
            HistoryParserOrder order = t.HistoryParserOrder;
            // This reads order fields without a null check, so it needs rows built from
            // HistoryParserOrder. In-progress orders with a destination and a trip that is neither
            // cancelled nor rejected go to the driver page.
            if (order.Status == HistoryStatus.PROCESSING
                && order.ToAddress != null
                && order.HistoryOrderTrip != null
                && order.HistoryOrderTrip.OrderStatus != OrderStatus.CANCEL
                && order.HistoryOrderTrip.OrderStatus != OrderStatus.REJECT)
            {
                PageMap.Next(new HistoryDriverInfoPage(t.HistoryParserOrder));
            }
            else
            {
                // The detail model gets the row's status label, colour and time strings, so it
                // shows the same text as the list.
                PageMap.Next(new HistoryDetailPage(new HistoryModel(t.HistoryParserOrder)
                {
                    StatusStr = t.StatusStr,
                    TextColorState = t.TextColorState,
                    TimeDisplay = t.TimeDisplay,
                    TimeGroup = t.TimeGroup
                }, param));
            }
        }
    }

}
