/*
 * Wraps one Realm database behind a shared instance and offers add, update, upsert, delete and
 * query methods for any RealmObject that also implements IRealmEntity. Each write runs in a Realm
 * write transaction inside one shared lock, so callers on different threads take turns, and a
 * write that throws is disposed without commit. Auto-numbered adds read the current highest Id
 * through GetLastId and add one, then stamp the creation and update times. The model-based
 * overloads build the stored entity through a caller's factory and copy the Id and dates back onto
 * the model. Most methods catch exceptions, pass them to Log and return default, false or null
 * instead of throwing.
 */
using Realms;
using Shared.Data.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

namespace Shared.Data
{
    public partial class BaseRepository
    {
        /// <summary>
        /// Source of Realm instances; the Connection property asks it again whenever the cached
        /// realm is missing or closed.
        /// </summary>
        private readonly IRealmConnection _realmConnection;
        private Realm _connection;
        private static BaseRepository _instance;
        /// <summary>
        /// Created on first read with a new RealmConnection and reused after that; since the
        /// constructor is private, this is the only way to get a repository.
        /// </summary>
        public static BaseRepository Instance
        {
            get
            {
                return _instance ?? (_instance = new BaseRepository(new RealmConnection()));
            }
        }
        private Realm Connection
        {
            get
            {
                // A null or closed cached realm is replaced from _realmConnection, so the methods
                // below read this property rather than the field.
                if (_connection?.IsClosed ?? true)
                {
                    _connection = _realmConnection.Connection;
                }
                return _connection;
            }
        }
        /// <summary>
        /// Serializes every operation, including the background writer in AddRangeAsync. A C# lock
        /// is re-entrant on the same thread, so GetLastId can take it again while an Add already
        /// holds it.
        /// </summary>
        private readonly object _lock = new object();

        private BaseRepository(IRealmConnection realmConnection)
        {
            _realmConnection = realmConnection;
            // Opens the realm during construction, so an error opening it surfaces from the first
            // read of Instance.
            _connection = _realmConnection.Connection;
        }

