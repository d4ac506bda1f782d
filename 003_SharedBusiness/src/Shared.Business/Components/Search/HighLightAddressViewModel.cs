/*
 * Loads highlighted home addresses for the active booked company page by page and shows them in a
 * wait-state list. One request object is built at construction and reused for every load. Refresh
 * and retry reset its page number to 1, and load-more increments it before the same fetch runs.
 * The first page replaces the list and later pages append to it; an empty or failed first page
 * switches the view to its no-result or error state. Tapping an item turns it into an address,
 * navigates back and hands the address to the page parameters.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Shared.Business.Storage;
using Shared.Connect.Controller;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;

namespace Shared.Business.Components.Search
{
    public class HighLightAddressViewModel : SearchWaitListViewViewModel<HighLightAddressItemModel>
    {
        /// <summary>
        /// Must be set, through UpdateParam or this setter, before an item is tapped, because
        /// ItemTappedExecute calls HandleAddress on it.
        /// </summary>
        public SearchAddressPageParams Param { private get; set; }
        private GetHighLightAddressByTypeRequest Request;

        public HighLightAddressViewModel()
        {
            // The company key is read once here, so every later page load queries the same
            // company.
            Request = new GetHighLightAddressByTypeRequest()
            {
                CompanyId = SessionStore.ActiveBooked.Company.CompanyKey,
                AddressType = HighLightAddressTypeEnum.Home,
                PageSize = GetPageSize()
            };
        }

        public void UpdateParam(SearchAddressPageParams pageParams)
        {
            Param = pageParams;
        }

        /// <summary>
        /// Shows the waiting state before the first fetch so the list is not blank while it loads.
        /// </summary>
        public override async void OnCreateView()
        {
            SetWaiting();
            await GetDetail();
        }

        protected override async Task RefreshRequest()
        {
            Request.PageNumber = 1;
            await GetDetail();
        }

        /// <summary>
        /// Incrementing before the fetch means a list showing pages 1 and 2 asks for page 3.
        /// </summary>
        protected override async Task LoadMoreItemsRequest(object obj)
        {
            Request.PageNumber++;
            await GetDetail();
        }

        /// <summary>
        /// Goes back to the waiting state and reloads from page 1.
        /// </summary>
        protected override async void RetryErrorExecute()
        {
            WaitState = WaitViewState.Waiting;
            await RefreshRequest();
        }

        private async Task GetDetail()
        {
            if (!IsNetConnected())
            {
                new WaitViewViewModel().SetNotNetwork();
            }
            // A null response, null data or an empty address list all count as no result.
            await new GetHighLightAddressByTypeController().OnSubscribe(Request)
                                                           .IsNoResult((response) => response?.Data?.HighlightAddressList.Empty() ?? true)
                                                           .OnNoResult((r) =>
                                                           {
                                                               // Only an empty first page shows the no-result view;
                                                               // an empty later page leaves the items already
                                                               // loaded on screen.
                                                               if (Request.PageNumber == 1)
                                                               {
                                                                   SetNoResult("");
                                                               }
                                                           })
                                                           .OnError((i, response) =>
                                                           {
                                                               // Errors on later pages keep the loaded items
                                                               // instead of replacing them with the error view.
                                                               if (Request.PageNumber == 1)
                                                               {
                                                                   SetError(Strings.ErrorViewDescription);
                                                               }
                                                           })
                                                           .OnFinish(LoadMoreAndRefreshComplete)
                                                           .OnComplete(response =>
                                                           {
                                                               SetAvailableItem(response.HighlightAddressList.Count);
                                                               // On page 1 the old items are cleared, so a refresh
                                                               // replaces the list rather than appending to it.
                                                               if (Request.PageNumber == 1)
                                                               {
                                                                   DataSource?.Clear();
                                                                   DataSet?.Clear();
                                                               }
                                                               // A new collection is created only when no data
                                                               // source exists yet; otherwise this page's items are
                                                               // appended to the current one.
                                                               var dataSource = DataSource ?? new ObservableCollection<HighLightAddressItemModel>();
                                                               foreach (var item in response.HighlightAddressList)
                                                               {
                                                                   dataSource.Add(new HighLightAddressItemModel()
                                                                   {
                                                                       Model = item
                                                                   });
                                                               }
                                                               SetSuccess(dataSource);
                                                           });
        }

        public override async void ItemTappedExecute(HighLightAddressItemModel t)
        {
            // Lat and Lng are converted with Float() to fill the address coordinates.
            var address = new Connect.Model.Address()
            {
                FormattedAddress    = t.Model.Address,
                Name                = t.Model.Name,
                Lat                 = t.Model.Lat.Float(),
                Lng                 = t.Model.Lng.Float()
            };

            // The page is navigated back first, and the address is handed to the page parameters
            // only after that, with an empty string as the second argument.
            Utilities.PageUtils.RemovePreviousPage();
            await PageMap.GoBack();
            Param.HandleAddress(address, "");
        }
    }
}
