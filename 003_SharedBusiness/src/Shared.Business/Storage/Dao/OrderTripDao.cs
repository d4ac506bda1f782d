/*
 * Stores order trips as OrderTripRealm rows and converts them back to OrderTrip models through
 * BaseRepository.Instance. Writes go through extension methods on OrderTrip and List<OrderTrip>,
 * which hand the repository both the model and the ModelToData conversion. Reads convert rows with
 * the public DataToModel extension. Rows can be removed by book id, by OrderTypeByTrip, by
 * matching a list of ScheduleOrder ids to BookId, or all at once. Several fields change name
 * between the two shapes: BookIdRealm becomes BookId, GoodsPrice becomes Price, PaymentGroupType
 * becomes GoodsMoney, RecvFullName becomes ToName and ServiceFee becomes ServiceValue. Enums are
 * stored as ints.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class OrderTripDao
    {
        public static IEnumerable<OrderTripRealm> AllRealm()
        {
            return BaseRepository.Instance.All<OrderTripRealm>();
        }

        /// <summary>
        /// Returns null when AllRealm returns null or when no row has that BookId. If several rows
        /// share the BookId, only the first is returned.
        /// </summary>
        public static OrderTrip GetByBookId(int bookId)
        {
            return AllRealm()?
                .Where(realm => realm.BookId == bookId)
                .Select(DataToModel).FirstOrDefault();
        }

        public static void Remove(int bookId)
        {
            var data = BaseRepository.Instance.FindQueryable<OrderTripRealm>(realm => realm.BookId == bookId);
            // RemoveRange is called only when the query found at least one row.
            if (data != null && data.Any())
            {
                BaseRepository.Instance.RemoveRange(data);
            }
        }

        public static void Remove(OrderTypeByTrip typeByTrip)
        {
            // The enum is compared by its int value, the same form ModelToData writes.
            var data = BaseRepository.Instance.FindQueryable<OrderTripRealm>(realm =>
                realm.OrderTypeByTrip == (int)typeByTrip);
            if (data != null && data.Any())
            {
                BaseRepository.Instance.RemoveRange(data);
            }
        }

        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<OrderTripRealm>();
        }

        public static void Remove(List<ScheduleOrder> scheduleOrders)
        {
            // A null or empty list returns early, so the table is never read for it.
            if (scheduleOrders == null || scheduleOrders.Count == 0)
            {
                return;
            }

            var data = BaseRepository.Instance.All<OrderTripRealm>()
                ?.Where(realm => scheduleOrders.FirstOrDefault(order => order.Id == realm.BookId) != null)
                .ToList();

            if (data != null && data.Any())
            {
                BaseRepository.Instance.RemoveRange(data);
            }
        }

        /// <summary>
        /// The conversion is passed as a delegate, so ModelToData runs only when the repository
        /// invokes it.
        /// </summary>
        public static OrderTripRealm Insert(this OrderTrip model)
        {
            return BaseRepository.Instance.Add(model, () => ModelToData(model));
        }

        public static bool UpdateOrInsert(this OrderTrip model)
        {
            // Returns true when the repository gives back a non-null row.
            return BaseRepository.Instance.UpdateOrInsert(model, () => ModelToData(model)) != null;
        }

        public static OrderTripRealm Update(this OrderTrip model)
        {
            return BaseRepository.Instance.Update(model, () => ModelToData(model));
        }

        public static void Update(this List<OrderTrip> models)
        {
            // A null or empty list returns before reaching the repository.
            if (models == null || models.Count == 0)
            {
                return;
            }
            
            BaseRepository.Instance.Update(models, ModelToData);
        }

        private static OrderTripRealm ModelToData(OrderTrip model)
        {
            var orderTripRealm = new OrderTripRealm()
            {
                Id = model.Id,
                CreateDate = model.CreateDate,
                UpdateDate = model.UpdateDate,
                ShippingMark = model.ShippingMark,
                BookId = model.BookIdRealm,
                Price = model.GoodsPrice,
                GoodsMoney = (int)model.PaymentGroupType,
                WeightName = model.WeightName,
                GoodsNote = model.GoodsNote,
                GoodsTypeId = model.GoodsTypeId,
                DebtMoney = model.DebtMoney,
                PaymentMethod = model.PaymentMethod,
                ToName = model.RecvFullName,
                ToPhone = model.RecvPhone,
                PaymentMethodName = model.PaymentMethodName,
                GoodsTypeName = model.GoodsTypeName,
                WeightId = model.WeightId,
                ApartmentNumber = model.ApartmentNumber,
                ServiceId = model.ServiceId,
                ServiceName = model.ServiceName,
                ServiceValue = model.ServiceFee,
                DebtMoneyFee = model.DebtMoneyFee,
                WeightValue = model.WeightValue,
                OrderOption = model.OrderOption,
                SenderPayment = model.SenderPayment,
                OrderStatus = (int)model.Status,
                ReturnGoodsFee = model.ReturnGoodsFee,
                OrderTypeByTrip = (int)model.OrderTypeByTrip,
                DriverNote = model.DriverNote,
                StatusText = model.StatusText,
                GroupStatus = (int)model.GroupStatus
            };
            
            return orderTripRealm;
        }

        /// <summary>
        /// Public so that GetByBookId and other callers can convert rows. Each int column is cast
        /// back to its enum, and an int with no matching member still casts without error.
        /// </summary>
        public static OrderTrip DataToModel(this OrderTripRealm model)
        {
            var orderTrip = new OrderTrip
            {
                Id = model.Id,
                CreateDate = model.CreateDate,
                UpdateDate = model.UpdateDate,
                ShippingMark = model.ShippingMark,
                BookIdRealm = model.BookId,
                GoodsPrice = model.Price,
                PaymentGroupType = (PaymentGroupTypeEnum)model.GoodsMoney,
                WeightName = model.WeightName,
                GoodsNote = model.GoodsNote,
                GoodsTypeId = model.GoodsTypeId,
                DebtMoney = model.DebtMoney,
                PaymentMethod = model.PaymentMethod,
                RecvFullName = model.ToName,
                RecvPhone = model.ToPhone,
                PaymentMethodName = model.PaymentMethodName,
                GoodsTypeName = model.GoodsTypeName,
                WeightId = model.WeightId,
                ApartmentNumber = model.ApartmentNumber,
                ServiceId = model.ServiceId,
                ServiceName = model.ServiceName,
                ServiceFee = model.ServiceValue,
                DebtMoneyFee = model.DebtMoneyFee,
                WeightValue = model.WeightValue,
                OrderOption = model.OrderOption,
                SenderPayment = model.SenderPayment,
                Status = (OrderStatus)model.OrderStatus,
                ReturnGoodsFee = model.ReturnGoodsFee,
                OrderTypeByTrip = (OrderTypeByTrip)model.OrderTypeByTrip,
                DriverNote = model.DriverNote,
                StatusText = model.StatusText,
                GroupStatus = (OrderGroupStatus)model.GroupStatus
            };

            return orderTrip;
        }
    }
}
