/*
 * Plain address parts (number, road, CommueName, district, province), each tagged with a
 * PropertyIndex from 0 to 4 that fixes its position for the SerializeByte layer.
 */
using Newtonsoft.Json;
using Shared.Connect.SerializeByte;

namespace Shared.Business.Models
{
    public class AddressInfo
    {
        [PropertyIndex(Index = 0)]
        public short Number { get; set; }
        [PropertyIndex(Index = 1)]
        public string RoadName { get; set; }
        [PropertyIndex(Index = 2)]
        public string CommueName { get; set; }
        [PropertyIndex(Index = 3)]
        public string District { get; set; }
        [PropertyIndex(Index = 4)]
        public string Province { get; set; }
    }
}