        #region Add
        /// <summary>
        /// Inserts a new entity under the next free Id and returns the managed object. Example: if
        /// the highest stored Id is 41, the entity gets 42. On any exception the transaction is
        /// disposed uncommitted, nothing is written, and default is returned.
        /// </summary>
        public TEntity Add<TEntity>(TEntity entity)
            where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        // Id is the primary key, so it is set before Connection.Add makes the
                        // object managed.
                        entity.Id = GetLastId<TEntity>() + 1;
                        entity.CreateDate = DateTimeOffset.Now;
                        entity.UpdateDate = DateTimeOffset.Now;
                        var addedEntity = Connection.Add(entity);
                        transaction.Commit();
                        return addedEntity;
                    }
                }
            }
            catch (Exception exception)
            {
                Log(nameof(AddRange), exception);
                return default(TEntity);
            }
        }

        /// <summary>
        /// A null model returns default without touching the database. func takes no arguments, so
        /// it must capture whatever it needs. It runs inside the transaction, and after commit the
        /// model receives the new Id and the dates so it matches the stored row.
        /// </summary>
        public TEntity Add<TModel, TEntity>(TModel model, Func<TEntity> func)
            where TModel : IRealmEntity
            where TEntity : RealmObject, IRealmEntity
        {
            if (model == null)
            {
                return default(TEntity);
            }

            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        var entity = func();
                        entity.Id = GetLastId<TEntity>() + 1;
                        entity.CreateDate = DateTimeOffset.Now;
                        // UpdateDate reuses CreateDate, so both stamps are exactly equal.
                        entity.UpdateDate = entity.CreateDate;
                        var addedEntity = Connection.Add(entity);
                        transaction.Commit();
                        model.Id = entity.Id;
                        model.CreateDate = entity.CreateDate;
                        model.UpdateDate = entity.CreateDate;
                        return addedEntity;
                    }
                }
            }
            catch (Exception exception)
            {
                Log(nameof(AddRange), exception);
                return default(TEntity);
            }
        }

        /// <summary>
        /// Keeps the Id the caller set. Realm's Add without update throws when that primary key
        /// already exists; the exception is caught and default is returned.
        /// </summary>
        public TEntity AddNotAutoIncrease<TEntity>(TEntity entity)
            where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        entity.CreateDate = DateTimeOffset.Now;
                        entity.UpdateDate = DateTimeOffset.Now;
                        var addedEntity = Connection.Add(entity);
                        addedEntity.Id = entity.Id;
                        transaction.Commit();
                        return addedEntity;
                    }
                }
            }
            catch (Exception exception)
            {
                Log(nameof(Add), exception);
                return default(TEntity);
            }
        }

        /// <summary>
        /// All entities go in one transaction: true after commit, false with nothing written if any
        /// of them fails. An empty sequence commits nothing and returns true.
        /// </summary>
        public bool AddRange<TEntity>(IEnumerable<TEntity> entities) where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        foreach (TEntity entity in entities)
                        {
                            // GetLastId queries inside the same write transaction, so it sees the
                            // entities already added in this loop. With 5 as the highest stored
                            // Id, three entities get 6, 7 and 8.
                            entity.Id = GetLastId<TEntity>() + 1;
                            entity.CreateDate = DateTimeOffset.Now;
                            entity.UpdateDate = DateTimeOffset.Now;
                            Connection.Add(entity);
                        }
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(AddRange), exception);
                return false;
            }
        }

        public bool AddRange<TModel, TEntity>(IEnumerable<TModel> models, Func<TModel, TEntity> func)
            where TModel : IRealmEntity
            where TEntity : RealmObject, IRealmEntity
        {
            // A null sequence returns false. For each model, func builds the entity, and only the
            // new Id is copied back to the model.
            if (models == null) { return false; }

            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        foreach (var model in models)
                        {
                            var entity = func(model);
                            entity.Id = GetLastId<TEntity>() + 1;
                            entity.CreateDate = DateTimeOffset.Now;
                            entity.UpdateDate = entity.CreateDate;
                            Connection.Add(entity);
                            model.Id = entity.Id;
                        }
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(AddRange), exception);
                return false;
            }
        }

        /// <summary>
        /// Returns at once and writes on a new thread, so the caller gets no result and failures
        /// only reach Log. A Realm instance belongs to the thread that opened it, so only Config is
        /// taken here and the thread opens its own realm from it. The entities are enumerated later
        /// on that thread.
        /// </summary>
        public void AddRangeAsync<TEntity>(IEnumerable<TEntity> entities)
            where TEntity : RealmObject, IRealmEntity
        {
            var config = Connection.Config;
            new Thread(() =>
            {
                try
                {
                    lock (_lock)
                    {
                        using (var realm = Realm.GetInstance(config))
                        using (var transaction = realm.BeginWrite())
                        {
                            // The highest Id is read once and then incremented locally. Stored Ids
                            // 1 to 10 plus three entities give 11, 12 and 13; DefaultIfEmpty(0)
                            // makes an empty table start at 1.
                            var lastId = realm.All<TEntity>().ToList().Select(x => x.Id).DefaultIfEmpty(0).Max();
                            foreach (TEntity entity in entities)
                            {
                                entity.Id = ++lastId;
                                realm.Add(entity);
                            }
                            transaction.Commit();
                        }
                    }
                }
                catch (Exception exception)
                {
                    Log(nameof(AddRangeAsync), exception);
                }
            }).Start();
        }
        #endregion

        #region UpdateOrInsert
        public TEntity UpdateOrInsert<TEntity>(TEntity entity)
            where TEntity : RealmObject, IRealmEntity
        {
            // An Id of zero or below marks an entity that was never stored, so Add gives it a
            // fresh Id. A positive Id goes to Update as an upsert.
            if (entity.Id <= 0)
            {
                return Add(entity);
            }
            else
            {
                return Update(entity);
            }
        }

        public TEntity UpdateOrInsert<TModel, TEntity>(TModel model, Func<TEntity> func)
            where TModel : IRealmEntity
            where TEntity : RealmObject, IRealmEntity
        {
            // A null model returns default. Otherwise the model's Id, not the built entity's,
            // decides between Add and Update.
            if (model == null)
            {
                return default(TEntity);
            }
            if (model.Id <= 0)
            {
                return Add(model, func);
            }
            else
            {
                return Update(model, func);
            }
        }
        #endregion

        #region Update
        public TEntity Update<TEntity>(TEntity entity)
            where TEntity : RealmObject, IRealmEntity
        {
            // Non-positive Ids are refused. Add with update true replaces the stored object that
            // has the same primary key, or inserts it if there is none. Every property, including
            // CreateDate, is written as the entity holds it; only UpdateDate is refreshed here.
            if (entity.Id <= 0)
            {
                Log($"{nameof(Update)} khi có entity.Id <= 0");
                return default(TEntity);
            }
            try
            {
                lock (_lock)
                {
                    TEntity data;
                    using (var transaction = Connection.BeginWrite())
                    {
                        entity.UpdateDate = DateTimeOffset.Now;
                        data = Connection.Add(entity, true);
                        transaction.Commit();
                    }
                    return data;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(Update), exception);
                return default(TEntity);
            }
        }

        public TEntity Update<TModel, TEntity>(TModel model, Func<TEntity> func)
            where TModel : IRealmEntity
            where TEntity : RealmObject, IRealmEntity
        {
            if (model == null)
            {
                return default(TEntity);
            }
            if (model.Id <= 0)
            {
                Log($"{nameof(Update)} khi có entity.Id <= 0");
                return default(TEntity);
            }
            try
            {
                lock (_lock)
                {
                    TEntity data;
                    using (var transaction = Connection.BeginWrite())
                    {
                        // The entity is built inside the transaction. After commit the model
                        // receives its Id and new UpdateDate, but not CreateDate.
                        var entity = func();
                        entity.UpdateDate = DateTimeOffset.Now;
                        data = Connection.Add(entity, true);
                        transaction.Commit();
                        model.Id = entity.Id;
                        model.UpdateDate = entity.UpdateDate;
                    }
                    return data;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(Update), exception);
                return default(TEntity);
            }
        }

        public bool Update<TModel, TEntity>(IEnumerable<TModel> models, Func<TModel, TEntity> func)
            where TModel : class, IRealmEntity
            where TEntity : RealmObject, IRealmEntity
        {
            // A null sequence returns false. Entries that are null or lack a positive Id are
            // skipped, and the result is still true if every entry is skipped. All upserts share
            // one transaction, so one failure discards them all.
            if (models == null) { return false; }

            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        foreach (var model in models)
                        {
                            if (model != null && model.Id > 0)
                            {
                                var entity = func(model);
                                entity.UpdateDate = DateTimeOffset.Now;
                                // When the built entity has no CreateDate, the model's previous
                                // UpdateDate is used as its CreateDate. Both final dates are then
                                // copied back to the model.
                                if (!entity.CreateDate.HasValue)
                                {
                                    entity.CreateDate = model.UpdateDate;
                                }
                                model.CreateDate = entity.CreateDate;
                                model.UpdateDate = entity.UpdateDate;
                                Connection.Add(entity, true);
                            }
                        }
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(Update), exception);
                return false;
            }
        }

        #endregion

        #region Delete
        public bool Delete<TEntity>(int id)
           where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        // The lookup is by primary key. A missing id still commits and returns
                        // true, so true means no error, not that a row was removed.
                        var entity = Connection.Find<TEntity>(id);
                        if (entity != null)
                        {
                            Connection.Remove(entity);
                        }
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(Delete), exception);
                return false;
            }
        }

        public bool Delete<TEntity>(TEntity entity)
            where TEntity : RealmObject, IRealmEntity
        {
            // Realm can only remove an object managed by this realm. For any other object Remove
            // throws, and the call returns false.
            if (entity == null) { return false; }

            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        Connection.Remove(entity);
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(Delete), exception);
                return false;
            }
        }

        public bool Delete<TEntity>(IQueryable<TEntity> entity)
          where TEntity : RealmObject, IRealmEntity
        {
            // RemoveRange deletes every result of the query, which must come from this realm, for
            // example through AllQueryable or FindQueryable.
            if (entity == null) { return false; }

            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        Connection.RemoveRange(entity);
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(Delete), exception);
                return false;
            }
        }

        public bool Delete<TEntity>(Expression<Func<TEntity, bool>> predicate)
           where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        // Only the first match is removed; any further matches stay.
                        var entity = Connection.All<TEntity>()?.FirstOrDefault(predicate);
                        if (entity != null)
                        {
                            Connection.Remove(entity);
                        }
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(Delete), exception);
                return false;
            }
        }

        public bool DeleteAll<TEntity>()
           where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        // Removes every object of type TEntity and leaves other types alone.
                        Connection.RemoveAll<TEntity>();
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(DeleteAll), exception);
                return false;
            }
        }

        /// <returns>true if success, orherwise false</returns>
        public bool Remove<TEntity>(TEntity entity)
            where TEntity : RealmObject, IRealmEntity
        {
            // A null entity is refused before the lock is taken; otherwise this behaves like
            // Delete(entity).
            if (entity == null) { return false; }

            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        Connection.Remove(entity);
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(Delete), exception);
                return false;
            }
        }

        public bool RemoveRange<TEntity>(IEnumerable<TEntity> range) where TEntity : RealmObject, IRealmEntity
        {
            // A null range counts as nothing to remove and returns true. All removals share one
            // transaction, so if any element cannot be removed, none are.
            if (range == null) { return true; }

            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        foreach (var entity in range)
                        {
                            Connection.Remove(entity);
                        }
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(DeleteAll), exception);
                return false;
            }
        }

        public bool ClearAll<TEntity>()
          where TEntity : RealmObject, IRealmEntity
        {
            try
            {
                lock (_lock)
                {
                    using (var transaction = Connection.BeginWrite())
                    {
                        // The type argument does not narrow this: RemoveAll() without a type
                        // removes every object of every class in the realm.
                        Connection.RemoveAll();
                        transaction.Commit();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Log(nameof(ClearAll), exception);
                return false;
            }
        }
        #endregion

        #region Get entity
        public bool Any<TEntity>() where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                // No try block here, so a Realm exception reaches the caller.
                return Connection.All<TEntity>()?.Any() ?? false;
            }
        }

        public bool Any<TEntity>(Expression<Func<TEntity, bool>> predicate)
            where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                return Connection.All<TEntity>()?.Any(predicate) ?? false;
            }
        }

        public int GetLastId<TEntity>() where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                // Loads every object of the type and returns the highest Id, or 0 when there are
                // none, so the first added entity gets 1. Example: stored Ids 3, 9 and 4 give 9.
                var data = Connection.All<TEntity>()?.ToList();
                if (data != null && data.Count > 0)
                {
                    return data.OrderByDescending(x => x.Id).First().Id;
                }
                else
                {
                    return 0;
                }
            }
        }

        public TEntity GetLastOrDefault<TEntity>() where TEntity : RealmObject, IRealmEntity
        {
            // Returns the last object in the order the unsorted results enumerate, which need not
            // have the highest Id. A null from All gives default.
            var all = All<TEntity>();
            if (all == null) { return default(TEntity); }
            return all.LastOrDefault();
        }

        /// <summary>
        /// 
        /// <param name="retry">số lần thử khi lỗi do openrate trên thread khác</param>
        /// </summary>
        public IEnumerable<TEntity> All<TEntity>(int retry = 1) where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                // A retry of zero or below is raised to one. Only a null result repeats the loop;
                // an exception ends it at once with null.
                if (retry <= 0) { retry = 1; }
                IEnumerable<TEntity> results = null;
                for (int i = 0; i < retry; i++)
                {
                    try
                    {
                        // The results are live and read lazily, and they are tied to this
                        // repository's realm.
                        results = Connection.All<TEntity>();
                        if (results != null) { break; }
                    }
                    catch (Exception exception)
                    {
                        Log($"Get All", exception);
                        return null;
                    }
                }
                return results;
            }
        }

        /// <summary>
        /// Get all query: RealmObject will be lazy loading until use to get data.
        /// <param name="retry">số lần thử khi lỗi do openrate trên thread khác</param>
        /// </summary>
        public IQueryable<TEntity> AllQueryable<TEntity>(int retry = 1) where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                // Same retry rule as All: only a null result repeats the loop, and an exception
                // returns null.
                if (retry <= 0) { retry = 1; }
                IQueryable<TEntity> results = null;
                for (int i = 0; i < retry; i++)
                {
                    try
                    {
                        // Returned as IQueryable so callers can add Where or OrderBy clauses that
                        // Realm evaluates itself rather than in memory.
                        results = Connection.All<TEntity>();
                        if (results != null) { break; }
                    }
                    catch (Exception exception)
                    {
                        Log(nameof(AllQueryable), exception);
                        return null;
                    }
                }
                return results;
            }
        }

        public IQueryable<TEntity> FindQueryable<TEntity>(Expression<Func<TEntity, bool>> predicate)
           where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                try
                {
                    // The filter is only composed here. The query runs when enumerated, after the
                    // lock is released, so errors from evaluating it are not caught here.
                    var query = Connection.All<TEntity>().Where(predicate);
                    return query;
                }
                catch (Exception exception)
                {
                    Log("Find All", exception);
                    return null;
                }
            }
        }

        public IEnumerable<TEntity> Find<TEntity>(Expression<Func<TEntity, bool>> predicate)
            where TEntity : RealmObject, IRealmEntity
        {
            lock (_lock)
            {
                try
                {
                    // Like FindQueryable, but the null-conditional guards against All returning
                    // null, and the result is typed as a sequence.
                    var query = Connection.All<TEntity>()?.Where(predicate);
                    return query;
                }
                catch (Exception exception)
                {
                    Log("Find All", exception);
                    return null;
                }
            }
        }

        public TDest FirstOrDefault<TSource, TDest>(Func<TSource, bool> expression = null)
            where TSource : RealmObject, IRealmEntity
            where TDest : IRealmMap<TSource>, new()
        {
            // expression is a Func, not an Expression, so the filter runs in memory object by
            // object rather than in Realm's query engine. No match, or a null from All, gives
            // default(TDest).
            var elementTSource = expression == null
                ? All<TSource>()?.FirstOrDefault()
                : All<TSource>()?.FirstOrDefault(expression);
            if (elementTSource == null)
            {
                return default(TDest);
            }

            // A match is copied into a fresh TDest through ConvertFrom, so the caller receives an
            // unmanaged copy type.
            var elementTDest = new TDest();
            elementTDest.ConvertFrom(elementTSource);
            return elementTDest;
        }
        #endregion

        private void Log(string methodName, Exception e = null)
        {
        }

    }
}
