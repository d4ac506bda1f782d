namespace Shared.Core.MVVM
{
    /// <summary>
    /// A radio group: Value is the checked option.
    /// </summary>
    public class RadioButtonViewModel<T> : BindableBase
    {
        private bool _isVisible = true;
        private T _value;

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public T Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
