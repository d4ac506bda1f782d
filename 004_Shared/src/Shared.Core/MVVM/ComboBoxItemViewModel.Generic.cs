using Shared.Core.Template;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// An option of a combo box: the value and the name shown.
    /// </summary>
    public class ComboBoxItemViewModel<T> : BindableBase, IDataTemplateSelector
    {
        private bool _isSelected;

        public ComboBoxItemViewModel(T value, string name)
        {
            Value = value;
            Name = name;
        }

        public T Value { get; }

        public string Name { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
