/*
 * Keeps the scheduled booking in the local Realm store and converts between the BookSchedule model
 * and the flat ScheduleRealm record. Reads go through the UI queue of BaseRepository and writes
 * through the Thread queue. Insert clears all stored schedules before adding, so GetActive's
 * first-record read finds the schedule inserted last. ModelToData flattens the three BaAddress
 * objects into prefixed lat, lng, name and formatted-address columns, and DataToModel rebuilds
 * them.
 */
using System.Linq;
using System.Collections.Generic;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    /// <summary>
    /// Lưu ý lịch sử hẹn giờ
    /// </summary>
    public class BookScheduleDao
    {
        public static List<BookSchedule> All()
        {
            // The null-conditional operators make the result null, not an empty list, when the
            // repository returns null. Otherwise every stored schedule is mapped.
            var list = BaseRepository.Instance.All<ScheduleRealm>(RealmQueue.RealmQueue.UI)?.Select(DataToModel);
            return list?.ToList();
        }

        public static BookSchedule GetActive()
        {
            // Only the first stored record is used. The result is null when no schedule is stored.
            var model = BaseRepository.Instance.All<ScheduleRealm>(RealmQueue.RealmQueue.UI).FirstOrDefault();
            return model != null ? DataToModel(model) : null;
        }

        public static void Insert(BookSchedule bookSchedule)
        {
            // Clearing first leaves the new schedule as the only record. Without it, schedules
            // would pile up and GetActive would return whichever record came first.
            Delete();
            var model = ModelToData(bookSchedule);
            BaseRepository.Instance.Add(model, RealmQueue.RealmQueue.Thread);
        }

        public static void Update(BookSchedule bookSchedule)
        {
            // ModelToData copies no key field, so which stored record this replaces is decided by
            // BaseRepository.Update and ScheduleRealm.
            var model = ModelToData(bookSchedule);
            BaseRepository.Instance.Update(model, RealmQueue.RealmQueue.Thread);
        }

        public static void Delete()
        {
            BaseRepository.Instance.DeleteAll<ScheduleRealm>(RealmQueue.RealmQueue.Thread);
        }


        /// <summary>
        /// FromAddress, ToAddress and ToAddress2 are dereferenced without null checks, so all three
        /// must be set on the model, even for a trip with one destination.
        /// </summary>
        static ScheduleRealm ModelToData(BookSchedule model)
        {
            var realm = new ScheduleRealm()
            {
                CompanyId = model.CompanyId,
                PromotionCode = model.PromotionCode,
                PromotionType = model.PromotionType,
                PromotionMoney = model.PromotionMoney,
                PromotionPercent = model.PromotionPercent,
                Note = model.Note,
                ScheduleDate = model.ScheduleDate,
                VehicleTypeId = model.VehicleTypeId,
                PriceMin = model.PriceMin,
                PriceMax = model.PriceMax,
                PriceMinInit = model.PriceMinInit,
                PriceMaxInit = model.PriceMaxInit,

                FromLat = model.FromAddress.Lat,
                FromLng = model.FromAddress.Lng,
                FromAddressName = model.FromAddress.Name,
                FromFormattedAddress = model.FromAddress.FormattedAddress,

                ToLat = model.ToAddress.Lat,
                ToLng = model.ToAddress.Lng,
                ToAddressName = model.ToAddress.Name,
                ToFormattedAddress = model.ToAddress.FormattedAddress,

                ToLat2 = model.ToAddress2.Lat,
                ToLng2 = model.ToAddress2.Lng,
                ToAddressName2 = model.ToAddress2.Name,
                ToFormattedAddress2 = model.ToAddress2.FormattedAddress,

                BookId = model.BookId,
                VehiclePlate = model.VehiclePlate,
                PrivateCode = model.PrivateCode,
                DriverName = model.DriverName,
                DriverMobile = model.DriverMobile
            };

            return realm;
        }

        static BookSchedule DataToModel(ScheduleRealm model)
        {
            // Three BaAddress objects are always created, so ToAddress2 is never null on the
            // returned model, even when its stored columns are empty or default.
            var bookSchedule = new BookSchedule()
            {
                CompanyId = model.CompanyId,
                PromotionCode = model.PromotionCode,
                PromotionType = model.PromotionType, 
                PromotionMoney = model.PromotionMoney,
                PromotionPercent = model.PromotionPercent,
                Note = model.Note,
                ScheduleDate = model.ScheduleDate,
                VehicleTypeId = model.VehicleTypeId,
                PriceMin = model.PriceMin,
                PriceMax = model.PriceMax,
                PriceMinInit = model.PriceMinInit,
                PriceMaxInit = model.PriceMaxInit,
                FromAddress = new BaAddress()
                {
                    Name = model.FromAddressName,
                    Lat = model.FromLat,
                    Lng = model.FromLng,
                    FormattedAddress = model.FromFormattedAddress
                },
                ToAddress = new BaAddress()
                {
                    Name = model.ToAddressName,
                    Lat = model.ToLat,
                    Lng = model.ToLng,
                    FormattedAddress = model.ToFormattedAddress
                },
                ToAddress2 = new BaAddress()
                {
                    Name = model.ToAddressName2,
                    Lat = model.ToLat2,
                    Lng = model.ToLng2,
                    FormattedAddress = model.ToFormattedAddress2
                },
                BookId = model.BookId,
                VehiclePlate = model.VehiclePlate,
                PrivateCode = model.PrivateCode,
                DriverName = model.DriverName,
                DriverMobile = model.DriverMobile
            };

            return bookSchedule;
        }
    }
}
