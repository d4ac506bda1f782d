/*
 * Loads customer news articles into a waiting list view and opens a tapped article in a web view
 * page. View creation and refresh both call GetListNotifies. It checks connectivity, marks the
 * view as waiting and subscribes to the news controller with only the user's phone number, sending
 * no sync time. On success the articles become the data set, and RefreshComplete is passed to
 * OnFinish.
 */
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using System.Threading.Tasks;

namespace Shared.Business.Components.Notify {
    public class NotifyViewModel : WaitListViewViewModel<ArticleRes> {
        public override async void OnCreateView() {
            base.OnCreateView();
            await GetListNotifies();
        }

        protected override async Task RefreshRequest() {
            await GetListNotifies();
        }

        private async Task GetListNotifies() {
            if (!IsNetConnected()) {
                SetNotNetwork();
                return;
            }

            WaitState = Core.Widget.WaitViewState.Waiting;
            // A null list and an empty list are both treated as errors here, so this view has no
            // separate no-result state.
            await new CustomerNewsController().OnSubscribe(new ArticleRequest {
                CompanyId = 0,
                PhoneNumber = SessionStore.User.Phone
            }).IsError(response => response.Articles == null || response.Articles.Count == 0).OnError((i, response) => {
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
            // The title follows the session language: the Vietnamese title for Vietnamese, the
            // English title for any other language.
            PageMap.Next(new WebViewPage(new WebViewPageParams {
                Title = SessionStore.Current.Language == Core.Constant.LocaleLanguage.Vietnamese ? article.TitleVi : article.TitleEn,
                Header = Strings.NotifyDashboard,
                IsVisibleTitle = true,
                TextIcon = "\uF0F3",
                VisibleIcon = true,
                WebUrl = article.ExternalLink
            }));
        }
    }
}
