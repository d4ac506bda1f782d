using System;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// An entry of a form that may be required; IsError marks it when the form is checked.
    /// </summary>
    public class EntryRequireViewModel<TModel> : EntryViewModel<TModel>
    {
        private bool _isError;
        private bool _isRequiredInput;
        private Thickness _margin;

        public EntryRequireViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }

        public bool IsError
        {
            get => _isError;
            set => SetProperty(ref _isError, value);
        }

        public bool IsRequiredInput
        {
            get => _isRequiredInput;
            set => SetProperty(ref _isRequiredInput, value);
        }

        public Thickness Margin
        {
            get => _margin;
            set => SetProperty(ref _margin, value);
        }
    }
}
