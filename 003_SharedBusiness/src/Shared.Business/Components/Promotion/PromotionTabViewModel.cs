/*
 * Loads promotion news for the signed-in user into a waiting list view and marks each item read or
 * unread from a cached map of read IDs. Tapping an item opens its localized link in a web view.
 * The tab view model builds one request from the session user at construction. View creation,
 * refresh, retry, Reload and Update all funnel into the same fetch, which first checks the
 * network. Tapping records the item's ID in the shared cache so later loads show it as read, and
 * the item view model derives thumbnail and date text from one promotion record.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Linq;
using Shared.Business.Form;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Preference;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.Components.Promotion
{
    public class PromotionTabViewModel : WaitListViewViewModel<PromotionNewViewModel>, IPromotionTab
    {
        public PromotionTabViewModel()
        {
            // Without a session user, _request is left null; otherwise the location fields are
            // always sent as zero.
            if (SessionStore.User != null)
                _request = new PromotionNewsRequest
                {
                    Phone = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    CurrentLocationLat = 0,
                    CurrentLocationLong = 0,
                };
            // The constructor only flags the no-network state; the first load waits for
            // OnCreateView.
            if (IsNetConnected())
                return;
            SetNotNetwork();
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GetListPromotions();
        }

        protected override async Task RefreshRequest()
        {
            await GetListPromotions();
        }

        protected override async void RetryErrorExecute()
        {
            await GetListPromotions();
        }

        private async Task GetListPromotions()
        {
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            // An empty PromotionNewLst is treated as an error, and both the no-result and error
            // paths show the same empty-list text; RefreshComplete runs when the call finishes.
            await new GetPromotionNewsController()
                .OnSubscribe(_request)
                .IsError(response => response.PromotionNewLst.Count == 0)
                .OnNoResult(r => SetNoResult(Strings.NewsPromotionEmpty))
                .OnError((i, response) => SetError(Strings.NewsPromotionEmpty))
                .OnFinish(RefreshComplete)
                .OnComplete(response =>
                {
                    // The read map is fetched once per load, and each item checks its ID against
                    // it, so an item is unread only if its ID was never recorded.
                    var dict = SharedCache.PromotionNewsReads;
                    WaitState = WaitViewState.Idle;
                    DataSet = response.PromotionNewLst.Select(x =>
                    {
                        var promotionNew = new PromotionNewViewModel(x).Update();
                        promotionNew.IsRead = dict.ContainsKey(promotionNew.Model.PromotionNewId);
                        return promotionNew;
                    }).ToObservableCollection();
                });
        }

        public async void Reload()
        {
            await GetListPromotions();
        }

        public async void Update()
        {
            // Once the list has loaded and is idle this returns at once, so Update only refetches
            // while the view is waiting, empty or in error.
            if (WaitState == WaitViewState.Idle)
            {
                return;
            }

            await GetListPromotions();
        }

        public override void ItemTappedExecute(PromotionNewViewModel promotion)
        {
            base.ItemTappedExecute(promotion);
            if (!promotion.IsRead)
            {
                // The ContainsKey check keeps Add from hitting an existing key. The map is written
                // back through the setter so the cache gets the changed map, keyed by ID with the
                // ID's string form as value.
                if (!SharedCache.PromotionNewsReads.ContainsKey(promotion.Model.PromotionNewId))
                {
                    var dict = SharedCache.PromotionNewsReads;
                    dict.Add(promotion.Model.PromotionNewId, promotion.Model.PromotionNewId.ToString());
                    SharedCache.PromotionNewsReads = dict;
                }
            }

            // Set even for items already read, so the bound item always shows as read after a tap.
            promotion.IsRead = true;
            // GetDefaultStrings picks between the Vi and En variants for both the title and the
            // link.
            PageMap.Next(new WebViewPage(new WebViewPageParams
            {
                Title = SessionStore.GetDefaultStrings(promotion.Model.TitleVi, promotion.Model.TitleEn),
                Header = Strings.NewsPromotionTitle,
                IsVisibleTitle = true,
                VisibleImage = true,
                ImageSource = promotion.ThumbStr,
                TintColor = Color.Transparent,
                WebUrl = SessionStore.GetDefaultStrings(promotion.Model.LinkVi, promotion.Model.LinkEn)
            }));
        }

        #region Field

        private readonly PromotionNewsRequest _request;

        #endregion
    }

    public class PromotionNewViewModel : ViewViewModel<PromotionNews>
    {
        private bool _isRead;
        public string ThumbStr { get; set; }

        public string DateTimeStr { get; set; }

        public bool IsRead
        {
            get => _isRead;
            set => SetProperty(ref _isRead, value);
        }

        public PromotionNewViewModel(PromotionNews promotionNews) : base(null, 500)
        {
            Model = promotionNews;
        }

        public PromotionNewViewModel Update()
        {
            try
            {
                // A null or empty thumb falls back to the bundled logo; any exception here leaves
                // ThumbStr as it was.
                ThumbStr = string.IsNullOrEmpty(Model.Thumb) ? Images.IcAboutLogo : Model.Thumb;
            }
            catch (System.Exception)
            {
            }

            // Update returns this so it can be chained right after construction inside the Select.
            DateTimeStr = Utils.ConvertLongToFullDate(Model.CreatedTime);
            return this;
        }
    }
}
