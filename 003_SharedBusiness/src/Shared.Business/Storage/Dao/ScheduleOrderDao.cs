/*
 * Stores scheduled orders as ScheduleOrderRealm rows, each tied to a trip held by OrderTripDao;
 * the trip's BookId/BookIdRealm equals the schedule's Id. Reads join every schedule to its trip
 * and drop any schedule that has none, so a schedule only shows while its trip exists. Writes save
 * the schedule first, then stamp its Id into the attached trip and save the trip. If the trip
 * write fails, the schedule row is deleted again. ModelToData and DataToModel flatten addresses,
 * vehicle info, driver info and promotion data into columns and JSON strings, and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Data;
using Shared.Data.Constant;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class ScheduleOrderDao
    {
        /// <summary>
        /// Loads all schedules and all trips once. For the given user's schedules, it attaches the
        /// first trip whose BookId equals the schedule Id and copies that trip's DriverNote into
        /// Comment. It then drops schedules without a trip and sorts newest first by UpdateDate,
        /// falling back to CreateDate when UpdateDate is null. LINQ ordering is stable, so ties
        /// keep the repository's ascending order.
        /// </summary>
        public static List<ScheduleOrder> All(string userId)
        {
            var scheduleRealms = BaseRepository.Instance.All<ScheduleOrderRealm>(OrderBy.Ascending);
            var allOrderRealms = OrderTripDao.AllRealm();
            return scheduleRealms?
                .Where(realm => realm.UserId == userId)
                .Select((realm) =>
                {
                    var result = DataToModel(realm);
                    // The `is {} tripRealm` pattern both tests for a match and binds it; a
                    // schedule with no matching trip gets a null OrderTrip and is filtered out two
                    // steps later.
                    result.OrderTrip = allOrderRealms?.FirstOrDefault(tripRealm => tripRealm.BookId == result.Id) is {} tripRealm ? OrderTripDao.DataToModel(tripRealm) : null;
                    // Update note
                    if (result.OrderTrip != null)
                    {
                        result.Comment = result.OrderTrip.DriverNote;
                    }
                    return result;
                })
                .Where(order => order.OrderTrip != null)
                .OrderByDescending(history => history.UpdateDate ?? history.CreateDate)
                .ToList();
        }

        /// <summary>
        /// Counts the user's schedules that have a matching trip, using the same Id-to-BookId link
        /// as All. The call is not read-only: it purges the schedule table when no trips exist.
        /// </summary>
        public static int Count(string userId)
        {
            var scheduleRealms = BaseRepository.Instance.All<ScheduleOrderRealm>(OrderBy.Ascending)?
                .ToList();
            if (scheduleRealms == null) return 0;

            var allRealms = OrderTripDao.AllRealm()?.ToList();
            // No orders, delete all schedule
            if (allRealms == null || allRealms.Count == 0)
            {
                BaseRepository.Instance.RemoveRange(scheduleRealms);
                return 0;
            }

            // Example: the user has schedules 1, 2 and 3, and trips are booked to 1 and 3; these
            // map to true, false, true and count as 2.
            var result = scheduleRealms
                .Where(realm => realm.UserId == userId)
                .Select((realm) => allRealms.FirstOrDefault(tripRealm => tripRealm.BookId == realm.Id) is {})
                .Where(order => order)
                .Count();
            return result;
        }

        /// <summary>
        /// Clears both sides of the link: all schedule rows, and the trips whose type is
        /// OrderTypeByTrip.Schedule.
        /// </summary>
        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<ScheduleOrderRealm>();
            // Delete all scheduled orders
            OrderTripDao.Remove(OrderTypeByTrip.Schedule);
        }

        /// <summary>
        /// Upserts the schedule; a null row from the repository means failure. A schedule without a
        /// trip succeeds on its own. Otherwise the saved row's Id becomes the trip's BookIdRealm
        /// before the trip upsert, so the trip points at the stored row. If the trip write fails,
        /// that schedule row is deleted and false is returned.
        /// </summary>
        public static bool UpdateOrInsert(this ScheduleOrder scheduleOrder)
        {
            var scheduleOrderRealm = BaseRepository.Instance.UpdateOrInsert(scheduleOrder, () =>
            {
                return ModelToData(scheduleOrder);
            });
            if (scheduleOrderRealm == null)
            {
                return false;
            }
            if (scheduleOrder.OrderTrip == null)
            {
                return true;
            }
            scheduleOrder.OrderTrip.BookIdRealm = scheduleOrderRealm.Id;
            var isSuccessTrip = OrderTripDao.UpdateOrInsert(scheduleOrder.OrderTrip);
            if (isSuccessTrip)
            {
                return true;
            }
            BaseRepository.Instance.Delete(scheduleOrderRealm);
            return false;
        }

        /// <summary>
        /// A positive Id means the schedule is already stored, so the call returns false without
        /// writing. Trip linking and rollback follow UpdateOrInsert, but success is judged by a
        /// non-null row from OrderTripDao.Insert.
        /// </summary>
        public static bool Insert(this ScheduleOrder scheduleOrder)
        {
            if (scheduleOrder.Id > 0)
                return false;
            var scheduleOrderRealm = BaseRepository.Instance.Add(scheduleOrder, () =>
            {
                return ModelToData(scheduleOrder);
            });
            if (scheduleOrderRealm == null)
            {
                return false;
            }
            if (scheduleOrder.OrderTrip == null)
            {
                return true;
            }
            scheduleOrder.OrderTrip.BookIdRealm = scheduleOrderRealm.Id;
            var scheduleOrderTripRealm = OrderTripDao.Insert(scheduleOrder.OrderTrip);
            if (scheduleOrderTripRealm != null)
            {
                return true;
            }
            BaseRepository.Instance.Delete(scheduleOrderRealm);
            return false;
        }

        /// <summary>
        /// Rewrites only the schedule row and discards the repository's result, so the caller gets
        /// no success signal and any attached trip stays as stored.
        /// </summary>
        public static void UpdateState(this ScheduleOrder scheduleOrder)
        {
            BaseRepository.Instance.Update(scheduleOrder, () => ModelToData(scheduleOrder));
        }

        /// <summary>
        /// Requires a stored schedule (Id above 0), and a stored trip (Id above 0) if one is
        /// attached. The trip is updated first; if that fails, the schedule is left untouched and
        /// false is returned.
        /// </summary>
        public static bool Update(this ScheduleOrder scheduleOrder)
        {
            if (scheduleOrder.Id <= 0) return false;
            if (scheduleOrder.OrderTrip == null)
            {
                var didUpdateSchedule = BaseRepository.Instance.Update(scheduleOrder, () => ModelToData(scheduleOrder));
                return didUpdateSchedule != null;
            }
            if (scheduleOrder.OrderTrip.Id <= 0) return false;
            var updatedTrip = OrderTripDao.Update(scheduleOrder.OrderTrip);
            if (updatedTrip == null)
                return false;
            var result = BaseRepository.Instance.Update(scheduleOrder, () => ModelToData(scheduleOrder));
            return result != null;
        }

        /// <summary>
        /// Nothing happens for a null or empty list, or when none of the given Ids are stored; in
        /// that last case trips are not touched either. Otherwise the matching rows are removed and
        /// the same list goes to OrderTripDao to remove their trips.
        /// </summary>
        public static void RemoveArrange(List<ScheduleOrder> scheduleOrders)
        {
            if (scheduleOrders == null || scheduleOrders.Count == 0) return;
            var realms = BaseRepository.Instance.All<ScheduleOrderRealm>()?.Where(realm => scheduleOrders.FirstOrDefault(order => order.Id == realm.Id) != null).ToList();
            if (realms != null && realms.Any()) {
                BaseRepository.Instance.RemoveRange(realms);
                OrderTripDao.Remove(scheduleOrders);
            }
        }

        /// <summary>
        /// Deletes one schedule by Id, then the trip linked to that Id.
        /// </summary>
        public static void Remove(this ScheduleOrder scheduleOrders)
        {
            BaseRepository.Instance.Delete<ScheduleOrderRealm>(scheduleOrders.Id);
            OrderTripDao.Remove(scheduleOrders.Id);
        }

        /// <summary>
        /// SrcAddress is read without a null check, so a schedule needs a source address to be
        /// converted. Destinations, vehicle info and driver info are optional, and their columns
        /// keep default values when absent. PromotionStore and DriverInfo are stored as JSON
        /// strings.
        /// </summary>
        private static ScheduleOrderRealm ModelToData(ScheduleOrder model)
        {
            // CaughtTime is stored in the CatchedTime column and BookId in BookCode.
            var realm = new ScheduleOrderRealm
            {
                Id = model.Id,
                CreateDate = model.CreateDate,
                UpdateDate = model.UpdateDate,
                UserId = model.UserId,
                VehicleId = model.VehicleId,
                CatchedTime = model.CaughtTime,
                CountCar = model.CountCar,
                SrcLat = model.SrcAddress.Lat,
                SrcLng = model.SrcAddress.Lng,
                SrcAddress = model.SrcAddress.FormattedAddress,
                SrcLocationName = model.SrcAddress.Name,
                Comment = model.Comment,
                State = (int)model.State,
                BookCode = model.BookId,
                UpdatedDate = model.UpdatedDate,
                Estimates = model.Estimates,
                IsCatcherCar = model.IsCatcherCar,
                RouteId = model.RouteId,
                LandmarkId = model.LandmarkId,
                Polyline = model.Polyline,
                Polyline2 = model.Polyline2
            };
            if (model.PromotionStore != null)
                realm.PromotionStore = JsonConvert.SerializeObject(model.PromotionStore);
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
            realm.CompanyId = model.CompanyId;
            if (model.VehicleInfo != null)
            {
                realm.VehiclePlate = model.VehicleInfo.VehiclePlate;
                realm.VehicleNo = model.VehicleInfo.VehicleNo;
                realm.VehicleTypeName = model.VehicleInfo.VehicleTypeName;
                realm.VehicleName = model.VehicleInfo.VehicleName;
                realm.VehicleImage = model.VehicleInfo.VehicleImage;
                realm.VehicleColor = model.VehicleInfo.VehicleColor;
                realm.SeatNumber = model.VehicleInfo.SeatNumber;
            }
            if (model.DriverInfo != null)
            {
                realm.DriverInfo = JsonConvert.SerializeObject(model.DriverInfo);
            }
            realm.Distance = model.Distance;
            return realm;
        }

        /// <summary>
        /// Optional parts are rebuilt only when their key column has text: each destination needs
        /// its formatted address, VehicleInfo needs VehiclePlate, and DriverInfo needs its JSON.
        /// Coordinates are cast to float. OrderTrip is left unset; All attaches it.
        /// </summary>
        private static ScheduleOrder DataToModel(ScheduleOrderRealm realm)
        {
            var data = new ScheduleOrder
            {
                Id = realm.Id,
                CreateDate = realm.CreateDate,
                UpdateDate = realm.UpdateDate,
                UserId = realm.UserId,
                CaughtTime = realm.CatchedTime,
                CountCar = realm.CountCar,
                Comment = realm.Comment,
                State = (BookedStep)realm.State,
                BookId = realm.BookCode,
                IsCatcherCar = realm.IsCatcherCar,
                UpdatedDate = realm.UpdatedDate,
                Estimates = realm.Estimates,
                SrcAddress = new BaAddress
                {
                    Lat = (float)realm.SrcLat,
                    Lng = (float)realm.SrcLng,
                    Name = realm.SrcLocationName,
                    FormattedAddress = realm.SrcAddress
                },
                RouteId = realm.RouteId,
                LandmarkId = realm.LandmarkId,
                Polyline = realm.Polyline,
                Polyline2 = realm.Polyline2,
                CompanyId = realm.CompanyId,
                VehicleId = realm.VehicleId,
                Distance = realm.Distance
            };
            if (!string.IsNullOrWhiteSpace(realm.DstAddress))
            {
                data.DstAddress = new BaAddress
                {
                    Lat = (float)realm.DstLat,
                    Lng = (float)realm.DstLng,
                    Name = realm.DstLocationName,
                    FormattedAddress = realm.DstAddress
                };
            }
            if (!string.IsNullOrWhiteSpace(realm.DstAddress2))
            {
                data.DstAddress2 = new BaAddress
                {
                    Lat = (float)realm.DstLat2,
                    Lng = (float)realm.DstLng2,
                    Name = realm.DstLocationName2,
                    FormattedAddress = realm.DstAddress2
                };
            }
            if (!string.IsNullOrWhiteSpace(realm.VehiclePlate))
            {
                data.VehicleInfo = new VehicleInfo
                {
                    VehiclePlate = realm.VehiclePlate,
                    VehicleNo = realm.VehicleNo,
                    VehicleTypeName = realm.VehicleTypeName,
                    VehicleName = realm.VehicleName,
                    VehicleImage = realm.VehicleImage,
                    VehicleColor = realm.VehicleColor,
                    SeatNumber = realm.SeatNumber
                };
            }
            if (!string.IsNullOrWhiteSpace(realm.DriverInfo))
            {
                // A DriverInfo string that fails to parse is written to the console and the
                // exception is rethrown, so reading that schedule fails.
                try
                {
                    data.DriverInfo = JsonConvert.DeserializeObject<DriverInfo>(realm.DriverInfo);
                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e);
                    throw;
                }
            }
            // Unlike DriverInfo, a PromotionStore that fails to parse, for any reason, becomes a
            // new empty PromotionStore and the read still succeeds.
            try
            {
                data.PromotionStore = JsonConvert.DeserializeObject<PromotionStore>(realm.PromotionStore);
            }
            catch (Exception e)
            {
                data.PromotionStore = new PromotionStore();
            }
            return data;
        }
    }
}
