/*
 * Loads customer news articles into a waiting list view shown as a tab, and opens a tapped article
 * in a web view page. View creation and refresh both go through GetListNotifies. It checks
 * connectivity, sets the waiting state, then subscribes to the news controller with the user's
 * phone and the cached last sync time. Handlers on the subscription pick the no-result, error or
 * loaded state, and RefreshComplete is passed to OnFinish. The tab hooks forward to the base
 * create, appear and disappear methods.
 */
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Business.Components.Notify {
    public class NotifyTabViewViewModel : WaitListViewViewModel<ArticleRes>, ITabItem, ITabReload, ITabUpdate, ITabAppear {
        private bool _isVisibleHeaderTab;
        public bool IsVisibleHeaderTab {
            get => _isVisibleHeaderTab;
            set => SetProperty(ref _isVisibleHeaderTab, value);
        }

        public override async void OnCreateView() {
            base.OnCreateView();
            await GetListNotifies();
        }

        protected override async Task RefreshRequest() {
            await GetListNotifies();
        }

        private async Task GetListNotifies() {
            // Without a connection no request is sent and the view shows the no-network state
            // instead.
            if (!IsNetConnected()) {
                SetNotNetwork();
                return;
            }

            WaitState = Core.Widget.WaitViewState.Waiting;
            // An empty article list maps to the no-result state and a null list to the error
            // state; both show the same empty-news text.
            await new CustomerNewsController().OnSubscribe(new ArticleRequest {
                CompanyId = 0,
                PhoneNumber = SessionStore.User.Phone,
                LastSyncTime = Storage.Preference.SharedCache.LastSyncTime
            })
            .IsNoResult(response => response.Articles.Count == 0).OnNoResult(response => {
                SetNoResult(Strings.CustomerNewsEmpty);
            })
            .IsError(response => response.Articles == null).OnError((i, response) => {
                SetError(Strings.CustomerNewsEmpty);
            })
            .OnFinish(RefreshComplete)
            .OnComplete(response => {
                WaitState = Core.Widget.WaitViewState.Normal;
                DataSet = response.Articles.ToObservableCollection();
            });
        }

        public override void ItemTappedExecute(ArticleRes article) {
            base.ItemTappedExecute(article);
            PageMap.Next(new WebViewPage(new WebViewPageParams {
                Title = SessionStore.Current.Language == Core.Constant.LocaleLanguage.Vietnamese ? article.TitleVi : article.TitleEn,
                Header = Strings.NotifyDashboard,
                IsVisibleTitle = true,
                TextIcon = "\uF0F3",
                VisibleIcon = true,
                WebUrl = article.ExternalLink
            }));
        }

        public void OnTabReload() {
            // Shows the header tab and then re-runs the full create-view load, which sends a new
            // request.
            IsVisibleHeaderTab = true;
            OnCreateView();
        }

        public void OnTabUpdate() {
        }

        public void OnTabAppearView() {
            OnAppearView();
        }

        public void OnTabDisappearView() {
            OnDisappearView();
        }
    }
}
