/*
 * Loads the fixed-truck list into a searchable waiting list view. First display and refresh use
 * the same request, but only first display sets the waiting state before it.
 */
using System.Threading.Tasks;
using Shared.Business.Resources;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using System.Linq;

namespace Shared.Business.Components.FixedTruck
{
    public class FixedTruckViewModel : SearchWaitListViewViewModel<FixedTruckModel>
    {
        #region Override

        public override async void OnCreateView()
        {
            SetWaiting();
            await GetFixedTruck();
        }

        protected override async Task RefreshRequest()
        {
            await GetFixedTruck();
        }
        #endregion

        #region Function

        private async Task GetFixedTruck()
        {
            // The first argument tests for a null list. Next come the error callback, which shows
            // the no-result text, and then the success callback.
            await HttpRequest.GetFixedTruck(response => response.List == null,
                //Error
                (i, response) =>
                {
                    SetError(Strings.SNoSearchResult);
                },
                //Success
                response =>
                {
                    // Each record becomes a model, sorted by lowercased title so the order ignores
                    // case.
                    var infoList = response.List.Select(c => new FixedTruckModel(c))
                        .OrderBy(model => model.NameDisplay.ToLower()).ToObservableCollection();
                    SetSuccess(infoList);
                });
        }
        #endregion
    }
}
