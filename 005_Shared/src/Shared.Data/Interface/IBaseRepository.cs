/*
 * Declares a generic data-access contract over Realm objects: every method takes a TEntity that
 * must both derive from RealmObject and implement IRealmEntity, and the caller picks the entity
 * type on each call rather than per repository instance.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Realms;

namespace Shared.Data.Interface
{
    public interface IBaseRepository
    {
        TEntity Add<TEntity>(TEntity entity) where TEntity : RealmObject, IRealmEntity;
        void AddRange<TEntity>(IEnumerable<TEntity> entities) where TEntity : RealmObject, IRealmEntity;
        void AddRangeAsync<TEntity>(IEnumerable<TEntity> entities) where TEntity : RealmObject, IRealmEntity;
        TEntity Update<TEntity>(TEntity entity) where TEntity : RealmObject, IRealmEntity;
        void Delete<TEntity>(long id) where TEntity : RealmObject, IRealmEntity;
        /// <summary>
        /// Delete and Get each come as two overloads, one keyed by a long id and one by a
        /// predicate; taking an Expression rather than a Func lets a LINQ provider such as Realm's
        /// inspect the predicate instead of only running it.
        /// </summary>
        void Delete<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity;
        bool Any<TEntity>() where TEntity : RealmObject, IRealmEntity;
        bool Any<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity;
        IEnumerable<TEntity> All<TEntity>() where TEntity : RealmObject, IRealmEntity;
        TEntity Get<TEntity>(long id) where TEntity : RealmObject, IRealmEntity;
        TEntity Get<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity;
        int GetLastId<TEntity>() where TEntity : RealmObject, IRealmEntity;
        IEnumerable<TEntity> Find<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : RealmObject, IRealmEntity;
    }
}
