/*
 * Drives a wait layout through its states on a timer and fills a list of numbered strings for
 * load-more and pull-to-refresh. The constructor seeds six items, creates the three commands, then
 * starts Init. Init waits 5 seconds before each step, moving WaitViewState from WaitForInitialLoad
 * to NoResult, then Error, then Success. Both list commands append to the same Articles
 * collection.
 */
using System;
using System.Collections.ObjectModel;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using System.Threading.Tasks;
using Syncfusion.ListView.XForms;

namespace Shared.Business.ZDeveloper.UI
{
    public class ZWaitLayoutViewModel : ViewModel
    {
        ObservableCollection<Tuple<string>> _articles;
        public ObservableCollection<Tuple<string>> Articles
        {
            get => _articles;
            set => SetProperty(ref _articles, value);
        }

        WaitViewState _waitViewState = WaitViewState.WaitForInitialLoad;
        public WaitViewState WaitViewState
        {
            get => _waitViewState;
            set => SetProperty(ref _waitViewState, value);
        }

        /// <summary>
        /// This is the cap on Articles.Count for load-more only; refresh does not check it.
        /// </summary>
        int _totalItems = 20;
        public ZWaitLayoutViewModel()
        {
            Articles = new ObservableCollection<Tuple<string>>{
                new Tuple<string>("1"),
                new Tuple<string>("2"),
                new Tuple<string>("3"),
                new Tuple<string>("4"),
                new Tuple<string>("5"),
                new Tuple<string>("6")
            };

            RetryErrorCommand = new DelegateCommand(RetryErrorExecuteMethod, 500);
            RefreshCommand = new DelegateCommand(RefreshExecuteMethod, 500);
            LoadMoreItemsCommand = new DelegateCommand<object>(LoadMoreItemsExecuteMethod, CanLoadMoreItems, 500);

            // Init is not awaited, so the constructor returns while the state sequence keeps
            // running.
            Init();
        }


        bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }


        bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public DelegateCommand RetryErrorCommand { get; set; }
        public DelegateCommand RefreshCommand { get; set; }
        public DelegateCommand<object> LoadMoreItemsCommand { get; set; }

        private async void LoadMoreItemsExecuteMethod(object obj)
        {
            var arg = (obj as SfListView);

            IsBusy = true;
            await Task.Delay(2500);

            int count = Articles.Count;
            // Adds three items unless that would reach the cap, and then adds only the remainder:
            // with 18 items, 18+3>=20, so 2 are added; with 16, 19<20, so 3 are added.
            int itemsToAdd = count + 3 >= _totalItems ? _totalItems - count : 3;

            for (int i = 0; i < itemsToAdd; i++)
            {
                // Articles.Count grows on each pass, and i is added on top of it, so starting from
                // 6 items the new labels are 6, 8 and 10.
                Articles.Add(new Tuple<string>($"{Articles.Count + i}"));
            }

            IsBusy = false;
        }

        /// <summary>
        /// This is the can-execute check for LoadMoreItemsCommand, false once Articles holds
        /// _totalItems or more.
        /// </summary>
        private bool CanLoadMoreItems(object obj)
        {
            if (Articles.Count >= _totalItems)
            {
                return false;
            }
            return true;
        }

        private async void RefreshExecuteMethod()
        {
            IsRefreshing = true;

            // Adds ten items at once before the 3-second wait, which keeps IsRefreshing true for
            // that time.
            for (int i = 0; i < 10; i++)
            {
                Articles.Add(new Tuple<string>($"{Articles.Count + i}"));
            }

            await Task.Delay(3000);
            IsRefreshing = false;
        }

        private void RetryErrorExecuteMethod()
        {
            Toast.Show("Thực hiện lại request", Shared.Core.Constant.ToastDuration.Short);
        }

        public async void Init()
        {
            // The base OnCreateView is called from here because the constructor, not a view
            // lifecycle, starts Init.
            base.OnCreateView();
            await Task.Delay(5000);
            WaitViewState = WaitViewState.NoResult;
            Logger.Debug("OnCreateView ==WaitViewState.NoResult");
            await Task.Delay(5000);
            WaitViewState = WaitViewState.Error;
            Logger.Debug("OnCreateView ==WaitViewState.Error");
            await Task.Delay(5000);
            WaitViewState = WaitViewState.Success;
            Logger.Debug("OnCreateView ==WaitViewState.Success");
        }

    }
}
