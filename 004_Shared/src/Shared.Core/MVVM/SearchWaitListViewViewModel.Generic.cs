using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.Log;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// A waiting list with a search box: DataSource holds every item, DataSet those whose TextSearched contains
    /// the typed text (accents ignored).
    /// </summary>
    public class SearchWaitListViewViewModel<T> : WaitListViewViewModel<T> where T : ITextSearched
    {
        public SearchWaitListViewViewModel()
        {
            Search = new EntryViewModel
            {
                TextChangeExecute = text => Filter()
            };
        }

        public EntryViewModel Search { get; }

        public ObservableCollection<T> DataSource { get; private set; }

        public override void SetSuccess(ObservableCollection<T> dataSource)
        {
            DataSource = dataSource;
            Filter();
            SetSuccess();
        }

        private void Filter()
        {
            DataSet = DataSource == null
                ? null
                : new ObservableCollection<T>(DataSource.Where(item => item.TextSearched.ContainsUnsign(Search.Text)));
        }

        /// <summary>
        /// Awaits a web-service call and passes its answer to onComplete, or (-1, default) to onError when it fails.
        /// </summary>
        protected async Task SendRequestWs<TResponse>(Func<Task<TResponse>> request, Action<int, TResponse> onError,
            Action<TResponse> onComplete)
        {
            TResponse response;
            try
            {
                response = await request();
            }
            catch (Exception e)
            {
                Logger.Debug(nameof(SendRequestWs), e.Message, e);
                onError?.Invoke(-1, default);
                return;
            }

            onComplete?.Invoke(response);
        }
    }
}
