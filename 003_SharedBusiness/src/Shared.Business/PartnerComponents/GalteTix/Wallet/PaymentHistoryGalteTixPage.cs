/*
 * Loads a user's payment history page by page and turns each returned record into a card view
 * model for display. The list view model keeps one request object whose page number is shared by
 * the initial load, pull-to-refresh and load-more. Page one replaces the list and later pages are
 * appended. Each card copies amounts and notes from its record and formats the record's time as
 * separate time and date strings. It picks a sign, colour, label and currency from the transaction
 * type.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Strings = Shared.Business.Resources.Strings;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.Wallet;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    public class PaymentHistoryGalteTixPageViewModel : WaitListViewViewModel<GalteTixHistoryPaymentCardViewModel>
    {
        /// <summary>
        /// Paging state lives here: refresh and load-more change PageNumber before fetching, and
        /// the fetch reads it back to choose between replacing and appending results.
        /// </summary>
        private GetHistoryPaymentV2Request _v2Request;

        /// <summary>
        /// The base view setup runs before the first fetch, which then requests page 1 as set in
        /// the constructor.
        /// </summary>
        public override async void OnCreateView()
        {
            base.OnCreateView();

            await GetCardHistoryList();
        }

        public PaymentHistoryGalteTixPageViewModel()
        {
            // Phone and password are read from the session once, when the view model is built; the
            // page size stays fixed at 10.
            _v2Request = new GetHistoryPaymentV2Request
            {
                Mobile = Storage.SessionStore.User.Phone,
                Password = Storage.SessionStore.User.Password,
                PageNumber = 1,
                PageSize = 10
            };
        }

        protected override async Task RefreshRequest()
        {
            // Going back to page 1 and clearing DataSet makes the next result go through
            // SetSuccess and replace the list rather than being appended.
            _v2Request.PageNumber = 1;
            DataSet = null;
            await GetCardHistoryList();
        }

        protected override async Task LoadMoreItemsRequest(object obj)
        {
            // The page is incremented before fetching, so after page 1 the next call asks for page
            // 2 and its items go through LoadMoreSuccess.
            _v2Request.PageNumber = _v2Request.PageNumber + 1;
            await GetCardHistoryList();
        }

        private async Task GetCardHistoryList()
        {
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            // A null Models list counts as an error, but an empty list counts as "no result" only
            // on page 1; an empty later page still reaches OnComplete.
            await new GetHistoryPaymentV2Controller()
                .OnSubscribe(_v2Request)
                .IsError(res => res.Data.Models == null)
                .IsNoResult(res => res.Data.Models.Count == 0 && _v2Request.PageNumber == 1)
                .OnNoResult(res => { SetNoResult(""); })
                .OnError((i, response) => { SetError(response?.Message); })
                .OnComplete(response =>
                {
                    var v = response.Models?.Select(c => new GalteTixHistoryPaymentCardViewModel(c))
                        .ToObservableCollection();
                    
                    LoadMoreAndRefreshComplete();
                    if (_v2Request.PageNumber == 1)
                    {
                        SetSuccess(v);
                    }
                    else
                    {
                        LoadMoreSuccess(v);
                    }

                    // Passes the count of this page only, or null when Models was null.
                    SetAvailableItem(v?.Count);
                });
        }
    }

    public class GalteTixHistoryPaymentCardViewModel : ViewViewModel<HistoryPayment>
    {
        public double TotalMoney { get; set; }
        public double MoneyTransaction { get; set; }
        public double MoneyDiscount { get; set; }
        public string PaymentTime { get; set; }
        public string PaymentDate { get; set; }
        public string Note { get; set; }
        public Connect.Http.TransactionType TransactionType { get; set; }
        public string StrStatus { get; set; }
        public Color ColorStatus { get; set; }
        public string IconStatus { get; set; }
        public string CurrencyCode { get; set; }

        public GalteTixHistoryPaymentCardViewModel(HistoryPayment model) : base()
        {
            TotalMoney = model.TotalMoney;
            MoneyTransaction = model.Money;
            MoneyDiscount = model.MoneyDiscount;
            Note = model.Note;
            CurrencyCode = model.CurrencyCode;

            TransactionType = model.TransactionType;
            // The same Time value is converted twice, once formatted as HH:mm and once as
            // dd/MM/yyyy.
            PaymentTime = model.Time.Second2DateTime().ToString("HH:mm");
            PaymentDate = model.Time.Second2DateTime().ToString("dd/MM/yyyy");

            // Any type not listed keeps the model's CurrencyCode and leaves the sign, colour and
            // label at their defaults.
            switch (TransactionType)
            {
                case Connect.Http.TransactionType.Payment:
                    // A payment shows "-" in the Second colour; deposits and point exchanges show
                    // "+" in light green. All three force the currency to VND.
                    IconStatus = "-";
                    ColorStatus = Colors.Second;
                    StrStatus = Strings.Payment;
                    CurrencyCode = "VND";
                    break;
                case Connect.Http.TransactionType.ExchangePoint:
                    IconStatus = "+";
                    ColorStatus = Colors.LightGreen;
                    StrStatus = Strings.ExchangePointTitle;
                    CurrencyCode = "VND";
                    break;
                case Connect.Http.TransactionType.Deposit:
                    IconStatus = "+";
                    ColorStatus = Colors.LightGreen;
                    StrStatus = Strings.RechargeWallet;
                    CurrencyCode = "VND";
                    break;
            }
        }
    }
}
