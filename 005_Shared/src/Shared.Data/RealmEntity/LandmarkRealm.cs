/*
 * Stores one landmark record as a Realm object keyed by Id, with nullable create and update
 * timestamps, numeric landmark settings and two text fields.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    [Preserve(AllMembers = true)]
    public class LandmarkRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm keeps Id unique within this type, so an add with update replaces the stored object
        /// that has the same Id.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public int LandmarkId { get; set; }
        public string Polygone { get; set; }
        public int AddressSource { get; set; }
        public int AverageSpeed { get; set; }
        public float DistanceMultiplier { get; set; }
        public int AdditionTime { get; set; }
        public int SubType { get; set; }
        public string LandmarkJson { get; set; }
    }

}
