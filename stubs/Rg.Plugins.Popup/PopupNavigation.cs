// Stand-in for Rg.Plugins.Popup (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImpl();
    }

    /// <summary>
    /// The popup stack: a pushed popup hangs under Application.Current and gets OnAppearing; a removed one gets
    /// OnDisappearing. The page below a popup stays on screen, so it is not told anything.
    /// </summary>
    internal sealed class PopupNavigationImpl : IPopupNavigation
    {
        private readonly List<PopupPage> _stack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack
        {
            get { lock (_stack) return _stack.ToArray(); }
        }

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            lock (_stack)
            {
                if (_stack.Contains(page)) throw new InvalidOperationException("The popup is already shown.");
                _stack.Add(page);
            }
            page.Parent = Application.Current;
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage top;
            lock (_stack)
            {
                top = _stack.LastOrDefault() ?? throw new InvalidOperationException("There is no popup to close.");
            }
            Remove(top);
            return Task.CompletedTask;
        }

        public Task PopAllAsync(bool animate = true)
        {
            foreach (var page in PopupStack.Reverse())
            {
                Remove(page);
            }
            return Task.CompletedTask;
        }

        internal void Remove(PopupPage page)
        {
            lock (_stack)
            {
                if (!_stack.Remove(page)) return;
            }
            page.SendDisappearing();
            page.Parent = null;
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    // imported by the project with nothing used from it: the namespace only has to exist
    internal static class NamespaceMarker
    {
    }
}
