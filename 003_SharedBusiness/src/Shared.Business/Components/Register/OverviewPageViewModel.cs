/*
 * Loads the overview slides once when the view is created and keeps one of them marked active.
 * Every move, whether by the next and previous commands or by a tapped dot, goes through MoveTo.
 * MoveTo ignores negative indexes and hands over to Skip when the index runs past the last slide.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Connect.Http;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Register
{
    /// <summary>
    /// View model of OverviewPage: the introduction slides of the partner (NavigationNextPage.GetOverviewItemDefault),
    /// moved by swipes or by tapping a dot; skipping or swiping past the last slide goes on to the permission page.
    /// </summary>
    public class OverviewPageViewModel : WaitListViewViewModel<OverviewItemViewModel>
    {
        private OverviewItemViewModel _currentItem;
        private bool _isCompleteRequest;

        public OverviewPageViewModel()
        {
            // With no current slide (-1), Next moves to 0; Previous from slide 0 asks for -1,
            // which MoveTo ignores.
            NextTabCommand = new DelegateCommand(() => MoveTo(CurrentIndex + 1));
            PreviousTabCommand = new DelegateCommand(() => MoveTo(CurrentIndex - 1));
            SkipCommand = new DelegateCommand(Skip, 500);
        }

        public DelegateCommand NextTabCommand { get; }

        public DelegateCommand PreviousTabCommand { get; }

        public DelegateCommand SkipCommand { get; }

        public OverviewItemViewModel CurrentItem
        {
            get => _currentItem;
            set => SetProperty(ref _currentItem, value);
        }

        public bool IsCompleteRequest
        {
            get => _isCompleteRequest;
            set => SetProperty(ref _isCompleteRequest, value);
        }

        /// <summary>
        /// -1 while either the list or the current slide is unset.
        /// </summary>
        private int CurrentIndex => DataSet == null || CurrentItem == null ? -1 : DataSet.IndexOf(CurrentItem);

        public override void OnCreateView()
        {
            base.OnCreateView();

            var items = PageMap.NavigationNextPage.GetOverviewItemDefault();
            // With no slides the view goes straight to the permission page, with DataSet left
            // unset and SetSuccess never called.
            if (items == null || items.Count == 0)
            {
                Skip();
                return;
            }

            // DataSet has to be set before MoveTo(0), which returns at once while it is null.
            DataSet = new ObservableCollection<OverviewItemViewModel>(items.Select(item => new OverviewItemViewModel(item)));
            IsCompleteRequest = true;
            SetSuccess();
            MoveTo(0);
        }

        public override void ItemTappedExecute(OverviewItemViewModel item)
        {
            // An item not in DataSet gives -1, which MoveTo ignores.
            MoveTo(DataSet.IndexOf(item));
        }

        private void MoveTo(int index)
        {
            if (DataSet == null || index < 0)
            {
                return;
            }

            // With 3 slides, Next on slide 2 asks for 3, so swiping past the last slide ends the
            // overview.
            if (index >= DataSet.Count)
            {
                Skip();
                return;
            }

            // Clearing every flag first keeps only the chosen slide active.
            foreach (var item in DataSet)
            {
                item.IsActive = false;
            }

            CurrentItem = DataSet[index];
            CurrentItem.IsActive = true;
        }

        private void Skip()
        {
            PageMap.ShowPermissionPage();
        }
    }

    /// <summary>
    /// One slide of the overview: its image, title and text, and whether it is the one shown.
    /// </summary>
    public class OverviewItemViewModel : BindableBase
    {
        private bool _isActive;

        public OverviewItemViewModel(OverviewItem model)
        {
            Title = model.Title;
            DisplayImage = model.ImageUrl;
        }

        public string Title { get; }

        public string DisplayImage { get; }

        public string DisplayText { get; set; }

        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }
    }
}
