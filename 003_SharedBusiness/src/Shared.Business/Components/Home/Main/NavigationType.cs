namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// The button at the left of the home header
    /// </summary>
    public enum NavigationType
    {
        Menu,
        Back,
        Close
    }
}
