namespace Shared.Business.Components.Dashboard
{
    /// <summary>
    /// Parameter passed when opening a dashboard tab.
    /// </summary>
    public class DashboardTabParam
    {
        /// <summary>
        /// Vị trí menu hướng tới
        /// </summary>
        public int MenuPosition { get; set; }
    }
}
