/*
 * Asks for one page of payment history for a mobile number, with paging members inherited from
 * PagingRequest, and gets back entries holding amount, note, time, transaction type, total,
 * discount and currency code.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Http;

namespace Shared.Connect.Controller.Wallet
{
    public class GetHistoryPaymentV2Controller : Core.HttpJsonAction<GetHistoryPaymentV2Request,
        GetHistoryPaymentV2Response>
    {
    }

    public class GetHistoryPaymentV2Request : PagingRequest
    {
        /// <summary>
        /// Has no JsonProperty, so its key follows the serializer's naming settings rather than a
        /// fixed literal; under default settings the key is Mobile.
        /// </summary>
        public string Mobile { get; set; }
    }

    public class GetHistoryPaymentV2Response
    {
        /// <summary>
        /// Filled from the key Histories and left null when that key is absent.
        /// </summary>
        [JsonProperty("Histories")]
        public List<HistoryPayment> Models { get; set; }
    }

    public class HistoryPayment
    {
        [JsonProperty("Money")]
        public int Money { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }

        [JsonProperty("Time")]
        public long Time { get; set; }

        [JsonProperty("TransactionType")]
        public TransactionType TransactionType { get; set; }

        [JsonProperty("TotalMoney")]
        public int TotalMoney { get; set; }

        [JsonProperty("MoneyDiscount")]
        public double MoneyDiscount { get; set; }

        [JsonProperty("CurrencyCode")]
        public string CurrencyCode { get; set; }
    }
}
