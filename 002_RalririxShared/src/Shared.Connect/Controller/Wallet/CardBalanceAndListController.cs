/*
 * Pairs a mobile-and-password request with a response holding the main and promotion balances, a
 * promotion expiry value and a list of banking cards, joined as the type arguments of
 * Core.HttpJsonAction. Several properties have C# names that differ from their JSON keys, so
 * search by key when tracing data on the wire.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Http;

namespace Shared.Connect.Controller.Wallet
{
    public class CardBalanceAndListController : Core.HttpJsonAction<CardBalanceAndListRequest,
        CardBalanceAndListResponse>
    {
    }

    public class CardBalanceAndListRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }
    }

    public class CardBalanceAndListResponse
    {
        /// <summary>
        /// Filled from the key CardBalance. The pre-booking quote has its own int CardBalance, so
        /// the same key name carries a double here.
        /// </summary>
        [JsonProperty("CardBalance")]
        public double MainAccountBalance { get; set; }

        [JsonProperty("PromotionAccountBalance")]
        public double PromotionAccountBalance { get; set; }

        /// <summary>
        /// An int, while the card dates below are doubles, so don't assume the two kinds of time
        /// value share a type.
        /// </summary>
        [JsonProperty("PromotionExpireTime")]
        public int PromotionExpireTime { get; set; }

        /// <summary>
        /// Filled from the key CardBankings and left null when that key is absent.
        /// </summary>
        [JsonProperty("CardBankings")]
        public List<PaymentCardModel> Models { get; set; }
    }

    public class PaymentCardModel
    {
        [JsonProperty("BankImageUrl")]
        public string BankImageUrl { get; set; }

        [JsonProperty("CardId")]
        public int CardId { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("CardType")]
        public int CardType { get; set; }

        [JsonProperty("CreatedByUser")]
        public int CreatedByUser { get; set; }

        [JsonProperty("UpdatedByUser")]
        public int UpdatedByUser { get; set; }

        [JsonProperty("CreatedDate")]
        public double CreatedDate { get; set; }

        [JsonProperty("ExpireDate")]
        public double ExpireDate { get; set; }

        [JsonProperty("UpdateDate")]
        public double UpdateDate { get; set; }

        [JsonProperty("CardCode")]
        public string CardCode { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("IsActive")]
        public bool IsActive { get; set; }

        [JsonProperty("IsDeleted")]
        public bool IsDeleted { get; set; }
    }
}
