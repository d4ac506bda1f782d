/*
 * Wraps an observable list of options and the selected item. SelectedIndex has only a setter,
 * which turns an index into SelectedItem.
 */
using System.Collections.ObjectModel;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// A combo box over its options; setting SelectedIndex selects that option.
    /// </summary>
    public class ComboBoxViewModel<T> : BindableBase
    {
        /// <summary>
        /// Visible by default.
        /// </summary>
        private bool _isVisible = true;
        private T _selectedItem;

        public ComboBoxViewModel(ObservableCollection<T> dataSource)
        {
            DataSource = dataSource;
        }

        public ObservableCollection<T> DataSource { get; }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public T SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        public int SelectedIndex
        {
            // An index outside the list, such as -1 or Count, or a null list, sets the selection
            // to default and does not throw.
            set => SelectedItem = value >= 0 && DataSource != null && value < DataSource.Count ? DataSource[value] : default;
        }
    }
}
