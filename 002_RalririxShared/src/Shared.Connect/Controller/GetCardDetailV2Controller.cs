/*
 * Defines the JSON contract for reading a member card. The request identifies the card by serial
 * plus the caller's mobile and password. The response returns a status, a message, one
 * MemberCardV2Model and a list of HistoryPaymentCardV2 entries. Status, transaction type and
 * member rank use enum types declared elsewhere, so their JSON values follow how Newtonsoft
 * handles those enums.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class GetCardDetailV2Controller : HttpJsonAction<MemberCardV2Request, MemberCardV2Response>
    {
    }
    public class MemberCardV2Request
    {
        [JsonProperty("Serial")]
        public string Serial { get; set; }
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        [JsonProperty("Password")]
        public string Password { get; set; }
    }

    public class MemberCardV2Response
    {
        [JsonProperty("Status")]
        public Constant.CardPaymentStatus Status { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
        [JsonProperty("CardDetail")]
        public MemberCardV2Model CardDetail { get; set; }
        [JsonProperty("CardHistories")]
        public List<HistoryPaymentCardV2> CardHistories { get; set; }
    }

    public class HistoryPaymentCardV2
    {
        [JsonProperty("Money")]
        public int Money { get; set; }
        [JsonProperty("Note")]
        public string Note { get; set; }
        [JsonProperty("Time")]
        public long Time { get; set; }
        [JsonProperty("DriverName")]
        public string DriverName { get; set; }
        [JsonProperty("VehiclePlate")]
        public string VehiclePlate { get; set; }
        /// <summary>
        /// Despite the name Status, this field is typed TransactionType, unlike the response-level
        /// Status, which is CardPaymentStatus.
        /// </summary>
        [JsonProperty("Status")]
        public TransactionType Status { get; set; }
        [JsonProperty("TotalMoney")]
        public int TotalMoney { get; set; }
        [JsonProperty("Paid")]
        public bool Paid { get; set; }
    }

    public class MemberCardV2Model
    {
        [JsonProperty("CardId")]
        public int CardId { get; set; }
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }
        [JsonProperty("QRCode")]
        public string QRCode { get; set; }
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        [JsonProperty("SummaryInfo")]
        public string SummaryInfo { get; set; }
        [JsonProperty("BonusPoint")]
        public int BonusPoint { get; set; }
        /// <summary>
        /// The C# name MemberRankEnum differs from the JSON key MemberRank; the attribute, not the
        /// property name, sets the key.
        /// </summary>
        [JsonProperty("MemberRank")]
        public MemberRankEnum MemberRankEnum { get; set; }
    }
}
