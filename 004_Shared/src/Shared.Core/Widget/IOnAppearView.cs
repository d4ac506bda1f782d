/*
 * A one-method contract: implementers provide a parameterless, void OnAppearView.
 */
namespace Shared.Core.Widget
{
    public interface IOnAppearView
    {
        void OnAppearView();
    }
}
