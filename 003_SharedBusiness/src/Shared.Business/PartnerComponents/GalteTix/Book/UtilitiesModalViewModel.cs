/*
 * UpdateParam publishes the given list as DataSet and raises VMTotalPrice. The increase and
 * decrease commands change one item's Amount and raise VMTotalPrice again, because the total is
 * summed on each read and has no notification of its own. UpdateCommand passes the same DataSet,
 * edits included, to the callback.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    /// <summary>
    /// View model of UtilitiesPopup: raise or lower the amount of each utility (not below 0, nor above the
    /// utility's limit when it has one), see the total, and confirm the list.
    /// </summary>
    public class UtilitiesModalViewModel : ViewModel
    {
        private UtilitiesModalParam _param;
        private ObservableCollection<UtilityItemViewModel> _dataSet;

        public UtilitiesModalViewModel()
        {
            IncreaseAmount = new DelegateCommand<UtilityItemViewModel>(item =>
            {
                // A UtilitiesAmount of 0 or less means no cap. With a cap of 3, Amount goes
                // 0→1→2→3 and the next tap returns early.
                if (item == null || (item.Model.UtilitiesAmount > 0 && item.Amount >= item.Model.UtilitiesAmount))
                {
                    return;
                }

                item.Amount++;
                OnPropertyChanged(nameof(VMTotalPrice));
            });
            DecreaseAmount = new DelegateCommand<UtilityItemViewModel>(item =>
            {
                if (item == null || item.Amount <= 0)
                {
                    return;
                }

                item.Amount--;
                OnPropertyChanged(nameof(VMTotalPrice));
            });
            UpdateCommand = new DelegateCommand(() => _param?.Callback?.Invoke(DataSet), 500);
        }

        public DelegateCommand<UtilityItemViewModel> IncreaseAmount { get; }

        public DelegateCommand<UtilityItemViewModel> DecreaseAmount { get; }

        public DelegateCommand UpdateCommand { get; }

        public ObservableCollection<UtilityItemViewModel> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public double VMTotalPrice => DataSet?.Sum(item => item.TotalPrice) ?? 0;

        public void UpdateParam(UtilitiesModalParam param)
        {
            _param = param;
            // The params' own collection is used without copying, so amounts edited here also show
            // in param.List; null params give an empty list and a total of 0.
            DataSet = param?.List ?? new ObservableCollection<UtilityItemViewModel>();
            OnPropertyChanged(nameof(VMTotalPrice));
        }
    }
}
