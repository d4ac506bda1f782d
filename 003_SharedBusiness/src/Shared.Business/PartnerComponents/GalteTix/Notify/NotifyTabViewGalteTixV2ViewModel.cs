/*
 * Runs a notification screen with three header tabs: the tab that is clicked decides which loader
 * object (LeftTabProcess or its subclass CenterTabProcess) fetches the list and handles taps, and
 * which row template draws it. The screen view model owns the shared DataSet and wait state, and
 * both loaders write into them when their remote call returns. The left tab loads customer news
 * and tracks read items in SharedCache.NotifyReads. The center tab loads promotion news and opens
 * a web page for the tapped item, while the right tab only navigates in debug builds or shows a
 * toast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
namespace Shared.Business.PartnerComponents.GalteTix.Notify
{
    /// <summary>
    /// Screen view model; every list operation (load, refresh, tap) is forwarded to whichever
    /// loader TabProcess currently points at.
    /// </summary>
    public class NotifyTabViewGalteTixViewModel : WaitListViewViewModel<ArticleViewModelGaltetix>, ITabItem, ITabReload, ITabUpdate, ITabAppear
    {
        #region REGION FIELD

        private bool _isVisibleHeaderTab;
        private DataTemplate _dataTemplate;
        private NotifyTabLeftDataTemplate _leftDataTemplate;
        private NotifyTabCenterDataTemplate _centerDataTemplate;

        #endregion

        #region REGION PROPERTIES
        public bool IsVisibleHeaderTab
        {
            get => _isVisibleHeaderTab;
            set => SetProperty(ref _isVisibleHeaderTab, value);
        }
        /// <summary>
        /// Current loader. The constructor sets it to the left loader and OnTabItemClick swaps it,
        /// so it always equals LeftTabProcess or CenterTabProcess.
        /// </summary>
        private LeftTabProcess TabProcess { get; set; }
        private LeftTabProcess LeftTabProcess { get; set; }
        private CenterTabProcess CenterTabProcess { get; set; }

        public List<TabItemViewModel<ArticleRequest, ArticleViewModelGaltetix, ArticleResV2>> HeaderTabModel { get; set; }
        public NotifyHeaderTabViewModel NotifyTab { get; set; }

        public DataTemplate DataTemplate
        {
            get => _dataTemplate;
            set => SetProperty(ref _dataTemplate, value);
        }
        public PromoteHeaderTabViewModel PromoteTab { get; set; }
        public BalanceHeaderTabViewModel BalanceTab { get; set; }

        #endregion

        #region REGION INIT
        public NotifyTabViewGalteTixViewModel()
        {
            // Both loaders are built once and reused, so switching tabs only swaps references and
            // never creates new loaders.
            LeftTabProcess = new LeftTabProcess(this);
            CenterTabProcess = new CenterTabProcess(this);

            // The left loader, the left template and NotifyTab.IsActive = true are the starting
            // state; they must agree or the highlighted tab would not match the list that loads.
            TabProcess = LeftTabProcess;

            _leftDataTemplate = new NotifyTabLeftDataTemplate();
            _centerDataTemplate = new NotifyTabCenterDataTemplate();
            DataTemplate = _leftDataTemplate;
            // Each header tab's action passes the tab itself to OnTabItemClick, which restyles the
            // header and picks the loader.
            NotifyTab = new NotifyHeaderTabViewModel(() =>
            {
                OnTabItemClick(NotifyTab);
            }, this)
            {
                IsActive = true,
                Key = TabItemKey.Left,
                TextColor = Shared.Core.Resources.Colors.Primary,
                BgColor = Resources.Colors.White,
                Request = new ArticleRequest(),
            };
            PromoteTab = new PromoteHeaderTabViewModel(() =>
            {
                OnTabItemClick(PromoteTab);
            }, this)
            {
                IsActive = false,
                Key = TabItemKey.Center,
                TextColor = Shared.Core.Resources.Colors.CGrayLight,
                BgColor = Shared.Core.Resources.Colors.Primary,
                Request = new ArticleRequest()
            };

            // This tab's action never calls OnTabItemClick, so it never becomes active or changes
            // the list. It opens PromotionPage when Utils.IsDebug() is true and otherwise only
            // shows a toast.
            BalanceTab = new BalanceHeaderTabViewModel(() =>
            {
                if (Utils.IsDebug())
                {
                    PageMap.Next(new Components.Promotion.PromotionPage());
                }
                else
                {
                    Toast.Show(Resources.Strings.FeatureIsBeingDeveloped);
                }
            }, this)
            {
                IsActive = false,
                Key = TabItemKey.Right,
                TextColor = Shared.Core.Resources.Colors.CGrayLight,
                BgColor = Shared.Core.Resources.Colors.Primary,
                Request = new ArticleRequest()
            };

            // OnTabItemClick restyles only the tabs in this list, so a tab left out would keep its
            // old colors.
            HeaderTabModel = new List<TabItemViewModel<ArticleRequest, ArticleViewModelGaltetix, ArticleResV2>>
            {
                NotifyTab,
                PromoteTab,
                BalanceTab,
            };
        }
        #endregion

        #region REGION FUNCTION

        /// <summary>
        /// Clicking the tab that is already active does nothing. Otherwise tabs are matched by Key:
        /// the clicked one gets a white background and primary text, the rest get a primary
        /// background and gray text. A key other than Left or Center (the right tab) changes only
        /// the styling and keeps the current template and loader.
        /// </summary>
        private async void OnTabItemClick(TabItemViewModel<ArticleViewModelGaltetix, ArticleResV2> tab)
        {
            if (tab.IsActive)
                return;

            foreach (var itemModel in HeaderTabModel)
            {
                if (itemModel.Key == tab.Key)
                {
                    itemModel.IsActive = true;
                    itemModel.BgColor = Resources.Colors.White;
                    itemModel.TextColor = Shared.Core.Resources.Colors.Primary;
                }
                else
                {
                    itemModel.IsActive = false;
                    itemModel.BgColor = Shared.Core.Resources.Colors.Primary;
                    itemModel.TextColor = Shared.Core.Resources.Colors.CGrayLight;
                }
            }

            if (tab.Key == TabItemKey.Left)
            {
                DataTemplate = _leftDataTemplate;
                TabProcess = LeftTabProcess;
                // The loader's RefreshRequest is async void, so this returns before the fetch
                // finishes; the new list arrives later through DataSet.
                TabProcess.RefreshRequest();
            }
            else if (tab.Key == TabItemKey.Center)
            {
                DataTemplate = _centerDataTemplate;
                TabProcess = CenterTabProcess;
                TabProcess.RefreshRequest();
            }

            // This tests the clicked tab's own DataSource, not the screen's DataSet; a non-empty
            // source sets Complete at once, before the background fetch ends.
            if (!tab.DataSource.Empty()) WaitState = WaitViewState.Complete;
        }

        /// <summary>
        /// First fills DataSet from the articles NotifyDao returns, so rows can show before the
        /// network answers, then awaits the current loader's fetch, which replaces DataSet on
        /// success.
        /// </summary>
        public override async void OnCreateView()
        {
            base.OnCreateView();

            DataSet = NotifyDao.Get().Select(model =>
            {
                return new ArticleViewModelGaltetix(model);
            }).ToObservableCollection();

            await TabProcess.GetListNotifies();
        }

        /// <summary>
        /// The loader's refresh is fire-and-forget, so this Task completes before the data has
        /// loaded.
        /// </summary>
        protected override async Task RefreshRequest()
        {
            TabProcess.RefreshRequest();
        }

        public override void ItemTappedExecute(ArticleViewModelGaltetix article)
        {
            TabProcess.ItemTappedExecute(article);
        }

        /// <summary>
        /// Shows the header row and runs the full create sequence again: stored articles first,
        /// then the current tab's network list.
        /// </summary>
        public void OnTabReload()
        {
            IsVisibleHeaderTab = true;
            OnCreateView();
        }

        public void OnTabUpdate()
        {
        }

        public void OnTabAppearView()
        {
            OnAppearView();
        }

        public void OnTabDisappearView()
        {
            OnDisappearView();
        }
        #endregion
    }


    /// <summary>
    /// The three header tab types add only a reference to the screen view model.
    /// </summary>
    public class NotifyHeaderTabViewModel : TabItemViewModel<ArticleRequest, ArticleViewModelGaltetix, ArticleResV2>
    {
        NotifyTabViewGalteTixViewModel _viewModel;
        public NotifyHeaderTabViewModel(Action action, NotifyTabViewGalteTixViewModel viewModel) : base(action, 500)
        {
            _viewModel = viewModel;   
        }

    }

    public class PromoteHeaderTabViewModel : TabItemViewModel<ArticleRequest, ArticleViewModelGaltetix, ArticleResV2>
    {
        NotifyTabViewGalteTixViewModel _viewModel;
        public PromoteHeaderTabViewModel(Action action, NotifyTabViewGalteTixViewModel viewModel) : base(action, 500)
        {
            _viewModel = viewModel;
        }
    }

    public class BalanceHeaderTabViewModel : TabItemViewModel<ArticleRequest, ArticleViewModelGaltetix, ArticleResV2>
    {
        NotifyTabViewGalteTixViewModel _viewModel;
        public BalanceHeaderTabViewModel(Action action, NotifyTabViewGalteTixViewModel viewModel) : base(action, 500)
        {
            _viewModel = viewModel;
        }
    }

    /// <summary>
    /// Flattens an ArticleResV2 into display fields. Title, Content and SecondTitle take the En
    /// variants when the session language is EN and the Vi variants otherwise.
    /// </summary>
    public class ArticleViewModel : ViewViewModel<ArticleResV2>
    {
        #region REGION PROPERTIES
        public int NewsId { get; set; }

        public string Thumb { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public long CreatedTime { get; set; }
        public String ExternalLink { get; set; }

        public string DateDisplayStr { get; set; }

        public string SecondTitle { get; set; }

        private bool _isExpanded;

        public bool IsRead
        {
            get { return _isRead; }
            set { SetProperty(ref _isRead, value); }
        }

        private bool _isRead;

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetProperty(ref _isExpanded, value); }
        }
        #endregion

        #region REGION INIT
        public ArticleViewModel(ArticleResV2 model) : base(null, 500)
        {
            Model = model;

            NewsId = model.NewsId;
            Thumb = model.Thumb;
            CreatedTime = model.CreatedTime;
            ExternalLink = model.ExternalLink;
            Title = SessionStore.Current.Language == LocaleLanguage.EN ? model.TitleEn : model.TitleVi;
            Content = SessionStore.Current.Language == LocaleLanguage.EN ? model.ContentEn : model.ContentVi;
            SecondTitle = SessionStore.Current.Language == LocaleLanguage.EN ? model.SecondTitleEn : model.SecondTitleVi;
            // CreatedTime is read as seconds by Second2DateTime, and the standard "M" format gives
            // month and day only, e.g. "March 5" under an en-US culture.
            DateDisplayStr = model.CreatedTime.Second2DateTime().ToString("M");
            // LeftTabProcess sets IsMessageRead from the read cache before building this object,
            // so the flag reflects items tapped earlier.
            IsRead = model.IsMessageRead;
        }

        #endregion
    }

    /// <summary>
    /// Loader for the left tab and base class for the center tab; it holds the screen view model
    /// and writes its results into that model.
    /// </summary>
    public class LeftTabProcess
    {
        protected NotifyTabViewGalteTixViewModel ViewModel { get; set; }
        public LeftTabProcess(NotifyTabViewGalteTixViewModel vm)
        {
            ViewModel = vm;
        }
        public virtual async void RefreshRequest()
        {
            await GetListNotifies();
        }
        /// <summary>
        /// When offline, sets the no-network state and returns with DataSet unchanged. Otherwise
        /// sets Busy and requests the user's news with CompanyId 0. A null or empty Articles list
        /// shows the no-result text; an error shows the same text through SetError; RefreshComplete
        /// runs through OnFinish.
        /// </summary>
        public virtual async Task GetListNotifies()
        {
            if (!ViewModel.IsNetConnected())
            {
                ViewModel.SetNotNetwork();
                return;
            }

            ViewModel.WaitState = WaitViewState.Busy;

            var action = new CustomerNewsV2Controller().OnSubscribe(new ArticleRequestV2
            {
                CompanyId = 0,
                PhoneNumber = SessionStore.User.Phone
            });
            await action.IsNoResult(response => response.Data.Articles == null || response.Data.Articles.Count == 0)
                .OnNoResult(response =>
                {
                    ViewModel.SetNoResult(Resources.Strings.CustomerNewsEmpty);
                })
                .OnError((i, response) =>
                {
                    ViewModel.SetError(Resources.Strings.CustomerNewsEmpty);
                })
                .OnFinish(ViewModel.RefreshComplete)
                .OnComplete(response =>
                {
                    //Bắt sự kiện đánh dấu đã đọc
                    var dict = SharedCache.NotifyReads;

                    ViewModel.WaitState = WaitViewState.Complete;
                    ViewModel.DataSet = response.Articles.Select(model =>
                    {
                        // An article counts as read only if its NewsId is a key in the cache, and
                        // a null cache means unread. For example, with cache {12: "12"} article 12
                        // is read and article 13 is not.
                        var read = dict?.ContainsKey(model.NewsId) ?? false;

                        model.IsMessageRead = read;

                        return new ArticleViewModelGaltetix(model);
                    }).ToObservableCollection();
                });
        }
        /// <summary>
        /// Toggles the tapped item. Expanding it marks it read, collapses the other items so this
        /// path leaves at most one item open, and records its id in the read cache. Collapsing
        /// changes nothing else.
        /// </summary>
        public virtual void ItemTappedExecute(ArticleViewModelGaltetix article)
        {
            article.ArticleViewModel.IsExpanded = !article.ArticleViewModel.IsExpanded;

            if (article.ArticleViewModel.IsExpanded)
            {
                article.ArticleViewModel.IsRead = true;
                ViewModel.DataSet.ForEach(element =>
                {
                    if (element != article) element.ArticleViewModel.IsExpanded = false;
                });

                // The ContainsKey check means each id is added to the cache only once, however
                // often the item is expanded.
                if (!SharedCache.NotifyReads.ContainsKey(article.ArticleViewModel.NewsId))
                {
                    var keyValues = SharedCache.NotifyReads;
                    keyValues.Add(article.ArticleViewModel.NewsId, article.ArticleViewModel.NewsId.ToString());
                    // The same dictionary is assigned back through the property so its setter runs
                    // after the change.
                    SharedCache.NotifyReads = keyValues;
                }
            }
        }
    }

    /// <summary>
    /// Loader for the center tab; it keeps the base constructor and the view model reference and
    /// replaces fetching and tap handling.
    /// </summary>
    public class CenterTabProcess : LeftTabProcess
    {
        public CenterTabProcess(NotifyTabViewGalteTixViewModel vm) : base(vm)
        {
        }
        public override async void RefreshRequest()
        {
            await GetListNotifies();
        }
        /// <summary>
        /// Opens a web page for the promotion. Title and URL come from
        /// SessionStore.GetDefaultStrings given the Vi and En pair, and the null-conditional reads
        /// give null fields instead of throwing when the wrapper holds no promotion.
        /// </summary>
        public override void ItemTappedExecute(ArticleViewModelGaltetix article)
        {
            var item = article.PromotionNewViewModel?.Model;

            PageMap.Next(new WebViewPage(new WebViewPageParams
            {
                Title = SessionStore.GetDefaultStrings(item?.TitleVi, item?.TitleEn),
                Header = Resources.Strings.NewsPromotionTitle,
                IsVisibleTitle = true,
                VisibleImage = true,
                ImageSource = item?.Thumb,
                TintColor = Color.Transparent,
                WebUrl = SessionStore.GetDefaultStrings(item?.LinkVi, item?.LinkEn)
            }));
        }
        /// <summary>
        /// Uses the same offline check as the base loader but sets no Busy state and has no
        /// no-result branch, so an empty PromotionNewLst just produces an empty DataSet.
        /// </summary>
        public override async Task GetListNotifies()
        {
            if (!ViewModel.IsNetConnected())
            {
                ViewModel.SetNotNetwork();
                return;
            }

            // The request carries the stored phone and password of the session user.
            var request = new PromotionNewsRequest
            {
                Phone = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                CurrentLocationLat = 0, // Hardcode
                CurrentLocationLong = 0// Hardcode
            };

            await new GetPromotionNewsController().OnSubscribe(request)
                .OnError((i, response) =>
                {
                    ViewModel.SetError(Resources.Strings.NewsPromotionEmpty);
                })
                .OnFinish(ViewModel.RefreshComplete)
                .OnComplete(response =>
                {
                    ViewModel.WaitState = WaitViewState.Complete;
                    ViewModel.DataSet = response.PromotionNewLst.Select(x =>
                    {
                        return new ArticleViewModelGaltetix(x);
                    }).ToObservableCollection();
                });
        }
    }

    /// <summary>
    /// Row wrapper for both tabs. Each constructor fills exactly one property and leaves the other
    /// null: the left loader reads ArticleViewModel and the center loader reads
    /// PromotionNewViewModel.
    /// </summary>
    public class ArticleViewModelGaltetix
    {
        public ArticleViewModel ArticleViewModel { get; set; }
        public PromotionNewViewModelV2 PromotionNewViewModel { get; set; }
        public ArticleViewModelGaltetix(ArticleResV2 model)
        {
            this.ArticleViewModel = new ArticleViewModel(model);
        }

        public ArticleViewModelGaltetix(PromotionNews model)
        {
            this.PromotionNewViewModel = new PromotionNewViewModelV2(model);
        }
    }
}
