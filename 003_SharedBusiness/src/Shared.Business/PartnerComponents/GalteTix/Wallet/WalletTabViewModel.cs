/*
 * Backs the wallet tab by showing main and promotion balances, a recharge web link and commands
 * for payment history and top-up. Appearing, reloading and updating the tab each call GetData,
 * which fetches balances for the stored session user and writes them into bindable properties.
 * Reload and update also let the nested helper recompute WebLink, so the link only changes on
 * those two events and not on first appear. Top-up first fetches member card details, then picks a
 * web or native recharge page from configuration.
 */
using System.Linq;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.Wallet;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    public class WalletTabViewModel : WaitListViewViewModel<PaymentCardViewModel>,
        ITabItem, ITabReload, ITabUpdate, ITabAppear
    {
        double _mainAccountBalance;

        public double MainAccountBalance
        {
            get => _mainAccountBalance;
            set => SetProperty(ref _mainAccountBalance, value);
        }

        double _promotionAccountBalance;

        public double PromotionAccountBalance
        {
            get => _promotionAccountBalance;
            set => SetProperty(ref _promotionAccountBalance, value);
        }

        string _promotionExpireTimeStr;

        public string PromotionExpireTimeStr
        {
            get => _promotionExpireTimeStr;
            set => SetProperty(ref _promotionExpireTimeStr, value);
        }

        WalletTabWebView _walletTabWebView;
        
        string _webLink;

        public string WebLink
        {
            get => _webLink;
            set => SetProperty(ref _webLink, value);
        }

        public DelegateCommand PaymentHistoryCommand { get; set; }

        public DelegateCommand TopupToCardCommand { get; set; }

        public WalletTabViewModel()
        {
            PaymentHistoryCommand = new DelegateCommand(OnPaymentHistory, 500L);
            TopupToCardCommand = new DelegateCommand(OnTopupToCard, 500L);
            // The helper keeps a reference back to this view model so it can set WebLink.
            _walletTabWebView = new WalletTabWebView(this);
        }

        void OnPaymentHistory()
        {
            PageMap.Next(new PaymentHistoryGalteTixPage());
        }

        /// <summary>
        /// If the card is not associated with the app, a dialog is shown and navigation stops.
        /// Otherwise the recharge configuration chooses the destination page.
        /// </summary>
        async void OnTopupToCard()
        {
            var memberCard = await GetMemberCard();
            if (memberCard.Status == Connect.Constant.CardPaymentStatus.NotAssociateWithApp)
            {
                Core.Dialog.UnitDialog.Get()
                    .SetMessage(Business.Resources.Strings.CardNotAssociateWithAppNotify)
                    .ShowAsync();
                return;
            }

            var memberCardAndBonusPointConfig = Config.ConfigParam.GetMemberCardAndBonusPointConfig();
            if (memberCardAndBonusPointConfig.IsRechargeByWeb)
            {
                PageMap.Next(new Business.Form.WebViewPage(new Business.Form.WebViewPageParams
                {
                    Header = Strings.TopUpToCard,
                    WebUrl = ConfigSystem.WalletInfoUrl
                        .Formats(Storage.SessionStore.Net.Admin),
                }));
            }
            else
            {
                PageMap.Next(new Components.MemberCard.WalletRechargePage());
            }
        }

        /// <summary>
        /// OnError does nothing, so if OnComplete never runs the caller gets the freshly
        /// constructed response with its default Status.
        /// </summary>
        private static async System.Threading.Tasks.Task<MemberCardV2Response> GetMemberCard()
        {
            var responseResult = new MemberCardV2Response();
            var request = new MemberCardV2Request
            {
                Mobile = Shared.Business.Storage.SessionStore.User.Phone,
                Password = Shared.Business.Storage.SessionStore.User.Password
            };
            await new Connect.Controller.GetCardDetailV2Controller()
                .OnSubscribe(request)
                .OnError((i, response) =>
                {
                })
                .OnComplete(response => { responseResult = response; });
            return responseResult;
        }

        /// <summary>
        /// Open popups are dismissed before the request starts. Errors show a short toast with the
        /// server message, and success overwrites both balances.
        /// </summary>
        private async void GetData(bool isWaiting = false)
        {
            var request = new CardBalanceAndListRequest
            {
                Mobile = Storage.SessionStore.User.Phone,
                Password = Storage.SessionStore.User.Password
            };
            await LfPopupPage.DismissAll();
            await new CardBalanceAndListController()
                .IsWaiting(isWaiting)
                .OnSubscribe(request)
                .OnError((i, response) =>
                {
                    Core.Dialog.Toast.Show(response.Message, ToastDuration.Short);
                })
                .OnComplete(response =>
                {
                    MainAccountBalance = response.MainAccountBalance;
                    PromotionAccountBalance = response.PromotionAccountBalance;
                    // The expiry text is only set for a positive value, so a zero or negative
                    // value leaves the previous text in place. Example: 5 becomes "5 " followed by
                    // the localized day word.
                    if (response.PromotionExpireTime > 0)
                    {
                        PromotionExpireTimeStr = response.PromotionExpireTime + " " + Strings.Day;
                    }
                });
        }

        /// <summary>
        /// Appearing only refreshes balances, with the waiting indicator on; it does not touch
        /// WebLink.
        /// </summary>
        public void OnTabAppearView()
        {
            GetData(true);
        }

        public void OnTabDisappearView()
        {
        }

        public void OnTabReload()
        {
            GetData(true);
            _walletTabWebView.OnTabReload();
        }

        public void OnTabUpdate()
        {
            GetData(true);
            _walletTabWebView.OnTabReload();
        }
        
        /// <summary>
        /// Computes the recharge web link from wallet configuration and writes it into the owning
        /// view model.
        /// </summary>
        class WalletTabWebView: ITabReload
        {
            protected WalletTabViewModel ViewModel;

            public WalletTabWebView(WalletTabViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            /// <summary>
            /// The base implementation ignores the response; the subclass below overrides it to
            /// fill the card list.
            /// </summary>
            public virtual void UpdateResponse(CardBalanceAndListResponse response)
            {
            }

            public void OnTabReload()
            {
                var walletConfig = Config.ConfigParam.GetWalletConfig();
                // A blank or whitespace LinkRecharge falls back to the instructions URL, built
                // from the Admin value and 80 times the display density. Example: at density 2.0
                // the second argument is 160. A non-blank link is used as is.
                ViewModel.WebLink = string.IsNullOrWhiteSpace(walletConfig.LinkRecharge)
                    ? string.Format(ConfigSystem.RechargeInstructionsUrl,
                        Storage.SessionStore.Net.Admin, 80 * DeviceDisplay.MainDisplayInfo.Density)
                    : walletConfig.LinkRecharge;
            }
        }

        class WalletTabCardList : WalletTabWebView
        {
            public WalletTabCardList(WalletTabViewModel viewModel) : base(viewModel)
            {
            }

            public override void UpdateResponse(CardBalanceAndListResponse response)
            {
                // Each card model becomes a PaymentCardViewModel, which masks the card number, and
                // the collection is handed to SetSuccess on the owning view model.
                var cardList = response.Models.Select(model => new PaymentCardViewModel(model)).ToObservableCollection();
                ViewModel.SetSuccess(cardList);
            }
        }
    }
}
