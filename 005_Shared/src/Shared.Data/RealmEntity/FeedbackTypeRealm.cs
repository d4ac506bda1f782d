/*
 * Defines a feedback type record persisted in Realm as an IRealmEntity, carrying two name strings,
 * an order number and a text blob.
 */
using Realms;
using System;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    [Preserve(AllMembers = true)]
    public class FeedbackTypeRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Id is the Realm primary key and stays unique, while FeedbackTypeId is an ordinary column
        /// that may repeat.
        /// </summary>
        [PrimaryKey]
        [Preserve]
        public int Id { get; set; }
        [Preserve]
        public DateTimeOffset? CreateDate { get; set; }
        [Preserve]
        public DateTimeOffset? UpdateDate { get; set; }
        [Preserve]
        public int FeedbackTypeId { get; set; }
        [Preserve]
        public string NameVi { get; set; }
        [Preserve]
        public string NameEn { get; set; }
        [Preserve]
        public int Orders { get; set; }
        [Preserve]
        public string FeesbackJson { get; set; }
    }
}
