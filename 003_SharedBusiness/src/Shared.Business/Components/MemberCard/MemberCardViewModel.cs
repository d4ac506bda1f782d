/*
 * A member card tab view model that exposes bindable card fields: the QR code URL, status, expiry
 * label, balances, user name and serial. On creation, and again on tab reload and update,
 * GetMemberCardInfo fetches the card detail and UpdateParam copies it into these fields. Balances
 * are masked by default. The eye toggle fetches fresh data, shows both amounts, and masks them
 * again after a delay. The two commands navigate to payment history or to top-up.
 */
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using System;
using System.Threading.Tasks;

namespace Shared.Business.Components.MemberCard
{
    public class MemberCardViewModel : ViewModel, ITabItem, ITabReload, ITabUpdate, ITabAppear
    {
        private string _qrCodeUrl;
        public string QrCodeUrl
        {
            get => _qrCodeUrl;

            set => SetProperty(ref _qrCodeUrl, value, nameof(QrCodeUrl));
        }

        private string _cardStatus;
        public string CardStatus
        {
            get => _cardStatus;

            set => SetProperty(ref _cardStatus, value, nameof(CardStatus));
        }

        private LabelViewModel _cardExpireDate;
        public LabelViewModel CardExpireDate
        {
            get => _cardExpireDate;

            set => SetProperty(ref _cardExpireDate, value, nameof(CardExpireDate));
        }

        private IconTextViewModel _cardTotalMoney;
        public IconTextViewModel CardTotalMoney
        {
            get => _cardTotalMoney;

            set => SetProperty(ref _cardTotalMoney, value, nameof(CardTotalMoney));
        }

        private string _cardBonusMoney;
        public string CardBonusMoney
        {
            get => _cardBonusMoney;

            set => SetProperty(ref _cardBonusMoney, value, nameof(CardBonusMoney));
        }

        private string _userName;
        public string UserName
        {
            get => _userName;

            set => SetProperty(ref _userName, value, nameof(UserName));
        }

        private string _serial;
        public string Serial
        {
            get => _serial;

            set => SetProperty(ref _serial, value, nameof(Serial));
        }

        public DelegateCommand PaymentHistoryCommand { get; set; }
        public DelegateCommand TopupToCardCommand { get; set; }

        /// <summary>
        /// CardTotalMoney is created before TurnOffMoney runs because TurnOffMoney writes into it.
        /// The QR URL is formatted with an empty argument until real data arrives.
        /// </summary>
        public MemberCardViewModel()
        {
            PaymentHistoryCommand = new DelegateCommand(OnPaymentHistory);
            TopupToCardCommand = new DelegateCommand(OnTopupToCard);

            CardExpireDate = new LabelViewModel { IsVisible = false };

            CardTotalMoney = new IconTextViewModel(OnShowMoney);
            TurnOffMoney();

            // If the name is null or empty, the phone number is shown instead.
            UserName = string.IsNullOrEmpty(SessionStore.User.Name) ? SessionStore.User.Phone : SessionStore.User.Name;

            QrCodeUrl = string.Format(ConfigSystem.QrCodeUrl, "");
        }

        /// <summary>
        /// The response must not be null, but CardDetail may be null. In that case the QR is
        /// formatted with a null argument, the serial becomes null, and the lifted ExpireDate
        /// comparison is false. The expiry label then keeps whatever state an earlier call set,
        /// since nothing here hides it again.
        /// </summary>
        public void UpdateParam(CustGetCardDetailV3Response response)
        {
            QrCodeUrl = string.Format(ConfigSystem.QrCodeUrl, response.CardDetail?.SummaryInfo);
            CardStatus = response.Message;

            if (response.CardDetail?.ExpireDate > 0)
            {
                CardExpireDate.IsVisible = true;
                CardExpireDate.Text = Utils.ConvertLongToDay(response.CardDetail.ExpireDate);
            }

            Serial = response.CardDetail?.Serial;
        }

