using Shared.Core.Constant;

namespace Shared.Core.Dialog
{
    /// <summary>
    /// Shows short messages on the device; the platform registers it with the DependencyService.
    /// </summary>
    public interface IToast
    {
        void Show(string msg, ToastDuration duration);

        void Hide();
    }
}
