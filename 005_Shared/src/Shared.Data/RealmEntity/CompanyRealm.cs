/*
 * Defines a company record stored in a Realm database as an IRealmEntity, where each public
 * auto-property becomes a persisted column and the two dates are nullable.
 */
using Realms;
using System;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// Preserve on the class and on each member keeps the linker from removing these members when
    /// unused code is trimmed.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class CompanyRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Id is the primary key, so Realm rejects a second object with the same Id unless it is
        /// added in update mode.
        /// </summary>
        [PrimaryKey]
        [Preserve]
        public int Id { get; set; }
        [Preserve]
        public DateTimeOffset? CreateDate { get; set; }
        [Preserve]
        public DateTimeOffset? UpdateDate { get; set; }
        [Preserve]
        public string Name { get; set; }
        [Preserve]
        public string Reputation { get; set; }
        [Preserve]
        public string Phone { get; set; }
        [Preserve]
        public string Logo { get; set; }
        [Preserve]
        public int ProvinceId { get; set; }
        [Preserve]
        public string Address { get; set; }
        [Preserve]
        public int ParentId { get; set; }
        [Preserve]
        public int CompanyKey { get; set; }
        [Preserve]
        public float Lat { get; set; }
        [Preserve]
        public float Lng { get; set; }
        [Preserve]
        public string TaxiType { get; set; }
        [Preserve]
        public int XnCode { get; set; }
        [Preserve]
        public string CompanyJson { get; set; }
        [Preserve]
        public int CompanyType { get; set; }
    }
}
