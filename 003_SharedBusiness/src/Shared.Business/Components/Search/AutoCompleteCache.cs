/*
 * Holds a collection of addresses together with the request id they belong to.
 */
using System.Collections.ObjectModel;
using Shared.Business.Models;

namespace Shared.Business.Components.Search
{
    public class AutoCompleteCache
    {
        public ObservableCollection<BaAddress> DataSet { get; set; }
        public long RequestId { get; set; }
    }
}
