// Stand-in for Plugin.StoreReview (not served here): only the members this project calls, written from its callers.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.StoreReview.Abstractions;

namespace Plugin.StoreReview
{
    public enum ReviewStatus
    {
        Unknown
    }

    public static class CrossStoreReview
    {
        public static IStoreReview Current { get; } = new RecordedStoreReview();
    }

    /// <summary>There is no store here: a review request is only recorded (its testMode flag), nothing is shown.</summary>
    public class RecordedStoreReview : IStoreReview
    {
        private readonly List<bool> _requests = new List<bool>();

        public IReadOnlyList<bool> Requests
        {
            get { lock (_requests) return _requests.ToArray(); }
        }

        public Task<ReviewStatus> RequestReview(bool testMode)
        {
            lock (_requests) _requests.Add(testMode);
            return Task.FromResult(ReviewStatus.Unknown);
        }
    }
}

namespace Plugin.StoreReview.Abstractions
{
    public interface IStoreReview
    {
        Task<ReviewStatus> RequestReview(bool testMode);
    }
}
