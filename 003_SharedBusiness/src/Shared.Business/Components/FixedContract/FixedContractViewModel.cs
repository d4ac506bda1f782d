/*
 * Loads fixed contracts into a searchable wait list. It shows a waiting state on create, and both
 * creation and refresh fetch from the web service. The result is shown as sorted items or a
 * no-result message.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Resources;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.FixedContract
{
    public class FixedContractViewModel : SearchWaitListViewViewModel<FixedContractModel>
    {
        public override async void OnCreateView()
        {
            SetWaiting();

            await GetFixedContract();
        }

        protected override async Task RefreshRequest()
        {
            await GetFixedContract();
        }

        private async Task GetFixedContract()
        {
            // A failed request and a response without a list both show the same no-search-result
            // message.
            await SendRequestWs<FixedContractResponse>(() => HttpStorage.WebServices.GetFixedContract(), (i, response) =>
            {
                SetError(Strings.SNoSearchResult);
            }, response =>
            {
                if (response.List == null)
                {
                    SetError(Strings.SNoSearchResult);
                    return;
                }

                // Sorts by plate ignoring case, so plates "b2" and "A1" come out as "A1", "b2". An
                // empty list still goes to SetSuccess rather than SetError.
                var items = response.List.Select(c => new FixedContractModel(c)).OrderBy(model => model.VehiclePlate.ToLower()).ToObservableCollection();

                SetSuccess(items);
            });
        }
    }
}
