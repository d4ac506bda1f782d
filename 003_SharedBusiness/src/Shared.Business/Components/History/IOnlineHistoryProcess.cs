using System.Threading.Tasks;

namespace Shared.Business.Components.History
{
    /// <summary>
    /// How the history list is read from the server and what a tap on one of its items opens (V2 or V3 of the API).
    /// </summary>
    public interface IOnlineHistoryProcess
    {
        Task GetListBookHistories();

        void ItemTappedExecute(HistoryItem t, HistoryPageParam param);
    }
}
