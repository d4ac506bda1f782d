/*
 * Holds a bindable item collection and a tap command for a list; a tapped object is ignored when
 * null, and otherwise it is cast to T and passed to ItemTappedExecute, which does nothing until a
 * subclass overrides it.
 */
using System.Collections.ObjectModel;

namespace Shared.Core.MVVM
{
    public class BindableLayoutViewModel<T> : ViewModel
    {
        private ObservableCollection<T> _dataSet;
        private DelegateCommand<object> _listViewTapCommand;

        public ObservableCollection<T> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public DelegateCommand<object> ListViewTapCommand
        {
            get
            {
                return _listViewTapCommand ??= new DelegateCommand<object>(OnItemListClick, 500);
            }

            set
            {
                _listViewTapCommand = value;
            }
        }

        private void OnItemListClick(object obj)
        {
            if (obj == null) return;
            // The cast throws InvalidCastException if the command parameter is not a T.
            ItemTappedExecute((T)obj);
        }

        public virtual void ItemTappedExecute(T t)
        {
        }
    }
}
