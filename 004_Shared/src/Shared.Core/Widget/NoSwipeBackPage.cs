namespace Shared.Core.Widget
{
    /// <summary>
    /// A page the iOS swipe gesture does not close; otherwise an LfContentPage.
    /// </summary>
    public class NoSwipeBackPage : LfContentPage
    {
    }
}
