namespace Shared.Business.Components.Notify
{
    /// <summary>
    /// The tabs of the default dashboard, by position (the same numbers as FooterMenuPosition).
    /// </summary>
    public enum DashboardTab
    {
        Dashboard = 0,
        History = 1,
        Notify = 2,
        Promotion = 3
    }
}
