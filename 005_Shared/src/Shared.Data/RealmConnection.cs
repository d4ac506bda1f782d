/*
 * Opens one Realm on demand and caches it for later reads, using a schema version equal to the
 * numeric value of DataConfigUtils.Version. Destroy disposes the cached realm. Once it reports
 * closed, Destroy deletes the realm's files and clears the cache, so the next read of Connection
 * opens a new realm.
 */
using Realms;
using Shared.Data.Interface;

namespace Shared.Data
{
    public class RealmConnection : IRealmConnection
    {
        private readonly RealmConfiguration _config;
        private Realm _instance;

        public RealmConnection()
        {
            _config = new RealmConfiguration
            {
                SchemaVersion = (ulong)DataConfigUtils.Version,
            };
        }

        public Realm Connection
        {
            get
            {
                return _instance ?? (_instance = Realm.GetInstance(_config));
            }
        }

        public void Destroy()
        {
            using (var realm = Connection)
            {
                realm.Dispose();
                if (realm.IsClosed)
                {
                    Realm.DeleteRealm(_config);
                    _instance = null;
                }
            }
        }
    }
}
