namespace Shared.Core.MVVM
{
    /// <summary>
    /// Position of a tab in a three-tab header.
    /// </summary>
    public enum TabItemKey
    {
        Left,
        Center,
        Right
    }
}
