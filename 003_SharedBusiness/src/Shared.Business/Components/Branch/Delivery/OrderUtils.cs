/*
 * Static helpers for delivery orders. They map order statuses to display text and color, compute
 * and show an order's price breakdown, and open the driver info popup with an estimated time. They
 * also convert between the two vehicle price shapes and submit a batch of scheduled orders to the
 * server. Several methods read shared session state in SessionStore, mainly ActiveBooked and the
 * current user. SendInitMultiTrip gives each scheduled order a book id and a local row, sends them
 * in one request, then matches the response trips back by book id and writes their status to local
 * storage before calling the caller's completion.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Model;
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.Delivery
{
    public static class OrderUtils
    {
        #region OrderStatus

        /// <summary>
        /// GetOrderStatus hands out these same instances, so every caller shares them. Coming and
        /// Arrived share the delivering text, and Accepting and Waiting share the system-received
        /// text.
        /// </summary>
        public static readonly Dictionary<OrderStatus, OrderStatusModel> DictOrderStatus = new Dictionary<OrderStatus, OrderStatusModel>
        {
            {OrderStatus.None, new OrderStatusModel(OrderStatus.None, Resources.Strings.OrderStatusNone, Colors.Second)},
            {OrderStatus.Accepting, new OrderStatusModel(OrderStatus.Accepting, Resources.Strings.SystemReceivedOrder, Color.Orange)},
            {OrderStatus.Booked, new OrderStatusModel(OrderStatus.Booked, Resources.Strings.DriverReceivedOrder, Color.Orange)},
            {OrderStatus.BookedLockSuccess, new OrderStatusModel(OrderStatus.BookedLockSuccess, Resources.Strings.OrderStatusDriverReceived, Color.Orange)},
            {OrderStatus.Coming, new OrderStatusModel(OrderStatus.Coming, Resources.Strings.OrderStatusDelivering, Color.Orange)},
            {OrderStatus.Arrived, new OrderStatusModel(OrderStatus.Arrived, Resources.Strings.OrderStatusDelivering, Color.Orange)},
            {OrderStatus.Success, new OrderStatusModel(OrderStatus.Success, Resources.Strings.StatusSuccessful, Colors.Primary)},
            {OrderStatus.Returning, new OrderStatusModel(OrderStatus.Returning, Resources.Strings.OrderStatusReturning, Color.Brown)},
            {OrderStatus.Returned, new OrderStatusModel(OrderStatus.Returned, Resources.Strings.OrderStatusReturned, Color.Brown)},
            {OrderStatus.Waiting, new OrderStatusModel(OrderStatus.Waiting, Resources.Strings.SystemReceivedOrder, Color.Orange)},
            {OrderStatus.DriverCanceled, new OrderStatusModel(OrderStatus.DriverCanceled, Resources.Strings.OrderStatusDriverCancel, Color.Red)},
        };

        public static OrderStatusModel GetOrderStatus(OrderStatus status)
        {
            // When TryGet yields null for the status, the None entry is returned instead, so the
            // result is never null while the None entry exists.
            return DictOrderStatus.TryGet(status) ?? DictOrderStatus[OrderStatus.None];
        }

        #endregion

        #region StatusAlertCompalete

        /// <summary>
        /// Status texts for the completion alert. Unlike DictOrderStatus, this maps Coming to the
        /// driver-received text and has no entry for Waiting, so indexing it with Waiting throws
        /// KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<OrderStatus, string> OrderStatusAlertComplete = new Dictionary<OrderStatus, string>
        {
            {OrderStatus.None, Resources.Strings.OrderStatusNone},
            {OrderStatus.Accepting, Resources.Strings.SystemReceivedOrder},
            {OrderStatus.Booked, Resources.Strings.DriverReceivedOrder},
            {OrderStatus.BookedLockSuccess, Resources.Strings.OrderStatusDriverReceived},
            {OrderStatus.Coming, Resources.Strings.OrderStatusDriverReceived},
            {OrderStatus.Arrived, Resources.Strings.OrderStatusDelivering},
            {OrderStatus.Success, Resources.Strings.StatusSuccessful},
            {OrderStatus.Returning, Resources.Strings.OrderStatusReturning},
            {OrderStatus.Returned, Resources.Strings.OrderStatusReturned},
            {OrderStatus.DriverCanceled, Resources.Strings.OrderStatusDriverCancel},
        };

        #endregion

        /// <summary>
        /// This is evaluated on every access, so it always reflects the ActiveBooked that the
        /// session holds at that moment.
        /// </summary>
        private static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        /// <summary>
        /// Builds four rows: the service fee, DebtMoneyFee, DebtMoney, and the promotion, shown as
        /// a minus in orange. It then opens the price popup with the total from GetTotalMoney. The
        /// promotion row and the total both use the session's ActiveBooked promotion, not anything
        /// on orderTrip. With no promotion the row shows 0.
        /// </summary>
        public static void ShowPriceDetail(this OrderTrip orderTrip)
        {
            var lstPriceDetailItems = new List<OrderPriceDetailItem>
            {
                new OrderPriceDetailItem
                {
                    Name = orderTrip.ServiceName,
                    Value = orderTrip.ServiceFee,
                },
                new OrderPriceDetailItem
                {
                    Name = Resources.Strings.ConfirmOrderRecvTempMoneyFee,
                    Value = orderTrip.DebtMoneyFee,
                },
                new OrderPriceDetailItem
                {
                    Name = Resources.Strings.ConfirmOrderRecvTempMoney,
                    Value = orderTrip.DebtMoney,
                },
                new OrderPriceDetailItem
                {
                    Name = Resources.Strings.ConfirmOrderPromotion,
                    Value = ActiveBooked.PromotionStore?.MoneySale ?? 0,
                    IsMinus = true,
                    TextColor = Color.Orange
                },
            };

            LfPopupPage.Show(new OrderConfirmPriceDetailPopup(new OrderPriceDetailParams
            {
                DataSource = lstPriceDetailItems,
                FixPrice = orderTrip.GetTotalMoney(ActiveBooked.PromotionStore),
            }));
        }

        /// <summary>
        /// Returns SenderPayment only when the order is paid by the sender and that amount is
        /// positive. A null order, any other payment group, or a zero or negative SenderPayment all
        /// give 0.
        /// </summary>
        public static int GetDeliverPayment(this OrderTrip orderTrip)
        {
            if (orderTrip == null)
            {
                return 0;
            }

            if (orderTrip.PaymentGroupType == PaymentGroupTypeEnum.PayBySend && orderTrip.SenderPayment > 0)
            {
                return orderTrip.SenderPayment;
            }

            return 0;
        }

        /// <summary>
        /// The promotion is subtracted only from the two fees, that part is floored at 0, and
        /// DebtMoney is then added in full. Example: ServiceFee 20000 plus DebtMoneyFee 5000 minus
        /// MoneySale 30000 gives -5000. That is floored to 0, and adding DebtMoney 100000 makes
        /// 100000. orderTrip must not be null.
        /// </summary>
        public static int GetTotalMoney(this OrderTrip orderTrip, PromotionStore promotion)
        {
            var money = orderTrip.ServiceFee + orderTrip.DebtMoneyFee;
            if (promotion != null)
            {
                money -= promotion.MoneySale;
            }

            // The floor keeps a promotion larger than the fees from reducing the DebtMoney added
            // below.
            if (money < 0)
            {
                money = 0;
            }

            //Xe ứng
            money += orderTrip.DebtMoney;

            return money;
        }

        #region ShowDriverInfoToAcceptDetail

        /// <summary>
        /// Opens the driver detail popup with an estimated time. When isVisibleFinish is true, the
        /// distance is measured from the vehicle to the finish location and labelled as delivery.
        /// Otherwise it is measured to the start location and labelled as pickup. Nothing is shown
        /// when the session has no active order trip.
        /// </summary>
        public static void ShowOrderDriverInfoDetail(bool isVisibleFinish)
        {
            ActiveBookedStore activeBooked = SessionStore.ActiveBooked;
            if (activeBooked.OrderTrip == null)
            {
                return;
            }

            TimeDuration timeDuration;
            if (isVisibleFinish)
            {
                // The moving time is added to the local clock. For example, a result of 12 gives
                // now plus 12 minutes.
                var time = BookingUtils.CalcMovingTime(BookingUtils.DistanceFromVehicleToFinishLocation(activeBooked)); //in minute

                timeDuration = new TimeDuration
                {
                    Title = Resources.Strings.EstimatedDeliveryTime,
                    DateTime = DateTime.Now.AddMinutes(time),
                    Status = Resources.Strings.DriverDelivering
                };
            }
            else
            {
                var time = BookingUtils.CalcMovingTime(BookingUtils.DistanceFromVehicleToStartLocation(activeBooked)); //in minute

                timeDuration = new TimeDuration
                {
                    Title = Resources.Strings.EstimateReceivedTime,
                    DateTime = DateTime.Now.AddMinutes(time),
                    Status = Resources.Strings.DriverReceiving
                };
            }

            // The session's active booking itself is passed to the page together with the computed
            // time.
            LfPopupPage.Show(new OrderDriverInfoDetailPage(new OrderDetailParam
            {
                TimeDuration = timeDuration,
                BookedHistory = activeBooked
            }));
        }

        #endregion

        /// <summary>
        /// Copies the fields the two shapes share and casts PromoteFormat from its int code to
        /// PromoteType. MaxPrice and DriverMaxPrice are set to 0 rather than copied. A null input
        /// gives null.
        /// </summary>
        public static VehicleWithPriceV3 ConvertVehicleWithPriceV3(this VehicleWithPriceV2 v2)
        {
            if (v2 == null)
            {
                return null;
            }

            return new VehicleWithPriceV3
            {
                Description = v2.Description,
                Price = v2.Price,
                CarType = v2.CarType,
                DebtFee = v2.DebtFee,
                DriverPrice = v2.DriverPrice,
                IncreaseStatus = v2.IncreaseStatus,
                MaxPrice = 0,
                MoneySale = v2.MoneySale,
                PercentAddition = v2.PercentAddition,
                PercentSale = v2.PercentSale,
                PriceType = v2.PriceType,
                PromoteFormat = (PromoteType) v2.PromoteFormat,
                ValueAddition = v2.ValueAddition,
                ValueSale = v2.ValueSale,
                DriverMaxPrice = 0,
                SuggestSaleCode = v2.SuggestSaleCode,
            };
        }

        /// <summary>
        /// Reverse of the conversion above, casting PromoteFormat back to int. MaxPrice and
        /// DriverMaxPrice are not copied, so a V3 to V2 to V3 round trip brings them back as 0.
        /// </summary>
        public static VehicleWithPriceV2 ConvertVehicleWithPriceV2(this VehicleWithPriceV3 v3)
        {
            if (v3 == null)
            {
                return null;
            }

            return new VehicleWithPriceV2
            {
                Description = v3.Description,
                Price = v3.Price,
                CarType = v3.CarType,
                DebtFee = v3.DebtFee,
                DriverPrice = v3.DriverPrice,
                IncreaseStatus = v3.IncreaseStatus,
                MoneySale = v3.MoneySale,
                PercentAddition = v3.PercentAddition,
                PercentSale = v3.PercentSale,
                PriceType = v3.PriceType,
                PromoteFormat = (int) v3.PromoteFormat,
                ValueAddition = v3.ValueAddition,
                ValueSale = v3.ValueSale,
                SuggestSaleCode = v3.SuggestSaleCode,
            };
        }

        /// <summary>
        /// The order argument is not read. The session's current ActiveBooked is returned as it is.
        /// </summary>
        public static ActiveBookedStore ConvertScheduleOrderToActiveBookedStore(this ScheduleOrder order)
        {
            return SessionStore.ActiveBooked;
        }

        /// <summary>
        /// Sends every given scheduled order in one request, using the session user's phone and
        /// password and the active booking's required plates. The error callback goes straight to
        /// the controller. complete is invoked only from the success handler, after the local
        /// writes.
        /// </summary>
        public static async Task SendInitMultiTrip(List<ScheduleOrder> scheduleOrders, Action<ErrorCode, HttpResponse<InitMultiTripResponse>> error, Action<InitMultiTripResponse> complete)
        {
            var request = new InitMultiTripRequest
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                Trips = new List<InitMultiTripItem>(),
                VehiclePlates = SessionStore.ActiveBooked.RequiredPlates,
            };

            foreach (var scheduleOrder in scheduleOrders)
            {
                // Orders without a book id get a fresh GUID here. It is the key used later to
                // match response trips back to orders.
                if (string.IsNullOrWhiteSpace(scheduleOrder.BookId))
                {
                    scheduleOrder.BookId = Guid.NewGuid().ToString();
                }

                // Orders with Id 0 or less are inserted before the request is sent, so the row
                // exists locally even if the call fails.
                if (scheduleOrder.Id <= 0)
                {
                    ScheduleOrderDao.Insert(scheduleOrder);
                    Logger.Debug("SendInitMultiTrip Insert =>>>", scheduleOrder.Id);
                }

                // CaughtTime is 0 when UpdateDate is unset. SrcAddress and DstAddress are read
                // without null checks, so every order needs both. CurrentLatLng is the device
                // position from the session, identical for every trip. A missing promotion sends
                // an empty sale code. A missing OrderTrip sends an empty NewOrderTrip with
                // IsOrderTrip false.
                var item = new InitMultiTripItem
                {
                    BookId = scheduleOrder.BookId,
                    CompanyId = scheduleOrder.CompanyId,
                    CaughtTime = scheduleOrder.UpdateDate.HasValue ? scheduleOrder.UpdateDate.Value.ServerCurrentSeconds() : 0,
                    FromAddress = new Address
                    {
                        Lat = scheduleOrder.SrcAddress.Lat,
                        Lng = scheduleOrder.SrcAddress.Lng,
                        FormattedAddress = scheduleOrder.SrcAddress.FormattedAddress,
                        Name = scheduleOrder.SrcAddress.Name,
                    },
                    ToAddress = new Address
                    {
                        Lat = scheduleOrder.DstAddress.Lat,
                        Lng = scheduleOrder.DstAddress.Lng,
                        FormattedAddress = scheduleOrder.DstAddress.FormattedAddress,
                        Name = scheduleOrder.DstAddress.Name,
                    },
                    CurrentLatLng = new LatLng
                    {
                        Latitude = SessionStore.CurrentLat.Float(),
                        Longitude = SessionStore.CurrentLng.Float(),
                    },
                    CarType = scheduleOrder.VehicleId,
                    Comment = scheduleOrder.OrderTrip?.DriverNote,
                    SaleOffCode = scheduleOrder.PromotionStore?.Code ?? string.Empty,
                    Distance = (float) scheduleOrder.Distance,
                    RouteId = scheduleOrder.RouteId,
                    OrderTrip = ConvertOrderTrip(scheduleOrder.OrderTrip),
                    IsOrderTrip = scheduleOrder.OrderTrip != null,
                };

                request.Trips.Add(item);
            }

            // The whole call is awaited. The handler runs only on success and looks up each
            // order's trip in the response by BookId.
            await new InitMultiTripController().IsWaiting().OnSubscribe(request).OnError(error).OnComplete((response) =>
            {
                foreach (var scheduleOrder in scheduleOrders)
                {
                    // With duplicate book ids in the response, FirstOrDefault takes the first
                    // match. A null Trips list leaves every order unmatched, and unmatched orders
                    // are only logged.
                    var book = response.Trips?.FirstOrDefault(item => item.BookId == scheduleOrder.BookId);
                    if (book != null)
                    {
                        // A matched order must have an OrderTrip, since it is dereferenced here.
                        // The trip takes the server's status and order code and is marked Wait,
                        // which IsWaitingDriver below checks.
                        scheduleOrder.OrderTrip.Status = book.OrderStatus;
                        scheduleOrder.OrderTrip.GroupStatus = OrderGroupStatus.Wait;
                        scheduleOrder.OrderTrip.ShippingMark = book.OrderCode;

                        // Stored orders have their trip row updated and linked to the order
                        // through BookIdRealm. An order that still has no Id is inserted at this
                        // point instead.
                        if (scheduleOrder.Id > 0)
                        {
                            scheduleOrder.OrderTrip.BookIdRealm = scheduleOrder.Id;
                            OrderTripDao.Update(scheduleOrder.OrderTrip);
                            Logger.Debug("SendInitMultiTrip Update =>>>", scheduleOrder.OrderTrip);
                        }
                        else
                        {
                            ScheduleOrderDao.Insert(scheduleOrder);
                        }
                    }
                    else
                    {
                        Logger.Debug("SendInitMultiTrip không trả về thông tin book scheduleOrder.BookId =>>>", scheduleOrder.BookId);
                    }
                }

                // Runs after all local writes, even when no trip in the response matched.
                complete?.Invoke(response);
            });
        }

        /// <summary>
        /// Maps the local trip onto the request shape. ServiceFee becomes ServiceValue, the
        /// receiver's name and phone become ToName and ToPhone, and PaymentGroupType is sent as its
        /// int value. A null trip yields an empty NewOrderTrip rather than null.
        /// </summary>
        private static NewOrderTrip ConvertOrderTrip(OrderTrip model)
        {
            if (model == null)
            {
                return new NewOrderTrip();
            }

            return new NewOrderTrip
            {
                GoodsPrice = model.GoodsPrice,
                WeightId = model.WeightId,
                GoodsNote = model.GoodsNote,
                GoodsTypeId = model.GoodsTypeId,
                DebtMoney = model.DebtMoney,
                PaymentMethod = model.PaymentMethod,
                ToName = model.RecvFullName,
                ToPhone = model.RecvPhone,
                PaymentMethodName = model.PaymentMethodName,
                PaymentGroupType = (int) model.PaymentGroupType,
                ApartmentNumber = model.ApartmentNumber,
                ServiceId = model.ServiceId,
                ServiceName = model.ServiceName,
                ServiceValue = model.ServiceFee,
                WeightName = model.WeightName,
                GoodsTypeName = model.GoodsTypeName,
                DebtMoneyFee = model.DebtMoneyFee,
                WeightValue = model.WeightValue,
                OrderOption = model.OrderOption,
            };
        }

        #region Help

        /// <summary>
        /// All three helpers read OrderTrip without a null check, so it must be set. Wait is the
        /// group status SendInitMultiTrip assigns once the server returns the trip.
        /// </summary>
        public static bool IsWaitingDriver(this ScheduleOrder scheduleOrder)
        {
            return scheduleOrder.OrderTrip.GroupStatus == OrderGroupStatus.Wait;
        }

        public static bool IsNewGroupStatus(this ScheduleOrder scheduleOrder)
        {
            return scheduleOrder.OrderTrip.GroupStatus == OrderGroupStatus.New;
        }

        /// <summary>
        /// This checks the order Status, not GroupStatus. It is true while Status is still None.
        /// </summary>
        public static bool IsNew(this ScheduleOrder scheduleOrder)
        {
            return scheduleOrder.OrderTrip.Status == OrderStatus.None;
        }

        #endregion
    }
}
