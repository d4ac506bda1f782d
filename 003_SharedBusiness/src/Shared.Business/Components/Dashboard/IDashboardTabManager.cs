namespace Shared.Business.Components.Dashboard
{
    /// <summary>
    /// The tabs of the home dashboard: which one is selected, and what happens when the selection changes.
    /// </summary>
    public interface IDashboardTabManager
    {
        int SelectedIndex { get; set; }

        void OnSelectionChanged(int index = 0);
    }
}
