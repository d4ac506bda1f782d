/*
 * Defines the request and response for the online booking history call, which uses the HttpAction
 * base rather than the JSON one. The controller only overrides GetMethodName to return
 * OnlineHistoryV2. Every property is tagged with a PropertyIndex position instead of a JSON name.
 * The request carries credentials, a RecentBookTime and lists of update and delete ids, and the
 * response wraps a list of HistoryParser records.
 */
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using Shared.Connect.Cipher;

namespace Shared.Connect.Http.ApiHistory
{
    public class OnlineHistoryV2Controller : HttpAction<HistoryRequest, HistoryResponse>
    {
        /// <summary>
        /// This literal is the only member the class adds; the base class supplies all other
        /// behaviour.
        /// </summary>
        public override string GetMethodName() => "OnlineHistoryV2";
    }
    public class HistoryRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }
        [PropertyIndex(Index = 1)]
        public string Password { get; set; }
        [PropertyIndex(Index = 2)]
        public long RecentBookTime { get; set; }
        [PropertyIndex(Index = 3)]
        public List<string> UpdateIDs { get; set; }
        [PropertyIndex(Index = 4)]
        public List<string> DeleteIDs { get; set; }
    }
    public class HistoryResponse
    {
        [PropertyIndex(Index = 0)]
        public List<HistoryParser> Histories { get; set; }
    }
    /// <summary>
    /// HistoryParser's indices run from 1 to 34, with no property at index 0, while HistoryRequest
    /// and HistoryResponse start at 0. A new field needs a number not already used in this class.
    /// </summary>
    public class HistoryParser
    {
        [PropertyIndex(Index = 1)]
        public string BookCode { get; set; }
        [PropertyIndex(Index = 2)]
        public int CompanyId { get; set; }
        [PropertyIndex(Index = 3)]
        public string CompanyName { get; set; }
        [PropertyIndex(Index = 4)]
        public int CarTypeId { get; set; }
        [PropertyIndex(Index = 5)]
        public string CarTypeVi { get; set; }
        [PropertyIndex(Index = 6)]
        public string CarTypeEn { get; set; }
        [PropertyIndex(Index = 7)]
        public long CreatedTime { get; set; }
        [PropertyIndex(Index = 8)]
        public long BookTime { get; set; }
        [PropertyIndex(Index = 9)]
        public float FromLatCoordinate { get; set; }
        [PropertyIndex(Index = 10)]
        public float FromLongCoordinate { get; set; }
        [PropertyIndex(Index = 11)]
        public string FromAddress { get; set; }
        [PropertyIndex(Index = 12)]
        public string FromName { get; set; }
        [PropertyIndex(Index = 13)]
        public float ToLatCoordinate { get; set; }
        [PropertyIndex(Index = 14)]
        public float ToLongCoordinate { get; set; }
        [PropertyIndex(Index = 15)]
        public string ToAddress { get; set; }
        [PropertyIndex(Index = 16)]
        public string ToName { get; set; }
        [PropertyIndex(Index = 17)]
        public string UserNote { get; set; }
        [PropertyIndex(Index = 18)]
        public string PromoCode { get; set; }
        /// <summary>
        /// BookType and Status are raw bytes, not enums, so their meanings are not defined in this
        /// class and their values range only from 0 to 255.
        /// </summary>
        [PropertyIndex(Index = 19)]
        public byte BookType { get; set; }
        [PropertyIndex(Index = 20)]
        public byte Status { get; set; }
        [PropertyIndex(Index = 21)]
        public string NameDrive { get; set; }
        [PropertyIndex(Index = 22)]
        public string Plate { get; set; }
        [PropertyIndex(Index = 23)]
        public string CarNo { get; set; }
        [PropertyIndex(Index = 24)]
        public string PhoneNumber { get; set; }
        [PropertyIndex(Index = 25)]
        public string ImageLink { get; set; }
        /// <summary>
        /// The record keeps four separate int amounts, for transport, waiting, addition and
        /// discount, and has no total field.
        /// </summary>
        [PropertyIndex(Index = 26)]
        public int TransportFee { get; set; }
        [PropertyIndex(Index = 27)]
        public int WaitingFee { get; set; }
        [PropertyIndex(Index = 28)]
        public int AdditionFee { get; set; }
        [PropertyIndex(Index = 29)]
        public int Discount { get; set; }
        [PropertyIndex(Index = 30)]
        public string TrackingLog { get; set; }
        [PropertyIndex(Index = 31)]
        public float HavingGuestKm { get; set; }
        [PropertyIndex(Index = 32)]
        public int TotalSecond { get; set; }
        [PropertyIndex(Index = 33)]
        public bool IsShareBooking { get; set; }
        /// <summary>
        /// EInvoiceInfo is a plain string; any structure inside it is not described here.
        /// </summary>
        [PropertyIndex(Index = 34)]
        public string EInvoiceInfo { get; set; }
    }
}
