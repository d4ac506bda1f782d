/*
 * Overloads that take a queue or a context and pass the call on to the matching overload without
 * that argument. The result is therefore the same whichever queue or context is named, and
 * whatever that overload returns for null or empty input comes back unchanged.
 */
using System.Collections.Generic;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data
{
    /// <summary>
    /// Calls that name a queue or a context: the repository has one connection under one lock,
    /// which serves every queue and context.
    /// </summary>
    public partial class BaseRepository
    {
        /// <summary>
        /// queue is never read, so a null queue behaves like any other.
        /// </summary>
        public TEntity Add<TEntity>(TEntity entity, RealmQueue.RealmQueue queue)
            where TEntity : RealmObject, IRealmEntity
        {
            return Add(entity);
        }

        public bool AddRange<TEntity>(IEnumerable<TEntity> entities, RealmQueue.RealmQueue queue)
            where TEntity : RealmObject, IRealmEntity
        {
            return AddRange(entities);
        }

        public TEntity Update<TEntity>(TEntity entity, RealmQueue.RealmQueue queue)
            where TEntity : RealmObject, IRealmEntity
        {
            return Update(entity);
        }

        public bool DeleteAll<TEntity>(RealmQueue.RealmQueue queue)
            where TEntity : RealmObject, IRealmEntity
        {
            return DeleteAll<TEntity>();
        }

        public IEnumerable<TEntity> All<TEntity>(RealmQueue.RealmQueue queue)
            where TEntity : RealmObject, IRealmEntity
        {
            return All<TEntity>();
        }

        /// <summary>
        /// The context is not read either, so this returns exactly what All&lt;TEntity&gt;()
        /// returns.
        /// </summary>
        public IEnumerable<TEntity> All<TEntity>(RealmContextType context)
            where TEntity : RealmObject, IRealmEntity
        {
            return All<TEntity>();
        }
    }
}
