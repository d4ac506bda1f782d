/*
 * Defines the PopupNewsV2 exchange. The request has the same three fields and indices as
 * PopupNewsRequest. The response keeps the News list, now at index 0, and adds booking details:
 * BookId, vehicle plate, private code, driver name and mobile, FromAddress and ToAddress from the
 * Model namespace, a GetScheduleStatus, the company, four sale-code fields, a schedule start time,
 * a vehicle type, price bounds and a note.
 */
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;
using System;
using System.Collections.Generic;

namespace Shared.Connect.Http
{
    public class PopupNewsV2Request
    {
        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }
        [PropertyIndex(Index = 1)]
        public string Pass { get; set; }
        [PropertyIndex(Index = 2)]
        public long LastSyncTime { get; set; }
    }
    public class PopupNewsV2Response
    {
        /// <summary>
        /// Reuses the News class declared alongside PopupNewsResponse.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public List<News> ChildPrices { get; set; }
        [PropertyIndex(Index = 1)]
        public string BookId { get; set; }
        [PropertyIndex(Index = 2)]
        public string VehiclePlate { get; set; }
        [PropertyIndex(Index = 3)]
        public string PrivateCode { get; set; }
        [PropertyIndex(Index = 4)]
        public string DriverName { get; set; }
        [PropertyIndex(Index = 5)]
        public string DriverMobile { get; set; }
        [PropertyIndex(Index = 6)]
        public Address FromAddress { get; set; }
        [PropertyIndex(Index = 7)]
        public Address ToAddress { get; set; }
        [PropertyIndex(Index = 8)]
        public GetScheduleStatus GetScheduleStatus { get; set; }
        [PropertyIndex(Index = 9)]
        public int CompanyId { get; set; }
        [PropertyIndex(Index = 10)]
        public string SaleCode { get; set; }
        [PropertyIndex(Index = 11)]
        public int ValueSaleCode { get; set; }
        [PropertyIndex(Index = 12)]
        public int PercentSaleCode { get; set; }
        [PropertyIndex(Index = 13)]
        public int TypeSaleCode { get; set; }
        [PropertyIndex(Index = 14)]
        public long ScheduleStartTime { get; set; }
        [PropertyIndex(Index = 15)]
        public int VehicleTypeId { get; set; }
        [PropertyIndex(Index = 16)]
        public int MinPrice { get; set; }
        [PropertyIndex(Index = 17)]
        public int MaxPrice { get; set; }
        /// <summary>
        /// MinPriceInit and MaxPriceInit form a second pair of int bounds beside MinPrice and
        /// MaxPrice, at indices 18 and 19.
        /// </summary>
        [PropertyIndex(Index = 18)]
        public int MinPriceInit { get; set; }
        [PropertyIndex(Index = 19)]
        public int MaxPriceInit { get; set; }
        [PropertyIndex(Index = 20)]
        public string Note { get; set; }
        /// <summary>
        /// A second destination Address, placed at the highest index, 21, after Note.
        /// </summary>
        [PropertyIndex(Index = 21)]
        public Address ToAddress2 { get; set; } 
    }
}
