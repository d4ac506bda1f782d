/*
 * Converts order-history records to and from booking and scheduled-order models. It also maps a
 * history status and a delivery order status to a display label and color, and computes fee totals
 * that it shows in a price-detail popup. ConvertHistoryToBook relies on ConvertHistoryToOrder for
 * the nested delivery order, and ConvertScheduleOrderToHistory copies the same delivery fields
 * back, plus optional vehicle, driver and promotion data. Each popup method takes its fixed total
 * from the matching total method, so item lists and total formulas must change together.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Home.Main;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Constant;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Model;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using HistoryOrderTrip = Shared.Connect.Controller.ApiHistory.HistoryOrderTrip;
using HistoryParserOrder = Shared.Connect.Controller.ApiHistory.HistoryParserOrder;

namespace Shared.Business.Components.History
{
    public static class HistoryUtils
    {
        /// <summary>
        /// A new dictionary is built on every read, so callers may modify the result freely. It
        /// holds only Success and Cancel, so any other status has no entry.
        /// </summary>
        public static Dictionary<HistoryStatus, Tuple<string, Color>> DictBookStatus {
            get {
                return new Dictionary<HistoryStatus, Tuple<string, Color>> {
                    [HistoryStatus.Success] = new Tuple<string, Color>(Strings.StatusSuccessful, Colors.TripOrderSuccess),
                    [HistoryStatus.Cancel] = new Tuple<string, Color>(Strings.StatusCancelled, Colors.TripOrderFail),
                };
            }
        }

        /// <summary>
        /// The promotion is always rebuilt as a money-type discount using the history's Discount
        /// amount. OrderTrip is null when the history carries no nested delivery trip.
        /// </summary>
        public static BookedHistory ConvertHistoryToBook(this HistoryParserOrder historyParserOrder) {
            return new BookedHistory {
                SrcAddress = new BaAddress(historyParserOrder.FromAddress),
                DstAddress = new BaAddress(historyParserOrder.ToAddress),
                Comment = historyParserOrder.UserNote,
                PromotionStore = new PromotionStore {
                    Code = historyParserOrder.PromoCode,
                    MoneySale = historyParserOrder.Discount,
                    PromoteFormat = PromoteType.Money
                },
                OrderTrip = ConvertHistoryToOrder(historyParserOrder)
            };
        }
        /// <summary>
        /// Returns null when the history has no nested delivery trip, so callers must check before
        /// use. DriverNote comes from the parent record's UserNote, not from the trip itself.
        /// </summary>
        public static OrderTrip ConvertHistoryToOrder(this HistoryParserOrder historyParserOrder) {
            HistoryOrderTrip historyOrderTrip = historyParserOrder.HistoryOrderTrip;
            if (historyOrderTrip == null) {
                return null;
            }
            return new OrderTrip {
                ShippingMark = historyOrderTrip.ShippingMark,
                ApartmentNumber = historyOrderTrip.ApartmentNumber,
                RecvFullName = historyOrderTrip.RecvFullName,
                RecvPhone = historyOrderTrip.RecvPhone,
                GoodsTypeName = historyOrderTrip.GoodsTypeName,
                WeightName = historyOrderTrip.WeightName,
                GoodsNote = historyOrderTrip.GoodsNote,
                DebtMoney = historyOrderTrip.DebtMoney,
                GoodsPrice = historyOrderTrip.GoodsPrice,
                GoodsTypeId = historyOrderTrip.GoodsTypeId,
                ServiceName = historyOrderTrip.ServiceName,
                PaymentMethodName = historyOrderTrip.PaymentMethodName,
                DebtMoneyFee = historyOrderTrip.DebtMoneyFee,
                ServiceFee = historyOrderTrip.ServiceFee,
                ServiceId = historyOrderTrip.ServiceId,
                PaymentMethod = historyOrderTrip.PaymentMethod,
                Status = historyOrderTrip.OrderStatus,
                ReturnGoodsFee = historyOrderTrip.ReturnGoodsFee,
                DriverNote = historyParserOrder.UserNote,
                WeightValue = historyOrderTrip.WeightValue,
                WeightId = historyOrderTrip.WeightId
            };
        }
        /// <summary>
        /// Assumes scheduleOrder.OrderTrip is non-null, because its fields are read without a
        /// check. Vehicle, driver and promotion data are optional and are copied only when present.
        /// </summary>
        public static HistoryParserOrder ConvertScheduleOrderToHistory(this ScheduleOrder scheduleOrder) {
            OrderTrip orderTrip = scheduleOrder.OrderTrip;
            HistoryOrderTrip historyOrderTrip = new HistoryOrderTrip {
                ShippingMark = orderTrip.ShippingMark,
                ApartmentNumber = orderTrip.ApartmentNumber,
                RecvFullName = orderTrip.RecvFullName,
                RecvPhone = orderTrip.RecvPhone,
                GoodsTypeName = orderTrip.GoodsTypeName,
                WeightName = orderTrip.WeightName,
                GoodsNote = orderTrip.GoodsNote,
                DebtMoney = orderTrip.DebtMoney,
                GoodsPrice = orderTrip.GoodsPrice,
                GoodsTypeId = orderTrip.GoodsTypeId,
                ServiceName = orderTrip.ServiceName,
                PaymentMethodName = orderTrip.PaymentMethodName,
                DebtMoneyFee = orderTrip.DebtMoneyFee,
                ServiceFee = orderTrip.ServiceFee,
                ServiceId = orderTrip.ServiceId,
                PaymentMethod = orderTrip.PaymentMethod,
                OrderStatus = orderTrip.Status,
                ReturnGoodsFee = orderTrip.ReturnGoodsFee,
                WeightValue = orderTrip.WeightValue,
                WeightId = orderTrip.WeightId,
                Distance = scheduleOrder.Distance
            };
            HistoryParserOrder historyParserOrder = new HistoryParserOrder {
                BookCode = scheduleOrder.BookId,
                CompanyId = scheduleOrder.CompanyId,
                BookTime = scheduleOrder.UpdateDate?.CurrentSeconds() ?? 0,
                FromAddress = (Address)scheduleOrder.SrcAddress,
                ToAddress = (Address)scheduleOrder.DstAddress,
                UserNote = scheduleOrder.Comment,
                Distance = scheduleOrder.Distance,
                HistoryOrderTrip = historyOrderTrip
            };

            // When VehicleInfo is null, all vehicle fields keep their default values.
            if (scheduleOrder.VehicleInfo != null) {
                historyParserOrder.Plate = scheduleOrder.VehicleInfo.VehiclePlate;
                historyParserOrder.CarNo = scheduleOrder.VehicleInfo.VehicleNo;
                historyParserOrder.CarTypeVi = scheduleOrder.VehicleInfo.VehicleTypeName;
                historyParserOrder.CarTypeEn = scheduleOrder.VehicleInfo.VehicleTypeName;
                historyParserOrder.VehicleName = scheduleOrder.VehicleInfo.VehicleName;
                historyParserOrder.VehicleImage = scheduleOrder.VehicleInfo.VehicleImage;
                historyParserOrder.VehicleColor = scheduleOrder.VehicleInfo.VehicleColor;
                historyParserOrder.CarTypeId = scheduleOrder.VehicleInfo.CarType;
                historyParserOrder.SeatNumber = scheduleOrder.VehicleInfo.SeatNumber;
            }
            // When DriverInfo is null, the driver phone, name, rating and avatar keep their
            // defaults.
            if (scheduleOrder.DriverInfo != null) {
                historyParserOrder.PhoneNumber = scheduleOrder.DriverInfo.Phone;
                historyParserOrder.NameDrive = scheduleOrder.DriverInfo.Name;
                historyParserOrder.Rating = scheduleOrder.DriverInfo.Rating;
                historyParserOrder.AvatarLink = scheduleOrder.DriverInfo.AvatarLink;
            }

            // Without a promotion, PromoCode and Discount stay at their defaults, so
            // GetHistoryTotalMoney subtracts the default Discount.
            if (scheduleOrder.PromotionStore != null) {
                historyParserOrder.PromoCode = scheduleOrder.PromotionStore.Code;
                historyParserOrder.Discount = scheduleOrder.PromotionStore.MoneySale;
            }
            return historyParserOrder;
        }
        /// <summary>
        /// Delegates to BookingUtils.IcOnMap, passing the nearby-bike image as its second argument.
        /// </summary>
        public static string IcOnMapDefaultBike(int type) {
            return BookingUtils.IcOnMap(type, Images.IcBikeNear);
        }
        /// <summary>
        /// Checks run in a fixed order. Cancel always wins. With no trip, the status's own entry is
        /// used, or Cancel if TryGet yields null. Success with a staff-confirmed-done trip shows
        /// success. Anything else takes its label and color from the delivery order status. For
        /// example, Success with a trip still in transit shows that trip's status text, not
        /// "successful".
        /// </summary>
        public static Tuple<string, Color> ConvertStatusToViewModel(HistoryStatus historyStatus, HistoryOrderTrip orderTrip) {
            Dictionary<HistoryStatus, Tuple<string, Color>> dict = DictBookStatus;
            if (historyStatus == HistoryStatus.Cancel) {
                return dict[HistoryStatus.Cancel];
            }
            Tuple<string, Color> history = dict.TryGet(historyStatus);
            if (orderTrip == null) {
                if (history == null) {
                    history = dict[HistoryStatus.Cancel];
                }
                return history;
            }
            // Success counts only when the delivery trip has also reached StaffConfirmDoneOrder.
            if (historyStatus == HistoryStatus.Success && orderTrip.OrderStatus == Connect.Controller.OrderTrip.OrderStatus.StaffConfirmDoneOrder) {
                return dict[HistoryStatus.Success];
            }
            // Uses the delivery order status mapping from OrderUtils rather than the history
            // dictionary.
            OrderStatusModel model = OrderUtils.GetOrderStatus(orderTrip.OrderStatus);
            return new Tuple<string, Color>(model.Msg, model.Color);
        }
        /// <summary>
        /// orderTrip must be non-null. The returned-goods line is added for the same two cancel
        /// statuses that GetOrderHistoryTotalMoney charges, so the listed items match the total.
        /// The popup call is not awaited.
        /// </summary>
        public static void ShowPriceDetailHistory(HistoryOrderTrip orderTrip, int promotion) {
            List<OrderPriceDetailItem> priceDetailItems = new List<OrderPriceDetailItem> {
                new OrderPriceDetailItem {Name = orderTrip.ServiceName, Value = orderTrip.ServiceFee},
                new OrderPriceDetailItem {Name = Strings.ConfirmOrderRecvTempMoney, Value = orderTrip.DebtMoney},
                new OrderPriceDetailItem {Name = Strings.ConfirmOrderRecvTempMoneyFee, Value = orderTrip.DebtMoneyFee},
                new OrderPriceDetailItem {Name = Strings.ConfirmOrderPromotion, Value = promotion, IsMinus = true, TextColor = Color.Orange },
            };
            if (orderTrip.OrderStatus == Connect.Controller.OrderTrip.OrderStatus.CustomerCancelBookingB ||
                orderTrip.OrderStatus == Connect.Controller.OrderTrip.OrderStatus.StaffCancelOrder) {
                priceDetailItems.Add(new OrderPriceDetailItem {Name = Strings.OrderReturnedFee, Value = orderTrip.ReturnGoodsFee});
            }
            LfPopupPage.ShowAsync(new OrderConfirmPriceDetailPopup(new OrderPriceDetailParams {
                DataSource = priceDetailItems,
                FixPrice = GetOrderHistoryTotalMoney(orderTrip, promotion)
            }));
        }
        /// <summary>
        /// Only service fee plus collection fee minus promotion is clamped at zero. Goods money and
        /// any return fee are added afterwards, so a promotion never reduces them. Example: 20000 +
        /// 5000 - 30000 = -5000, clamped to 0; adding DebtMoney 100000 gives 100000; under
        /// StaffCancelOrder with ReturnGoodsFee 10000 the total is 110000.
        /// </summary>
        public static int GetOrderHistoryTotalMoney(HistoryOrderTrip orderTrip, int promotion) {
            int total = orderTrip.ServiceFee + orderTrip.DebtMoneyFee - promotion;
            if (total < 0) {
                total = 0;
            }
            total += orderTrip.DebtMoney;
            // The return fee is charged only when the customer or staff cancelled the delivery.
            if (orderTrip.OrderStatus == Connect.Controller.OrderTrip.OrderStatus.CustomerCancelBookingB ||
                orderTrip.OrderStatus == Connect.Controller.OrderTrip.OrderStatus.StaffCancelOrder) {
                total += orderTrip.ReturnGoodsFee;
            }
            return total;
        }
        /// <summary>
        /// The discount applies only to transport plus waiting fees, clamped at zero, and the
        /// addition fee is added afterwards. Example: 30000 + 5000 - 40000 = -5000, clamped to 0;
        /// with AdditionFee 10000 the total is 10000.
        /// </summary>
        public static int GetHistoryTotalMoney(this HistoryParserOrder history) {
            int total = history.TransportFee + history.WaitingFee - history.Discount;
            total = total > 0 ? total : 0;
            total += history.AdditionFee;
            return total;
        }
        /// <summary>
        /// As async void, the caller cannot await this method or observe its exceptions. The listed
        /// items come from HistoryModel's own fee properties, while the total comes from
        /// history.HistoryParserOrder, which must be non-null. Both sources must hold the same fees
        /// for the popup to add up.
        /// </summary>
        public static async void ShowFeeDetail(this HistoryModel history) {
            List<OrderPriceDetailItem> priceDetailItems = new List<OrderPriceDetailItem> {
                new OrderPriceDetailItem {Name = Strings.FareTotalLabel, Value = history.TransportFee},
                new OrderPriceDetailItem {Name = Strings.FareWaitLabel, Value = history.WaitingFee},
                new OrderPriceDetailItem {Name = Strings.FareExtendLabel, Value = history.AdditionFee},
                new OrderPriceDetailItem {Name = Strings.FareSaleLabel, Value = history.Discount, IsMinus = true},
            };
            await LfPopupPage.Show(new OrderConfirmPriceDetailPopup(new OrderPriceDetailParams {
                DataSource = priceDetailItems,
                FixPrice = history.HistoryParserOrder.GetHistoryTotalMoney()
            }));
        }
    }
}
