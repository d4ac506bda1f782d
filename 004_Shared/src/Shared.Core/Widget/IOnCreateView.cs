/*
 * A one-method contract: implementers provide a parameterless, void OnCreateView.
 */
namespace Shared.Core.Widget
{
    public interface IOnCreateView
    {
        void OnCreateView();
    }
}
