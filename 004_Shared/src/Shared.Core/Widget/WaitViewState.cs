namespace Shared.Core.Widget
{
    /// <summary>
    /// What a WaitLayout shows: nothing yet, the wait indicator, the content, the empty view or the error view.
    /// The other names are the same states under the names the view models use.
    /// </summary>
    public enum WaitViewState
    {
        None,
        Wait,
        Success,
        NoResult,
        Error,

        Waiting = Wait,
        WAIT = Wait,
        Busy = Wait,
        WaitForInitialLoad = Wait,

        Complete = Success,
        CONTENT = Success,
        ShowData = Success,
        Normal = Success,
        Idle = Success,

        LoadedError = Error
    }
}
