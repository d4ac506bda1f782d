/*
 * Stores utilities-service items locally and copies them field by field between UtilitiesService
 * models and UtilitiesServiceRealm rows. Each item can point to a stored booking through
 * BookIdRealm, which is what GetByBookId filters on.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    /// <summary>
    /// utilities_service: Dich vụ tiện ích
    /// </summary>
    public static class UtilitiesServiceDao
    {
        /// <summary>
        /// Loads and converts every stored row, whatever booking it belongs to.
        /// </summary>
        public static List<UtilitiesService> All()
        {
            var realms = BaseRepository.Instance.All<UtilitiesServiceRealm>()?.ToList();
            return realms.Select(DataToModel).ToList();
        }

        /// <summary>
        /// Returns only the items whose BookIdRealm equals bookId. The result is an empty list when
        /// none match, or null when the repository returns no collection.
        /// </summary>
        public static List<UtilitiesService> GetByBookId(int bookId)
        {
            return BaseRepository.Instance.All<UtilitiesServiceRealm>()?
                .Where(realm => realm.BookIdRealm == bookId)
                .Select(DataToModel)
                .ToList();
        }

        /// <summary>
        /// ModelToData is passed as the converter so the repository builds the rows itself; the
        /// repository's success flag is returned unchanged.
        /// </summary>
        public static bool InsertList(List<UtilitiesService> list)
        {
            var result = BaseRepository.Instance.AddRange(list, ModelToData);
            return result;
        }

        public static void DeleteAll()
        {
            // Removes the items of every booking at once.
            BaseRepository.Instance.DeleteAll<UtilitiesServiceRealm>();
        }

        private static UtilitiesServiceRealm ModelToData(UtilitiesService model)
        {
            return new UtilitiesServiceRealm
            {
                Id = model.Id,
                ServerId = model.ServerId,
                Name = model.Name,
                Price = model.Price,
                TotalPrice = model.TotalPrice,
                Details = model.Details,
                Amount = model.Amount,
                CreateDate = model.CreateDate,
                UpdateDate = model.UpdateDate,
                BookCode = model.BookCode,
                BookIdRealm = model.BookIdRealm
            };
        }

        private static UtilitiesService DataToModel(UtilitiesServiceRealm model)
        {
            return new UtilitiesService
            {
                Id = model.Id,
                ServerId = model.ServerId,
                Name = model.Name,
                Price = model.Price,
                Details = model.Details,
                Amount = model.Amount,
                TotalPrice = model.TotalPrice,
                CreateDate = model.CreateDate,
                UpdateDate = model.UpdateDate,
                BookCode = model.BookCode,
                BookIdRealm = model.BookIdRealm
            };
        }
    }
}
