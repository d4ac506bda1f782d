/*
 * Defines a Realm-persisted key/value record tagged with a DataType number.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// 本地存储
    /// </summary>
    public class SettingRealm : RealmObject, IRealmEntity
    {
        #region 实体字段
        /// <summary>
        /// Id, not Key, is the primary key, so Realm does not enforce unique keys.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }

        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public int DataType { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        #endregion
    }
}
