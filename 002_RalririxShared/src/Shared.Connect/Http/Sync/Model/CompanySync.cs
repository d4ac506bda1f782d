/*
 * Describes one company entry in a sync payload. It holds the name, reputation, phone, logo,
 * province, address, a ParentId, CompanyKey, float Lat and Lng, TaxiType, XnCode and a CompanyJson
 * string, numbered 0 to 12 in declaration order. SyncDataV3Response and SyncDataV4Response carry
 * lists of it.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    public class CompanySync
    {
        [PropertyIndex(Index = 0)]
        public string Name { get; set; }

        [PropertyIndex(Index = 1)]
        public string Reputation { get; set; }

        [PropertyIndex(Index = 2)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 3)]
        public string Logo { get; set; }

        [PropertyIndex(Index = 4)]
        public int ProvinceId { get; set; }

        [PropertyIndex(Index = 5)]
        public string Address { get; set; }

        [PropertyIndex(Index = 6)]
        public int ParentId { get; set; }

        [PropertyIndex(Index = 7)]
        public int CompanyKey { get; set; }

        [PropertyIndex(Index = 8)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 9)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 10)]
        public string TaxiType { get; set; }

        [PropertyIndex(Index = 11)]
        public int XnCode { get; set; }

        /// <summary>
        /// A free-form string at the last index; nothing in this class parses it.
        /// </summary>
        [PropertyIndex(Index = 12)]
        public string CompanyJson { get; set; }
    }
}
