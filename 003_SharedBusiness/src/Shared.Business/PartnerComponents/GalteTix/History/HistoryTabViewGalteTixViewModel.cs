/*
 * The view model owns one HistoryPageParam and passes it to the filter modal. A message under
 * HistoryFilterModal's name is acted on only when it carries a param equal to that one; it then
 * sets IsFilterActive and calls Update. CollapseOther leaves the given item alone and collapses
 * every other item in DataSet.
 */
using System.Linq;
using Shared.Business.Components.History;
using Shared.Business.PartnerComponents.JalbeTor2023.Book;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    /// <summary>
    /// View model of the GalteTix history tab: the history list, one expanded item at a time, a tap on an
    /// item opens its detail, and the filter (HistoryFilterModal) reloads the list with its state.
    /// </summary>
    public class HistoryTabViewGalteTixViewModel : HistoryMainGridViewModel
    {
        private bool _isFilterActive;

        public HistoryTabViewGalteTixViewModel()
        {
            Param = new HistoryPageParam();
            OpenFilterCommand = new DelegateCommand(OpenFilter, 500);
            CollapseOtherCommand = new DelegateCommand<HistoryItem>(CollapseOther);
            GoToDetailCommand = new DelegateCommand<HistoryItem>(ItemTappedExecute, 500);

            MessagingCenter.Subscribe<HistoryPageParam>(this, nameof(HistoryFilterModal), param =>
            {
                // A message from another instance's filter on the same message name fails this
                // check, so it does not reload this list.
                if (param == Param)
                {
                    IsFilterActive = param.IsActive;
                    Update();
                }
            });
        }

        public DelegateCommand OpenFilterCommand { get; }

        public DelegateCommand<HistoryItem> CollapseOtherCommand { get; }

        public DelegateCommand<HistoryItem> GoToDetailCommand { get; }

        public bool IsFilterActive
        {
            get => _isFilterActive;
            set => SetProperty(ref _isFilterActive, value);
        }

        private async void OpenFilter()
        {
            await PageMap.Navigation.PushModalAsync(new HistoryFilterModal(Param));
        }

        private void CollapseOther(HistoryItem expanded)
        {
            // With a null item or no data set there is nothing to collapse. The expanded item
            // itself is skipped, so it keeps whatever state the tap gave it.
            if (expanded == null || DataSet == null)
            {
                return;
            }

            foreach (var item in DataSet.Where(item => item != expanded))
            {
                item.IsExpanded = false;
            }
        }
    }
}
