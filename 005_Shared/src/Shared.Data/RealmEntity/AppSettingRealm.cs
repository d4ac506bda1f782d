/*
 * Realm-stored setting pairing AppKey with a string Value, with optional create and update
 * timestamps.
 */
using System;
using Shared.Data.Interface;
using Realms;

namespace Shared.Data.RealmEntity
{
    public class AppSettingRealm : RealmObject, IEntity, IRealmEntity
    {
        /// <summary>
        /// Realm enforces a unique Id for each stored setting.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public string AppKey { get; set; }
        public string Value { get; set; }
    }
}
