/*
 * Persists one highlighted place as a Realm object with a name, address, description, coordinate
 * pair, discount figure, image link, and group and sort values. Changing any property's name or
 * type changes the stored Realm schema.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    public class HighlightAddressRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm keeps Id unique, so adding an object with an existing Id fails unless it is added
        /// in update mode.
        /// </summary>
        [PrimaryKey]
        [Preserve]
        public int Id { get; set; }
        [Preserve]
        public DateTimeOffset? CreateDate { get; set; }
        [Preserve]
        public DateTimeOffset? UpdateDate { get; set; }
        [Preserve]
        public int ServerId { get; set; }
        [Preserve]
        public string Name { get; set; }
        [Preserve]
        public string Address { get; set; }
        [Preserve]
        public string Description { get; set; }
        [Preserve]
        public float Lat { get; set; }
        [Preserve]
        public float Lng { get; set; }
        [Preserve]
        public int SaleOff { get; set; }
        [Preserve]
        public string ImageLink { get; set; }
        [Preserve]
        public int GroupId { get; set; }
        [Preserve]
        public string GroupName { get; set; }
        [Preserve]
        public int GroupSort { get; set; }
        [Preserve]
        public int Sort { get; set; }
        [Preserve]
        public string ExtendJson { get; set; }
    }
}
