// Stand-in for Realm (not served here): only the members this project calls, written from its callers.
namespace Realms.Weaving
{
    public interface IRealmObjectHelper
    {
        void CopyToRealm(RealmObject instance, bool update, bool skipDefaults);

        RealmObject CreateInstance();

        bool TryGetPrimaryKeyValue(RealmObject instance, out object value);
    }
}
