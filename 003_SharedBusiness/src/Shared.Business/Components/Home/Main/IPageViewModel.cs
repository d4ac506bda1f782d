using System;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// The home booking page as its fragments see it: the header, the fragment navigation and the step shown
    /// </summary>
    public interface IPageViewModel
    {
        HeaderHomeViewModel Header { get; }

        NextFragment NextFragment { get; }

        /// <summary>
        /// Replaces the fragment shown on the page
        /// </summary>
        void ShowView(MainGrid grid, Action<MainViewModel> onLoadedView = null);
    }
}
