namespace Shared.Business.Models
{
    /// <summary>
    /// A tab content that loads its data when it is first shown.
    /// </summary>
    public interface ITabReload
    {
        void OnTabReload();
    }
}
