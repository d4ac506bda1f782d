/*
 * Persists one host configuration as a Realm object, holding a company, TCP, HTTP and web
 * endpoints, theme colors, an app name and a backup-server switch.
 */
using System;
using Realms;
using Shared.Data.Interface;
namespace Shared.Data.RealmEntity
{
    public class HostRealm : RealmObject, IRealmEntity
    {
        [PrimaryKey]
        [Preserve]
        public int Id { get; set; }
        [Preserve]
        public DateTimeOffset? CreateDate { get; set; }
        [Preserve]
        public DateTimeOffset? UpdateDate { get; set; }
        /// <summary>
        /// Key is separate from the primary key Id, and Realm does not enforce uniqueness on it.
        /// </summary>
        [Preserve]
        public int Key { get; set; }
        [Preserve]
        public int CompanyId { get; set; }
        [Preserve]
        public string TcpDomain { get; set; }
        [Preserve]
        public int TcpPort { get; set; }
        [Preserve]
        public string HttpDomain { get; set; }
        [Preserve]
        public string WebDomain { get; set; }
        [Preserve]
        public string CompanyName { get; set; }
        [Preserve]
        public string PrimaryColor { get; set; }
        [Preserve]
        public string SecondColor { get; set; }
        [Preserve]
        public string AppName { get; set; }
        /// <summary>
        /// A new object holds false here until it is set, because that is the default for a C#
        /// bool.
        /// </summary>
        [Preserve]
        public bool UseBackupServer { get; set; }
    }
}
