using System;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// View state that also carries the model it shows.
    /// </summary>
    public class ViewViewModel<T> : ViewViewModel
    {
        private T _model;

        public ViewViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }

        public T Model
        {
            get => _model;
            set => SetProperty(ref _model, value);
        }
    }
}
