using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// Base of the app's popups, and the one place that shows and closes popups (PopupPage or derived).
    /// </summary>
    [ContentProperty("Content")]
    public class LfPopupPage : PopupPage
    {
        /// <summary>
        /// Pages whose push has started but not finished; IsShowing cannot see them yet. Only
        /// ShowOnlyAsync's main-thread callback adds and removes them.
        /// </summary>
        private static readonly HashSet<PopupPage> PendingPages = new HashSet<PopupPage>();
        public static async Task Show(PopupPage page)
        {
            await PushAsync(page);
        }

        /// <summary>
        /// Shows the popup on the main thread without waiting for it.
        /// </summary>
        public static void ShowAsync(PopupPage page)
        {
            // The push runs in a fire-and-forget callback, so the caller can neither await it nor
            // catch its exceptions.
            Device.BeginInvokeOnMainThread(async () => await Show(page));
        }

        /// <summary>
        /// Like ShowAsync, but not when the popup is already on screen.
        /// </summary>
        public static void ShowOnlyAsync(PopupPage page)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Both checks are needed. A second call made while the first push is still running
                // would pass IsShowing and push the page twice.
                if (IsShowing(page) || !PendingPages.Add(page))
                {
                    return;
                }

                try
                {
                    await Show(page);
                }
                finally
                {
                    // Runs even if the push throws, so a failed page can be shown again later.
                    PendingPages.Remove(page);
                }
            });
        }

        public static async Task PushAsync(PopupPage page)
        {
            await PopupNavigation.Instance.PushAsync(page);
        }

        public static bool IsShowing(PopupPage page)
        {
            // A null page always gives false.
            return page != null && PopupNavigation.Instance.PopupStack.Contains(page);
        }

        /// <summary>
        /// Closes the top popup, if any.
        /// </summary>
        public static async Task DismissAsync()
        {
            // With no popup open there is nothing to pop, so return without calling PopAsync.
            if (PopupNavigation.Instance.PopupStack.Count == 0)
            {
                return;
            }

            await PopupNavigation.Instance.PopAsync();
        }

        public static void Dismiss()
        {
            Device.BeginInvokeOnMainThread(async () => await DismissAsync());
        }

        /// <summary>
        /// Closes every popup on screen.
        /// </summary>
        public static async Task DismissAll()
        {
            // With no popup open there is nothing to close, so return without calling PopAllAsync.
            if (PopupNavigation.Instance.PopupStack.Count == 0)
            {
                return;
            }

            await PopupNavigation.Instance.PopAllAsync();
        }
    }
}
