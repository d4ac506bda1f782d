namespace Shared.Core.Interface
{
    /// <summary>
    /// A view model told when the soft keyboard shows or hides.
    /// </summary>
    public interface ISoftKeyboardCycle
    {
        void NotifyOnSoftKeyboard(bool isVisible);
    }
}
