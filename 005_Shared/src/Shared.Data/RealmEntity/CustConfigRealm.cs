/*
 * Defines a configuration record persisted in Realm as an IRealmEntity, holding a GPS flag and
 * integer settings.
 */
using Realms;
using Shared.Data.Interface;
using System;

namespace Shared.Data.RealmEntity
{
    [Preserve(AllMembers = true)]
    public class CustConfigRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm enforces Id as unique, while ConfigCustId is a separate plain column with no
        /// uniqueness rule.
        /// </summary>
        [PrimaryKey]
        [Preserve]
        public int Id { get; set; }
        [Preserve]
        public DateTimeOffset? CreateDate { get; set; }
        [Preserve]
        public DateTimeOffset? UpdateDate { get; set; }
        [Preserve]
        public int ConfigCustId { get; set; }
        [Preserve]
        public bool IsEnableGps { get; set; }
        [Preserve]
        public int ObligeEndPoint { get; set; }
        [Preserve]
        public int ObligeFinishBook { get; set; }
        [Preserve]
        public int CustTimerFinishBook { get; set; }
    }
}