        public override async void OnCreateView()
        {
            await GetMemberCardInfo();
        }

        private void OnPaymentHistory()
        {
            PageMap.Next(new PaymentHistoryPage());
        }

        /// <summary>
        /// The config flag chooses between a web page, whose URL is built from
        /// SessionStore.Net.Admin, and the in-app recharge page.
        /// </summary>
        private void OnTopupToCard()
        {
            var memberCardAndBonusPointConfig = ConfigParam.GetMemberCardAndBonusPointConfig();

            if (memberCardAndBonusPointConfig.IsRechargeByWeb)
            {
                PageMap.Next(new WebViewPage(new WebViewPageParams
                {
                    Header = Strings.TopUpToCard,
                    WebUrl = ConfigSystem.WalletInfoUrl.Formats(SessionStore.Net.Admin)
                }));
            }
            else
            {
                PageMap.Next(new WalletRechargePage());
            }
        }

        /// <summary>
        /// CardTotalMoney.IsVisible is the toggle state. A second tap masks the amounts at once
        /// without a network call. Otherwise the amounts are shown only after a successful fetch,
        /// with null money treated as 0.
        /// </summary>
        private async void OnShowMoney()
        {
            if (CardTotalMoney.IsVisible)
            {
                TurnOffMoney();
                return;
            }

            await GetMemberCardInfo(response =>
            {
                TurnOnMoney(response.CardDetail?.CurrentMoney ?? 0, response.CardDetail?.BonusMoney ?? 0);
                // This schedules TurnOffMoney with a delay of 2 * 1000 = 2000, so the amounts mask
                // themselves again without a tap.
                new System.Timers.Timer().PostDelayed(TurnOffMoney, 2 * 1000);
            });
        }

        /// <summary>
        /// Both balance fields get the masked placeholder text, and IsVisible is set to false so
        /// the next tap counts as a request to reveal.
        /// </summary>
        private void TurnOffMoney()
        {
            CardTotalMoney.IconText = "\uF070";
            CardTotalMoney.Text = Strings.Password;

            CardBonusMoney = Strings.Password;

            CardTotalMoney.IsVisible = false;
        }

        private void TurnOnMoney(int currentMoney, int bonusMoney)
        {
            CardTotalMoney.Text = Utils.FormatVndMoney(currentMoney);
            CardTotalMoney.IconText = "\uF06E";
            CardTotalMoney.IsVisible = true;

            CardBonusMoney = Utils.FormatVndMoney(bonusMoney);
        }

        /// <summary>
        /// This sends the same request as MemberCardUtils.GetMemberCard with page 1 and size 10,
        /// but it shows the waiting state and a toast on error. UpdateParam runs before the
        /// optional callback, so the callback sees the view fields already refreshed.
        /// </summary>
        private async Task GetMemberCardInfo(Action<CustGetCardDetailV3Response> complete = null)
        {
            var request = new CustGetCardDetailV3Request
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                Page = 1,
                PageSize = 10,
            };
            await new CustGetCardDetailV3Controller()
                .IsWaiting(true)
                .OnSubscribe(request)
                .OnError((i, response) =>
                {
                    Toast.Show(Strings.CustGetCardDetailFail);
                })
                .OnComplete(response =>
                {
                    UpdateParam(response);
                    complete?.Invoke(response);
                });
        }

        /// <summary>
        /// A reload and an update both repeat the full fetch through OnCreateView.
        /// </summary>
        public void OnTabReload()
        {
            OnCreateView();
        }

        public void OnTabUpdate()
        {
            OnCreateView();
        }

        /// <summary>
        /// Appearing and disappearing trigger no work. Data is refreshed only through creation,
        /// reload and update.
        /// </summary>
        public void OnTabAppearView()
        {
            
        }

        public void OnTabDisappearView()
        {
            
        }
    }
}
