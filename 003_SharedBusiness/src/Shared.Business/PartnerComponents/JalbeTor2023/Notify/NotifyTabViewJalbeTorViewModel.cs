/*
 * Loads the news on view creation and on pull-to-refresh, both through GetListNotifies; without
 * network it sets the no-network state and sends no request. The read state is kept in
 * SharedCache.NotifyReads, a dictionary keyed by NewsId. Each load marks every article from that
 * dictionary, and a tap adds the article's id to it and writes the dictionary back.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.GalteTix.Notify;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Preference;
using Shared.Connect.Controller;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Notify
{
    /// <summary>
    /// View model of the JalbeTor notification page: the customer's news, those already opened marked read
    /// (SharedCache.NotifyReads); a tap marks the news read and opens its link.
    /// </summary>
    public class NotifyTabViewJalbeTorViewModel : WaitListViewViewModel<ArticleViewModel>
    {
        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GetListNotifies();
        }

        protected override async Task RefreshRequest()
        {
            await GetListNotifies();
        }

        private async Task GetListNotifies()
        {
            // Returns before WaitState becomes Busy, so no busy state is shown when offline.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            WaitState = WaitViewState.Busy;
            // The request carries CompanyId 0 and the signed-in user's phone number.
            await new CustomerNewsV2Controller()
                .OnSubscribe(new ArticleRequestV2 { CompanyId = 0, PhoneNumber = SessionStore.User.Phone })
                .IsNoResult(response => response.Data.Articles == null || response.Data.Articles.Count == 0)
                .OnNoResult(response => SetNoResult(Strings.CustomerNewsEmpty))
                .OnError((i, response) => SetError(Strings.CustomerNewsEmpty))
                .OnFinish(RefreshComplete)
                .OnComplete(response =>
                {
                    var reads = SharedCache.NotifyReads;
                    WaitState = WaitViewState.Complete;
                    DataSet = response.Articles.Select(model =>
                    {
                        // A null cache leaves every article unread.
                        model.IsMessageRead = reads?.ContainsKey(model.NewsId) ?? false;
                        return new ArticleViewModel(model);
                    }).ToObservableCollection();
                });
        }

        public override void ItemTappedExecute(ArticleViewModel article)
        {
            // Sets the view model's flag so the item shows as read at once, without a reload.
            article.IsRead = true;
            var reads = SharedCache.NotifyReads;
            // A second tap on the same news adds nothing, and the cache is written back only when
            // a new id is added; the stored value is the id as a string.
            if (!reads.ContainsKey(article.NewsId))
            {
                reads.Add(article.NewsId, article.NewsId.ToString());
                SharedCache.NotifyReads = reads;
            }

            // An article with no link is still marked read but opens nothing.
            if (!string.IsNullOrWhiteSpace(article.ExternalLink))
            {
                PageMap.Next(new WebViewPage(new WebViewPageParams
                {
                    Title = article.Title,
                    Header = Strings.NotifyDashboard,
                    IsVisibleTitle = true,
                    WebUrl = article.ExternalLink
                }));
            }
        }
    }
}
