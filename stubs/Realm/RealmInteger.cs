// Stand-in for Realm (not served here): only the members this project calls, written from its callers.
namespace Realms
{
    public struct RealmInteger<T> where T : struct
    {
        private readonly T _value;

        private RealmInteger(T value)
        {
            _value = value;
        }

        public static implicit operator T(RealmInteger<T> i) => i._value;

        public static implicit operator RealmInteger<T>(T i) => new RealmInteger<T>(i);
    }
}
