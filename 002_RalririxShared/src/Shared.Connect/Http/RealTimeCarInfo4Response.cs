/*
 * Holds the types used by RealTimeCarInfo4. CarNearRequest sends a float position, a car type, a
 * company, lists of favourite and denied company ids, a route id and an only-favourites byte.
 * CarNearResponse returns a short count and a list of CarNear entries, each with a plate, float
 * Lat and Lng, a Direction and an int car type.
 */
using Shared.Connect.SerializeByte;
using System.Collections.Generic;

namespace Shared.Connect.Http
{
    public class CarNearRequest
    {
        [PropertyIndex(Index = 0)]
        public float CurrentLatLocation { get; set; }
        [PropertyIndex(Index = 1)]
        public float CurrentLongLocation { get; set; }
        [PropertyIndex(Index = 2)]
        public int CarTypeId { get; set; }
        [PropertyIndex(Index = 3)]
        public int CompanyId { get; set; }
        [PropertyIndex(Index = 4)]
        public List<int> CompanyIdsFavorite { get; set; }
        [PropertyIndex(Index = 5)]
        public List<int> CompanyIdsDeny { get; set; }
        [PropertyIndex(Index = 6)]
        public int RouterId { get; set; }
        [PropertyIndex(Index = 7)]
        public byte IsOnlyFavorite { get; set; }
    }

    public class CarNearResponse
    {
        /// <summary>
        /// Sent as its own short field, with no code here tying it to the size of CarNears.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public short CountNearestCar { get; set; }
        [PropertyIndex(Index = 1)]
        public List<CarNear> CarNears { get; set; }
    }

    public class CarNear
    {
        [PropertyIndex(Index = 0)]
        public string VehiclePlate { get; set; }
        [PropertyIndex(Index = 1)]
        public float Lat { get; set; }
        [PropertyIndex(Index = 2)]
        public float Lng { get; set; }
        [PropertyIndex(Index = 3)]
        public float Direction { get; set; }
        [PropertyIndex(Index = 4)]
        public int CarType { get; set; }

    }
}
