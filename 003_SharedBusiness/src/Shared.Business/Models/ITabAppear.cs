namespace Shared.Business.Models
{
    /// <summary>
    /// A tab content told when its page appears and disappears.
    /// </summary>
    public interface ITabAppear
    {
        void OnTabAppearView();

        void OnTabDisappearView();
    }
}
