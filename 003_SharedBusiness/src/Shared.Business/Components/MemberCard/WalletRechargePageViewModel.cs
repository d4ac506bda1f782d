/*
 * Drives a wallet top-up screen where the user either types an amount or taps one of six presets,
 * and both paths end in PerformDone. PerformDone checks the amount against the configured minimum
 * and the multiple-of-1000 rule, then sends a charge request and opens the QR payment page with
 * the result. OnCreateView must run before any recharge, because it loads the wallet config that
 * PerformDone reads and builds the placeholder text that doubles as the below-minimum warning.
 * BankCommand instead opens a web page whose address depends on the same config.
 */
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.ListView.XForms;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard
{
    public partial class WalletRechargePageViewModel : ViewModel
    {
        private bool _visibilityDelete;
        private string _inputMoneyText;
        private string _inputMoneyHolder;
        private ObservableCollection<WalletRechargeItem> _dataSet;
        /// <summary>
        /// Set only in OnCreateView; PerformDone reads MinRecharge from it.
        /// </summary>
        private WalletConfig _walletConfig;

        public bool VisibilityDelete
        {
            get => _visibilityDelete;
            set => SetProperty(ref _visibilityDelete, value);
        }

        public string InputMoneyText
        {
            get => _inputMoneyText;
            set => SetProperty(ref _inputMoneyText, value);
        }

        public string InputMoneyHolder
        {
            get => _inputMoneyHolder;
            set => SetProperty(ref _inputMoneyHolder, value);
        }

        public ObservableCollection<WalletRechargeItem> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public DelegateCommand DeleteAddressCommand { set; get; }

        public DelegateCommand BankCommand { get; set; }

        public DelegateCommand RechargeQrPayCommand { set; get; }

        public bool IsFormatMoney { get; set; }

        /// <summary>
        /// Starts as the primary colour and turns red when an amount below the minimum is
        /// submitted.
        /// </summary>
        public Color InputMoneyBorder
        {
            get => _inputMoneyBorder;
            set => SetProperty(ref _inputMoneyBorder, value);
        }

        public DelegateCommand<object> ListViewTapCommand { get; set; }

        #region Constructors

        public WalletRechargePageViewModel()
        {
            _inputMoneyBorder = Colors.Primary;
            DeleteAddressCommand = new DelegateCommand(OnDeleteSearchAddress);
            RechargeQrPayCommand = new DelegateCommand(RechargeQrPayExecute);
            // Six presets at indices 0 to 5, matching the positions WalletRechargeItem uses to
            // pick dividers.
            DataSet = new ObservableCollection<WalletRechargeItem>
            {
                new WalletRechargeItem(500000, 0),
                new WalletRechargeItem(1000000, 1),
                new WalletRechargeItem(1500000, 2),
                new WalletRechargeItem(2000000, 3),
                new WalletRechargeItem(2500000, 4),
                new WalletRechargeItem(3000000, 5),
            };
            ListViewTapCommand = new DelegateCommand<object>(OnItemListClick);
            BankCommand = new DelegateCommand(async () =>
            {
                var admin = SessionStore.Net.Admin;
                // A null config falls back to a default WalletConfig, so the URL choice below
                // always has a flag to read.
                var walletConfig = ConfigParam.GetWalletConfig();
                if (walletConfig == null)
                    walletConfig = new WalletConfig();

                var url = walletConfig.IsUsingCommonWebpage
                ? string.Format(Resources.ConfigSystem.UrlCommonWebpage, admin, "", 1)
                : Resources.ConfigSystem.WalletInfoUrl.Formats(SessionStore.Net.Admin);
                PageMap.Next(new WebViewPage(new WebViewPageParams
                {
                    Header = Resources.Strings.TopUpToCard,
                    WebUrl = url
                }));
            });
        }

        #endregion Constructors

        public override void OnCreateView()
        {
            base.OnCreateView();
            _walletConfig = ConfigParam.GetWalletConfig();
            // This text is also shown as the toast when an amount below the minimum is submitted.
            InputMoneyHolder = Resources.Strings.WalletRechargeDialogConfirmRequired.Formats(Utils.FormatNumber(_walletConfig.MinRecharge));
        }

        #region Functions

        private void OnDeleteSearchAddress()
        {
            InputMoneyText = "";
            VisibilityDelete = false;
        }

        private void RechargeQrPayExecute()
        {
            var cash = 0;
            try
            {
                // Null, blank, non-numeric or out-of-range input lands in the catch, which shows a
                // toast and returns without calling PerformDone.
                cash = int.Parse(InputMoneyText.Trim());
            }
            catch (Exception ex)
            {
                Logger.Debug("RechargeQrPayExecute =>", ex);
                Toast.Show(Resources.Strings.WalletNotMoney);
                return;
            }
            PerformDone(cash);
        }

        private async void PerformDone(int money)
        {
            // The checks run in order: minimum first, then whole thousands, and only an amount
            // passing both sends a request.
            if (money < _walletConfig.MinRecharge)
            {
                Toast.Show(InputMoneyHolder);
                InputMoneyBorder = Color.Red;
            }
            else if (money % 1000 != 0)
            {
                Toast.Show(Resources.Strings.WalletMultiples1000VndConvert);
                // Integer division rounds down to a whole thousand. For example, 1234500 becomes
                // 1234000 and is written back to the input, and no request is sent until the user
                // submits again.
                InputMoneyText = (money / 1000 * 1000).ToString();
            }
            else
            {
                await new CustCardChargeController().IsWaiting(true).OnSubscribe(new CustCardChargeRequest
                {
                    Amount = money,
                    CompanyId = SessionStore.Current.Companies[0].CompanyKey,
                    Mobile = SessionStore.User.Phone,
                    Password = SessionStore.User.Password
                }).OnError((i, response) =>
                {
                    Toast.Show(Resources.Strings.SNoConnectedServer);
                }).OnComplete(async (response) =>
                {
                    if (response.Success)
                    {
                        // The page receives the amount together with the returned QR image link
                        // and bill number.
                        PageMap.Next(new WalletRechargeQrPayPage(new Tuple<double, string, string>(money, response.ImageLink, response.BillNumber)));
                    }
                    else
                    {
                        // If the server gives no message, a generic "not supported" string is
                        // shown instead.
                        Toast.Show(string.IsNullOrWhiteSpace(response.Msg) ? Resources.Strings.SWalletTypeNotSupport : response.Msg);
                    }
                });
            }
        }

        private void OnItemListClick(object obj)
        {
            // Taps on anything other than a record row, or on a row with no data, are ignored.
            if (!(obj is ItemTappedEventArgs item) || item.ItemType != ItemType.Record || item.ItemData == null)
                return;

            // Preset taps go through the same validation as typed amounts, so a preset below the
            // configured minimum is rejected too.
            PerformDone(item.ItemData.CastObject<WalletRechargeItem>().Money);
        }

        #endregion Functions
    }
}
