/*
 * Describes the popup-news sync: the request sends a phone, a password and the last sync time, and
 * the response returns a list of news items, one BookScheduleSync and working-time data. The
 * WorkTimeData declared here is also used by the pre-booking quote response. Every key is a string
 * literal that matches its property name, so renaming a property in C# does not change the JSON it
 * binds to.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Connect.Model;

namespace Shared.Connect.Controller
{
    public class PopupNewsV3Controller : Core.HttpJsonAction<PopupNewsV3Request,PopupNewsV3Response>
    {
    }

    public class PopupNewsV3Request
    {
        [JsonProperty("Phone")]
        public string Phone { get; set; }
        [JsonProperty("Password")]
        public string Password { get; set; }
        /// <summary>
        /// A long that stays 0 when never assigned.
        /// </summary>
        [JsonProperty("LastSyncTime")]
        public long LastSyncTime { get; set; }
        
    }

    public class PopupNewsV3Response
    {
        [JsonProperty("NewsV3s")]
        public List<NewsV3> NewsV3s { get; set; }
        [JsonProperty("BookSchedule")]
        public BookScheduleSync BookSchedule { get; set; }
        [JsonProperty("WorkTimeData")]
        public WorkTimeData WorkTimeData { get; set; }
    }
    public class WorkTimeData
    {
        [JsonProperty("IsOffTime")]
        public bool IsOffTime { get; set; }
        /// <summary>
        /// FromTime and ToTime stay as strings, and no parsing happens here, so their format is
        /// whatever the sender writes.
        /// </summary>
        [JsonProperty("FromTime")]
        public string FromTime { get; set; }
        [JsonProperty("ToTime")]
        public string ToTime { get; set; }
    }
    public class NewsV3
    {
        /// <summary>
        /// A string, unlike the int ids used in the other models.
        /// </summary>
        [JsonProperty("Id")]
        public string Id { get; set; }
        [JsonProperty("Type")]
        public NewsType Type { get; set; }
        [JsonProperty("Title")]
        public string Title { get; set; }
        [JsonProperty("Content")]
        public string Content { get; set; }
        [JsonProperty("ExternalLink")]
        public string ExternalLink { get; set; }
        [JsonProperty("LinkWeb")]
        public string LinkWeb { get; set; }
        [JsonProperty("AllowedDisplayCount")]
        public int AllowedDisplayCount { get; set; }
        /// <summary>
        /// Begin, end and created times are longs, and nothing here checks that BeginTime comes
        /// before EndTime.
        /// </summary>
        [JsonProperty("BeginTime")]
        public long BeginTime { get; set; }
        [JsonProperty("EndTime")]
        public long EndTime { get; set; }
        [JsonProperty("CreatedTime")]
        public long CreatedTime { get; set; }

        /// <summary>
        /// An int, not a string like the image fields of the advertisement and promotion models.
        /// </summary>
        [JsonProperty("ImageData")]
        public int ImageData { get; set; }
    }
    /// <summary>
    /// Holds one scheduled booking as sent in the sync reply: vehicle and driver details,
    /// addresses, schedule status, sale code figures, start time and price bounds.
    /// </summary>
    public class BookScheduleSync
    {
        [JsonProperty("BookId")]
        public string BookId { get; set; }
        [JsonProperty("VehiclePlate")]
        public string VehiclePlate { get; set; }
        [JsonProperty("PrivateCode")]
        public string PrivateCode { get; set; }
        [JsonProperty("DriverName")]
        public string DriverName { get; set; }
        [JsonProperty("DriverMobile")]
        public string DriverMobile { get; set; }
        [JsonProperty("FromAddress")]
        public Address FromAddress { get; set; }
        [JsonProperty("ToAddress")]
        public Address ToAddress { get; set; }
        [JsonProperty("GetScheduleStatus")]
        public GetScheduleStatus GetScheduleStatus { get; set; }
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }
        [JsonProperty("SaleCode")]
        public string SaleCode { get; set; }
        /// <summary>
        /// The sale code comes as separate int value, percent and type fields, and this class does
        /// not combine them.
        /// </summary>
        [JsonProperty("ValueSaleCode")]
        public int ValueSaleCode { get; set; }
        [JsonProperty("PercentSaleCode")]
        public int PercentSaleCode { get; set; }
        [JsonProperty("TypeSaleCode")]
        public int TypeSaleCode { get; set; }
        [JsonProperty("ScheduleStartTime")]
        public long ScheduleStartTime { get; set; }
        [JsonProperty("VehicleTypeId")]
        public int VehicleTypeId { get; set; }
        /// <summary>
        /// Current and initial price bounds are four separate ints, and nothing here enforces
        /// MinPrice at or below MaxPrice.
        /// </summary>
        [JsonProperty("MinPrice")]
        public int MinPrice { get; set; }
        [JsonProperty("MaxPrice")]
        public int MaxPrice { get; set; }
        [JsonProperty("MinPriceInit")]
        public int MinPriceInit { get; set; }
        [JsonProperty("MaxPriceInit")]
        public int MaxPriceInit { get; set; }
        [JsonProperty("Note")]
        public string Note { get; set; }
        /// <summary>
        /// A second Address beside ToAddress, left null when the key is absent.
        /// </summary>
        [JsonProperty("ToAddress2")]
        public Address ToAddress2 { get; set; }
    }
   
}
