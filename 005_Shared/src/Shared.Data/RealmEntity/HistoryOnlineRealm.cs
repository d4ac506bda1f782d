/*
 * Persists a history entry as a Realm object under a unique Id, holding a booking code, an integer
 * IsDeleted value and a JSON payload.
 */
using System;
using Realms;
using Shared.Data.Interface;
namespace Shared.Data.RealmEntity
{
    public class HistoryOnlineRealm : RealmObject, IRealmEntity
    {
        [PrimaryKey]
        [Preserve]
        public int Id { get; set; }
        [Preserve]
        public DateTimeOffset? CreateDate { get; set; }
        [Preserve]
        public DateTimeOffset? UpdateDate { get; set; }
        [Preserve]
        public string BookingCode { get; set; }
        [Preserve]
        public int IsDeleted { get; set; }
        /// <summary>
        /// Stored as raw text, so Realm cannot query the fields inside it.
        /// </summary>
        [Preserve]
        public string JsonContent { get; set; }
    }
}
