namespace Shared.RealmQueue
{
    /// <summary>Where a repository call runs: reads on the UI, writes on a worker thread.</summary>
    public enum RealmQueue
    {
        UI,
        Thread
    }
}
