/*
 * Loads the last 30 days of bookings through the V2 history API and fills the view model's list,
 * empty state or error state from the reply. Tapping a row opens a live driver page for an order
 * still in progress, or otherwise a detail page. Rows backed by a HistoryParser, which have no
 * order, always go to the detail page.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Http.Core;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.History
{
    public class OnlineHistoryV2 : IOnlineHistoryProcess
    {
        public HistoryMainGridViewModel ViewModel { get; set; }

        public OnlineHistoryV2(HistoryMainGridViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public virtual async Task GetListBookHistories()
        {
            // The window starts 30 days before the device's current time. The update and delete ID
            // lists are sent empty, so nothing is flagged for change.
            HistoryRequest request = new HistoryRequest
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                RecentBookTime = UiUtils.GetLongFromDateTime(System.DateTime.Now.AddDays(-30)),
                UpdateIDs = new System.Collections.Generic.List<string>(),
                DeleteIDs = new System.Collections.Generic.List<string>()
            };

            // A reply counts as empty when it or its Histories list is null or has no items, and
            // then shows "no booking" rather than an error. OnFinish calls RefreshComplete to end
            // the refresh indicator.
            await new OnlineHistoryV2Controller().OnSubscribe(request)
                                                     .IsNoResult(response => (response?.Histories?.Count ?? 0) == 0)
                                                     .OnNoResult(r => ViewModel.SetNoResult(Strings.HistoryNotBooking))
                                                     .OnError((i, response) => ViewModel.SetError(Strings.ErrorAlert))
                                                     .OnFinish(ViewModel.RefreshComplete)
                                                     .OnComplete(response =>
                                                     {
                                                         ViewModel.WaitState = WaitViewState.CONTENT;
                                                         // The whole list is replaced with a new collection
                                                         // on each load, not merged with earlier rows.
                                                         ViewModel.DataSet = response.Histories.Select(x => new HistoryItem(x)).ToObservableCollection();
                                                     });
        }

        public void ItemTappedExecute(HistoryItem t, HistoryPageParam param)
        {
            HistoryParserOrder order = t.HistoryParserOrder;
            // A null order means the row came from the HistoryParser constructor, so the detail
            // page is built from that record and passed ViewModel.Param instead of the param
            // argument.
            if (order == null)
            {
                PageMap.Next(new HistoryDetailPage(new HistoryModel(t.HistoryParser)
                {
                    StatusStr = t.StatusStr,
                    TextColorState = t.TextColorState,
                    TimeDisplay = t.TimeDisplay,
                    TimeGroup = t.TimeGroup
                }, ViewModel.Param));
            }
            else
            {
                // The driver info page opens only when all of these hold: status PROCESSING, a
                // destination set, a trip attached, and a trip order status that is neither CANCEL
                // nor REJECT. For example, a processing order whose trip was rejected goes to the
                // detail page.
                if (order.Status == HistoryStatus.PROCESSING
                    && order.ToAddress != null
                    && order.HistoryOrderTrip != null
                    && order.HistoryOrderTrip.OrderStatus != Connect.Controller.OrderTrip.OrderStatus.CANCEL
                    && order.HistoryOrderTrip.OrderStatus != Connect.Controller.OrderTrip.OrderStatus.REJECT)
                {
                    PageMap.Next(new Business.Components.History.HistoryOrders.HistoryDriverInfoPage(t.HistoryParserOrder));
                }
                else
                {
                    // The row's status label, colour and time strings are copied onto the model,
                    // so the detail page shows the same text as the list row.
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
}
