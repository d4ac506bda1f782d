/*
 * Describes a flat record that Realm persists, holding only scalar fields: ids and amounts as
 * ints, names and notes as strings, and optional timestamps. Realm stores each public
 * auto-property as a column, so adding, renaming or retyping one changes the stored schema.
 */
using System;
using Realms;
using Shared.Data.Interface;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Shared.Data.RealmEntity
{
    public class OrderTripRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm keeps Id unique across stored objects of this type; adding a second object with an
        /// existing Id fails unless the add is told to update.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so a stored record may have no timestamp.
        /// </summary>
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public string ShippingMark { get; set; }
        public int BookId { get; set; }
        public int Price { get; set; }
        public string ToName { get; set; }
        public string ToPhone { get; set; }
        public int GoodsTypeId { get; set; }
        public string WeightName { get; set; }
        public string GoodsNote { get; set; }
        public int GoodsMoney { get; set; }
        public int DebtMoney { get; set; }
        public int DebtMoneyFee { get; set; }
        public int PaymentMethod { get; set; }
        public string PaymentMethodName { get; set; }
        public string GoodsTypeName { get; set; }
        public int WeightId { get; set; }
        public string ApartmentNumber { get; set; }
        public int ServiceId { get; set; }
        public string ServiceName { get; set; }
        public int ServiceValue { get; set; }
        /// <summary>
        /// This is the only floating-point field; every other numeric value here is a whole-number
        /// int.
        /// </summary>
        public double WeightValue { get; set; }
        public string OrderOption { get; set; }
        public int SenderPayment { get; set; }
        public int OrderStatus { get; set; }
        public int ReturnGoodsFee { get; set; }
        public string DriverNote { get; set; }
        public int OrderTypeByTrip { get; set; }
        public string StatusText { get; set; }
        public int GroupStatus { get; set; }
    }
}
