/*
 * Declares the request and response records for creating a scheduled booking, with every property
 * tagged by a PropertyIndex position from 0 to 23. The request gathers company, time, origin,
 * destination, a second destination, caller location, vehicle and trip options, favourite and deny
 * lists, and per-vehicle prices. The response carries a single BookingScheduleStatus value.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.Cipher;
using Shared.Connect.Constant;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using RestSharp;
using Shared.Connect.SerializeByte;
using Shared.Core.Model;

namespace Shared.Connect.Http.ApiSchedule
{
    public class BookingScheduleRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }
        [PropertyIndex(Index = 1)]
        public long CatchedTime { get; set; }
        [PropertyIndex(Index = 2)]
        public Address FromAddress { get; set; }
        [PropertyIndex(Index = 3)]
        public Address ToAddress { get; set; }
        [PropertyIndex(Index = 4)]
        public LatLng CurrentLatLng { get; set; }
        [PropertyIndex(Index = 5)]
        public string Mobile { get; set; }
        /// <summary>
        /// CountCar is a byte, so it holds only 0 to 255.
        /// </summary>
        [PropertyIndex(Index = 6)]
        public byte CountCar { get; set; }
        [PropertyIndex(Index = 7)]
        public int CarType { get; set; }
        [PropertyIndex(Index = 8)]
        public byte BookType { get; set; }
        [PropertyIndex(Index = 9)]
        public byte Priority { get; set; }
        [PropertyIndex(Index = 10)]
        public bool IsReceivedCall { get; set; }
        [PropertyIndex(Index = 11)]
        public string Comment { get; set; }
        [PropertyIndex(Index = 12)]
        public string SaleOffCode { get; set; }
        /// <summary>
        /// VehiclesDeny, CompanyIdsFavorite, CompanyIdsDeny and TripPrices have no initializer, so
        /// they stay null until the caller assigns a list.
        /// </summary>
        [PropertyIndex(Index = 13)]
        public List<string> VehiclesDeny { get; set; }
        [PropertyIndex(Index = 14)]
        public int RouteId { get; set; }
        [PropertyIndex(Index = 15)]
        public byte SearchType { get; set; }
        [PropertyIndex(Index = 16)]
        public List<int> CompanyIdsFavorite { get; set; }
        [PropertyIndex(Index = 17)]
        public List<int> CompanyIdsDeny { get; set; }
        [PropertyIndex(Index = 18)]
        public string OldBookId { get; set; }
        [PropertyIndex(Index = 19)]
        public float Distance { get; set; }
        [PropertyIndex(Index = 20)]
        public byte BookTripType { get; set; }
        [PropertyIndex(Index = 21)]
        public List<VehicleWithPrice> TripPrices { get; set; }
        /// <summary>
        /// ToAddress2 and Password take the last two indices, 22 and 23, rather than slots next to
        /// ToAddress and Mobile.
        /// </summary>
        [PropertyIndex(Index = 22)]
        public Address ToAddress2 { get; set; }
        [PropertyIndex(Index = 23)]
        public string Password { get; set; }
    }

    public class BookingScheduleResponse
    {
        [PropertyIndex(Index = 0)]
        public BookingScheduleStatus Status { get; set; }
    }
}
