using System;

namespace Shared.Data.Interface
{
    /// <summary>
    /// An entity kept in the realm (and the models that map to one): the repository numbers it and
    /// stamps its creation and last update.
    /// </summary>
    public interface IRealmEntity
    {
        int Id { get; set; }

        DateTimeOffset? CreateDate { get; set; }

        DateTimeOffset? UpdateDate { get; set; }
    }
}
