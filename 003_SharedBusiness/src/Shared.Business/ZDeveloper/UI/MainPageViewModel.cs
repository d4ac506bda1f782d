using Shared.Core.MVVM;

namespace Shared.Business.ZDeveloper.UI
{
    /// <summary>
    /// View model of the bottom drawer test page: whether the drawer is expanded and shown, and the heights
    /// (fractions of the screen) it stops at.
    /// </summary>
    public class MainPageViewModel : BindableBase
    {
        private bool _isExpanded;
        private bool _isVisible = true;

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public double[] LockStates { get; } = { 0, 0.5, 1 };
    }
}
