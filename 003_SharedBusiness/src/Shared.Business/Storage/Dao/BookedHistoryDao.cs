/*
 * Keeps the history of the current booking in Realm and links it to its OrderTrip and
 * utilities-service records. InsertAfterHasBookCode is the write path. It skips stores without a
 * book code, clears the earlier history with DeleteAll, and adds the new record. It then stamps
 * that record's Id and book code onto the trip and the services before handing them to
 * OrderTripDao and UtilitiesServiceDao. All reads back the records that have a book code, attaches
 * each one's trip, and sorts by newest caught time. UpdateState rewrites a record through
 * ModelToData, which DataToModel reverses.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Core.Extender;
using Shared.Data;
using Shared.Data.RealmEntity;
using Shared.Core.Log;

namespace Shared.Business.Storage.Dao
{
    public static class BookedHistoryDao
    {
        public static List<BookedHistory> All()
        {
            // Records with a blank BookCode are dropped, matching the insert rule. The
            // null-conditional applies to the whole chain, so the method returns null if the
            // repository does.
            var bookedHistories = BaseRepository.Instance.All<BookedHistoryRealm>(RealmQueue.RealmQueue.UI)
                ?.Where(history => !string.IsNullOrWhiteSpace(history.BookCode))
                .Select(realm =>
                {
                    var model = DataToModel(realm);
                    // The trip is looked up with the record's Id, the value InsertAfterHasBookCode
                    // writes into the trip's BookIdRealm.
                    model.OrderTrip = OrderTripDao.GetByBookId(model.Id);
                    if (model.OrderTrip != null)
                    {
                        // When a trip exists, its DriverNote replaces the stored Comment. Without
                        // a trip, the stored Comment is kept.
                        model.Comment = model.OrderTrip.DriverNote;
                    }

                    return model;
                })
                .OrderByDescending(history => history.CaughtTime)
                .ToList();

            return bookedHistories;
        }
        /// <summary>
        /// Delete history after booking
        /// </summary>
        public static void DeleteAll()
        {
            // Clears the same three kinds of record that InsertAfterHasBookCode writes: histories,
            // trips of type Now, and utilities services. Trips with other OrderTypeByTrip values
            // are not removed here.
            BaseRepository.Instance.DeleteAll<BookedHistoryRealm>(RealmQueue.RealmQueue.Thread);
            OrderTripDao.Remove(OrderTypeByTrip.Now);
            UtilitiesServiceDao.DeleteAll();
        }

        /// <summary>
        /// Chỉ thực hiện insert History khi có booking code ( Khi booking bên thứ 3)
        /// </summary>
        /// <param name="bookedHistory"></param>
        public static void InsertAfterHasBookCode(this ActiveBookedStore bookedHistory)
        {
            // A blank or whitespace-only BookCode returns before DeleteAll, so the earlier history
            // stays in place.
            if (string.IsNullOrWhiteSpace(bookedHistory.BookCode))
            {
                return;
            }
            DeleteAll(); // xóa history lúc trước.
            // The record returned by Add supplies the Id that links the trip and the services
            // below.
            var realm = BaseRepository.Instance.Add(bookedHistory, () => ModelToData(bookedHistory));
            if (bookedHistory.OrderTrip != null)
            {
                bookedHistory.OrderTrip.BookIdRealm = realm.Id;
                bookedHistory.OrderTrip.BookCode = bookedHistory.BookCode;
                // Tagging the trip as Now lets the next DeleteAll, which removes Now trips, clear
                // it together with this history.
                bookedHistory.OrderTrip.OrderTypeByTrip = OrderTypeByTrip.Now;
                OrderTripDao.Insert(bookedHistory.OrderTrip);
            }

            if (!bookedHistory.UtilitiesServices.Empty())
            {
                // Every service gets the same record Id and book code before the list is inserted
                // in one call. The insert result is only logged.
                foreach (var service in bookedHistory.UtilitiesServices)
                {
                    service.BookIdRealm = realm.Id;
                    service.BookCode = bookedHistory.BookCode;
                }
                var result = UtilitiesServiceDao.InsertList(bookedHistory.UtilitiesServices);
                Logger.Debug("InsertAfterHasBookCode UtilitiesServices b=>>", result);
            }
        }

        /// <summary>
        /// Cập nhật trạng thái cho booking
        /// </summary>
        /// <param name="bookedHistory"></param>
        public static void UpdateState(this BookedHistory bookedHistory)
        {
            // ModelToData builds the whole record, including Id, so every mapped column is written
            // from the model, not only State.
            var realm = ModelToData(bookedHistory);
            BaseRepository.Instance.Update(realm, RealmQueue.RealmQueue.Thread);
        }

        static BookedHistoryRealm ModelToData(BookedHistory model)
        {
            // Company, VehicleType and SrcAddress are dereferenced unconditionally and must be
            // set. A null Route stores RouteId 0, which DataToModel reads back as "no route".
            var realm = new BookedHistoryRealm()
            {
                Id = model.Id,
                CompanyId = model.Company.CompanyKey,
                VehicleId = model.VehicleType.VehicleId,
                CatchedTime = model.CaughtTime,
                CountCar = model.CountCar,
                SrcLat = model.SrcAddress.Lat,
                SrcLng = model.SrcAddress.Lng,
                SrcAddress = model.SrcAddress.FormattedAddress,
                SrcLocationName = model.SrcAddress.Name,
                Comment = model.Comment,
                State = (int)model.State,
                BookCode = model.BookCode,
                IsSchedule = model.IsSchedule,
                UpdatedDate = model.UpdatedDate,
                Estimates = model.Estimates,
                IsShareBooking = model.IsShareBooking,
                IsCatcherCar = model.IsCatcherCar,
                RouteId = model.Route?.RouteId ?? 0,
                BillCode = model.BillCode
            };

            if (model.PromotionStore != null)
            {
                // The promotion is kept as a JSON string. The column is left unset when there is
                // no promotion.
                realm.PromotionStore = JsonConvert.SerializeObject(model.PromotionStore);
            }

            // A destination is treated as absent on read when its FormattedAddress is blank. So a
            // destination with a blank FormattedAddress is written here but comes back as null.
            if (model.DstAddress != null)
            {
                realm.DstAddress = model.DstAddress.FormattedAddress;
                realm.DstLocationName = model.DstAddress.Name;
                realm.DstLat = model.DstAddress.Lat;
                realm.DstLng = model.DstAddress.Lng;
            }

            if (model.DstAddress2 != null)
            {
                realm.DstAddress2 = model.DstAddress2.FormattedAddress;
                realm.DstLocationName2 = model.DstAddress2.Name;
                realm.DstLat2 = model.DstAddress2.Lat;
                realm.DstLng2 = model.DstAddress2.Lng;
            }

            // Vehicle and driver columns are written only when their objects exist.
            if (model.VehicleInfo != null)
            {
                realm.VehicleNo = model.VehicleInfo.VehicleNo;
                realm.VehiclePlate = model.VehicleInfo.VehiclePlate;
                realm.MoneySale = model.VehicleInfo.MoneySale;
                realm.PercentSale = model.VehicleInfo.PercentSale;
                realm.TotalMoney = model.VehicleInfo.TotalMoney;
            }

            if (model.DriverInfo != null)
            {
                realm.DriverCode = model.DriverInfo.DriverCode;
                realm.DriverName = model.DriverInfo.Name;
                realm.DriverPhone = model.DriverInfo.Phone;
                realm.DriverRating = model.DriverInfo.Rating;
                realm.DriverAvatar = model.DriverInfo.AvatarLink;
            }

            return realm;
        }

        static BookedHistory DataToModel(BookedHistoryRealm realm)
        {
            // The stored coordinates are cast to float, so lat and lng come back with float
            // precision.
            var model = new BookedHistory()
            {
                Id = realm.Id,
                CaughtTime = realm.CatchedTime,
                CountCar = realm.CountCar,
                Comment = realm.Comment,
                State = (BookedStep)realm.State,
                BookCode = realm.BookCode,
                IsSchedule = realm.IsSchedule,
                IsCatcherCar = realm.IsCatcherCar,
                UpdatedDate = realm.UpdatedDate,
                Estimates = realm.Estimates,
                IsShareBooking = realm.IsShareBooking,
                SrcAddress = new BaAddress()
                {
                    Lat = (float)realm.SrcLat,
                    Lng = (float)realm.SrcLng,
                    Name = realm.SrcLocationName,
                    FormattedAddress = realm.SrcAddress
                },
                BillCode = realm.BillCode
            };
            // RouteId 0 means no route, and Route stays null. For example, RouteId 7 yields a
            // Route holding only 7.
            if (realm.RouteId != 0)
            {
                model.Route = new Bo.Route()
                {
                    RouteId = realm.RouteId,
                };
            }

            if (!string.IsNullOrWhiteSpace(realm.DstAddress))
            {
                model.DstAddress = new BaAddress()
                {
                    Lat = (float)realm.DstLat,
                    Lng = (float)realm.DstLng,
                    Name = realm.DstLocationName,
                    FormattedAddress = realm.DstAddress,
                };
            }

            if (!string.IsNullOrWhiteSpace(realm.DstAddress2))
            {
                model.DstAddress2 = new BaAddress()
                {
                    Lat = (float)realm.DstLat2,
                    Lng = (float)realm.DstLng2,
                    Name = realm.DstLocationName2,
                    FormattedAddress = realm.DstAddress2,
                };
            }

            // Company, VehicleInfo and DriverInfo are always created, even if vehicle and driver
            // were never stored, so callers get objects with default fields rather than null.
            model.Company = new Company()
            {
                CompanyKey = realm.CompanyId,
            };
            model.VehicleInfo = new VehicleInfo()
            {
                VehicleNo = realm.VehicleNo,
                VehiclePlate = realm.VehiclePlate,
                MoneySale = realm.MoneySale,
                PercentSale = realm.PercentSale,
                TotalMoney = realm.TotalMoney
            };
            model.DriverInfo = new DriverInfo()
            {
                DriverCode = realm.DriverCode,
                Name = realm.DriverName,
                Phone = realm.DriverPhone,
                Rating = realm.DriverRating,
                AvatarLink = realm.DriverAvatar
            };

            try
            {
                // Any exception from parsing the stored JSON falls back to a new empty
                // PromotionStore, so the whole read does not fail.
                model.PromotionStore = JsonConvert.DeserializeObject<PromotionStore>(realm.PromotionStore);
            }
            catch (Exception)
            {
                model.PromotionStore = new PromotionStore();
            }


            // Only VehicleId is restored; the other VehicleType fields keep their defaults.
            model.VehicleType = new VehicleType
            {
                VehicleId = realm.VehicleId
            };
            return model;
        }
    }
}
