/*
 * Stores one notification as a Realm object keyed by Id, with title and content held twice as Vi
 * and En strings, a numeric created time and a read flag.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    [Preserve(AllMembers = true)]
    public class NotifyRealm : RealmObject, IRealmEntity
    {
        [PrimaryKey]
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public int NewsId { get; set; }
        public string Thumb { get; set; }
        public string TitleVi { get; set; }
        public string TitleEn { get; set; }
        public string ContentVi { get; set; }
        public string ContentEn { get; set; }
        public long CreatedTime { get; set; }
        public string ExternalLink { get; set; }
        /// <summary>
        /// Starts as false on a newly constructed object until code sets it.
        /// </summary>
        public bool IsMessageRead { get; set; }
    }
}
