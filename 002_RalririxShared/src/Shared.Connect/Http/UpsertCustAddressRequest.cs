/*
 * Defines the UpsertCustAddress exchange. The request carries an ActionCommandType, an Id, and the
 * address fields Mobile, Sort, Name, Address, AddressName, float Lat and Lng and an AddressType.
 * The response returns a list of CustAddressItem entries in the same shape.
 */
using Shared.Connect.Http;
using Shared.Connect.SerializeByte;
using System.Collections.Generic;

namespace Shared.Connect.Http
{
    public class UpsertCustAddressCRequest
    {
        /// <summary>
        /// The command type sits at index 0 and the Id at 1, both ahead of the address fields.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public ActionCommandType ActionCommandType { get; set; }
        [PropertyIndex(Index = 1)]
        public int Id { get; set; }
        [PropertyIndex(Index = 2)]
        public string Mobile { get; set; }
        [PropertyIndex(Index = 3)]
        public int Sort { get; set; }
        [PropertyIndex(Index = 4)]
        public string Name { get; set; }
        [PropertyIndex(Index = 5)]
        public string Address { get; set; }
        [PropertyIndex(Index = 6)]
        public string AddressName { get; set; }
        [PropertyIndex(Index = 7)]
        public float Lat { get; set; }
        [PropertyIndex(Index = 8)]
        public float Lng { get; set; }
        [PropertyIndex(Index = 9)]
        public AddressType AddressType { get; set; }
    }

    public class UpsertCustAddressCReponse
    {
        [PropertyIndex(Index = 0)]
        public List<CustAddressItem> CustAddresses { get; set; }
    }

    /// <summary>
    /// Shares indices 2 to 9, Mobile through AddressType, with UpsertCustAddressCRequest. Where the
    /// request has ActionCommandType at 0 and Id at 1, this item puts Id at 0 and a long
    /// CreatedDate at 1.
    /// </summary>
    public class CustAddressItem
    {
        [PropertyIndex(Index = 0)]
        public int Id { get; set; }
        [PropertyIndex(Index = 1)]
        public long CreatedDate { get; set; }
        [PropertyIndex(Index = 2)]
        public string Mobile { get; set; }
        [PropertyIndex(Index = 3)]
        public int Sort { get; set; }
        [PropertyIndex(Index = 4)]
        public string Name { get; set; }
        [PropertyIndex(Index = 5)]
        public string Address { get; set; }
        [PropertyIndex(Index = 6)]
        public string AddressName { get; set; }
        [PropertyIndex(Index = 7)]
        public float Lat { get; set; }
        [PropertyIndex(Index = 8)]
        public float Lng { get; set; }
        [PropertyIndex(Index = 9)]
        public AddressType AddressType { get; set; }
    }
}
