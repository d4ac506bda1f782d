/*
 * Plain data for the delivery order tied to a booking: receiver, goods type, price and weight, and
 * the chosen service with its fees. It also holds debt money, payment method and group, and
 * status. BookIdRealm and BookCode link it to its booking, and OrderTypeByTrip records whether
 * that booking was made now or scheduled.
 */
using System;
using Shared.Business.Storage.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Đơn giao hàng của một cuốc (OrderTripDao maps it from OrderTripRealm)
    /// </summary>
    public class OrderTrip : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }

        /// <summary>
        /// Id of the BookedHistoryRealm / ScheduleOrderRealm the order belongs to
        /// </summary>
        public int BookIdRealm { get; set; }
        public string BookCode { get; set; }
        /// <summary>
        /// Now or Schedule, kept next to BookIdRealm, whose comment names both a booking-history
        /// and a scheduled-order record as possible owners.
        /// </summary>
        public OrderTypeByTrip OrderTypeByTrip { get; set; }
        public string ShippingMark { get; set; }
        public int GoodsPrice { get; set; }
        public PaymentGroupTypeEnum PaymentGroupType { get; set; }
        public int WeightId { get; set; }
        public string WeightName { get; set; }
        /// <summary>
        /// The weight as a number, beside the chosen weight's id and name.
        /// </summary>
        public double WeightValue { get; set; }
        public string GoodsNote { get; set; }
        public int GoodsTypeId { get; set; }
        public string GoodsTypeName { get; set; }
        /// <summary>
        /// Debt money with its own fee field, next to ServiceFee and ReturnGoodsFee below.
        /// </summary>
        public int DebtMoney { get; set; }
        public int DebtMoneyFee { get; set; }
        public int PaymentMethod { get; set; }
        public string PaymentMethodName { get; set; }
        public string RecvFullName { get; set; }
        public string RecvPhone { get; set; }
        public string ApartmentNumber { get; set; }
        public int ServiceId { get; set; }
        public string ServiceName { get; set; }
        public int ServiceFee { get; set; }
        public string OrderOption { get; set; }
        public int SenderPayment { get; set; }
        public int ReturnGoodsFee { get; set; }
        /// <summary>
        /// Status is held three ways: the enum value, its display text and a group status.
        /// </summary>
        public OrderStatus Status { get; set; }
        public string StatusText { get; set; }
        public OrderGroupStatus GroupStatus { get; set; }
        public string DriverNote { get; set; }
    }
}
