/*
 * Defines a Realm-stored line item with a name, price, total price, amount and details. It refers
 * to its book only by the BookIdRealm and BookCode values, not by a Realm object link, so lookups
 * match on those values.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    [Preserve(AllMembers = true)]
    public class UtilitiesServiceRealm : RealmObject, IRealmEntity
    {
        [PrimaryKey]
        [Preserve]
        public int Id { get; set; }
        [Preserve]
        public DateTimeOffset? CreateDate { get; set; }
        [Preserve]
        public DateTimeOffset? UpdateDate { get; set; }
        /// <summary>
        /// ServerId is a column separate from the primary key Id, so the two can hold different
        /// numbers.
        /// </summary>
        [Preserve]
        public int ServerId { get; set; }

        [Preserve]
        public string Name { get; set; }

        [Preserve]
        public double Price { get; set; }

        /// <summary>
        /// TotalPrice is not derived from Price and Amount in this class; it keeps whatever value
        /// is assigned.
        /// </summary>
        [Preserve]
        public double TotalPrice { get; set; }
        [Preserve]
        public string Details { get; set; }
        [Preserve]
        public int Amount { get; set; }
        [Preserve]
        public int BookIdRealm { get; set; }

        [Preserve]
        public string BookCode { get; set; }
    }
}
