/*
 * Storable IRealmEntity record for a named service, with a server id, a unit price, a total, an
 * amount and two booking references: BookIdRealm as an int and BookCode as a string. TotalPrice is
 * stored as given and is never computed from Price and Amount here.
 */
using System;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    public class UtilitiesService : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public int ServerId { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
        public double TotalPrice { get; set; }
        public string Details { get; set; }
        public int Amount { get; set; }

        public int BookIdRealm { get; set; }

        public string BookCode { get; set; }
    }
}
