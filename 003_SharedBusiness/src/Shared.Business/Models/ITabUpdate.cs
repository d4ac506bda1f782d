namespace Shared.Business.Models
{
    /// <summary>
    /// A tab content that refreshes when it is selected again.
    /// </summary>
    public interface ITabUpdate
    {
        void OnTabUpdate();
    }
}
