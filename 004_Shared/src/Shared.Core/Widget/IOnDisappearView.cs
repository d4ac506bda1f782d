/*
 * A one-method contract: implementers provide a parameterless, void OnDisappearView.
 */
namespace Shared.Core.Widget
{
    public interface IOnDisappearView
    {
        void OnDisappearView();
    }
}
