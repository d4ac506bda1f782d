// Stand-in for Realm (not served here): only the members this project calls, written from its callers.
using System;

namespace Realms
{
    /// <summary>A write: Commit saves the realm; Dispose without Commit drops what was changed.</summary>
    public class Transaction : IDisposable
    {
        private Realm _realm;

        internal Transaction(Realm realm)
        {
            _realm = realm;
        }

        public void Commit()
        {
            _realm.Commit();
            _realm = null;
        }

        public void Dispose()
        {
            _realm?.Rollback();
            _realm = null;
        }
    }
}
