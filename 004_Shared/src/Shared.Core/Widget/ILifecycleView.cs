namespace Shared.Core.Widget
{
    /// <summary>
    /// A view that forwards its create / appear / disappear steps to its view model.
    /// </summary>
    public interface ILifecycleView : IOnCreateView, IOnAppearView, IOnDisappearView
    {
    }
}
