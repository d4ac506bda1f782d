namespace Shared.Business.Models
{
    /// <summary>
    /// The view model of a dashboard tab's content.
    /// </summary>
    public interface ITabItem : ITabReload, ITabUpdate, ITabAppear
    {
    }
}
