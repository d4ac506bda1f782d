/*
 * Exposes one Realm instance through a read-only Connection property.
 */
using Realms;

namespace Shared.Data.Interface
{
    public interface IRealmConnection
    {
        Realm Connection { get; }
    }
}
