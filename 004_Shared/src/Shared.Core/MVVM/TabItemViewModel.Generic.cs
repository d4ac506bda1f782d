using System;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// A header tab over a model; IsActive marks the selected one.
    /// </summary>
    public class TabItemViewModel<T> : LabelViewModel<string, T>
    {
        private bool _isActive;
        private double _widthRequest = -1;

        public TabItemViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }

        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }

        public double WidthRequest
        {
            get => _widthRequest;
            set => SetProperty(ref _widthRequest, value);
        }
    }
}
