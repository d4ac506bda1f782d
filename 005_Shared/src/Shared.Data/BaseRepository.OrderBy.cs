using System.Collections.Generic;
using System.Linq;
using Realms;
using Shared.Data.Constant;
using Shared.Data.Interface;

namespace Shared.Data
{
    public partial class BaseRepository
    {
        /// <summary>
        /// All entities of a type, in the given order of their Id.
        /// </summary>
        public IEnumerable<TEntity> All<TEntity>(OrderBy orderBy)
            where TEntity : RealmObject, IRealmEntity
        {
            return All<TEntity>()?.OrderBy(entity => entity.Id);
        }
    }
}
