// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Model;

namespace BelroZo.Server
{
    /// <summary>
    /// Delivery orders: the order form's lists, sending orders, their state and the customer's own steps. An order
    /// gets the nearest shipper of its company some seconds after it is sent; the customer then hands the goods over
    /// (Delivering) and confirms receipt (Done), or cancels before the handover.
    /// </summary>
    public static class Delivery
    {
        /// <summary>An order waits this long (seconds) for a shipper.</summary>
        private const long ShipperAfter = 10;

        public static void Register(Api api, ServerState s, DriverTimings timings)
        {
            api.On(Api.Route<OrderDataSyncV2Controller>(), (OrderDataSyncRequestV2 r) => s.Seed.Delivery);
            api.On(Api.Route<InitMultiTripController>(), (InitMultiTripRequest r) =>
            {
                var c = s.Check(r.Mobile, r.Password);
                var states = new List<InitMultiTripBookStateItem>();
                foreach (var item in r.Trips ?? new List<InitMultiTripItem>())
                {
                    if (item.FromAddress == null || item.FromAddress.IsOrigin() || item.ToAddress == null || item.ToAddress.IsOrigin())
                    {
                        states.Add(new InitMultiTripBookStateItem
                        {
                            BookId = item.BookId, Msg = "Pickup and delivery addresses are needed", OrderStatus = OrderStatus.CantNominate,
                            OrderGroupStatus = OrderGroupStatus.Complete
                        });
                        continue;
                    }

                    var trip = s.Trips.FirstOrDefault(t => t.BookCode == item.BookId && t.Order != null) ?? New(s, c, item);
                    states.Add(new InitMultiTripBookStateItem
                    {
                        BookId = trip.BookCode, Msg = "Order received", OrderStatus = trip.Order.OrderStatus, OrderCode = trip.OrderCode,
                        OrderStatusText = Text(trip.Order.OrderStatus), OrderGroupStatus = Group(trip.Order.OrderStatus)
                    });
                }

                return new InitMultiTripResponse { Trips = states };
            });
            api.On(Api.Route<GetMultiTripStatusController>(), (GetMultiTripStatusRequest r) =>
            {
                var c = s.Check(r.Mobile, r.Password);
                return Status(s, timings, c, (r.Trips ?? new List<GetMultiTripRequestItem>()).Select(t => t.BookId), r.Lat, r.Lng);
            });
            api.On(Api.Route<UpdateMultiTripStatusController>(), (UpdateMultiTripStatusRequest r) =>
            {
                var c = s.Check(r.Mobile, r.Password);
                foreach (var item in r.Trips ?? new List<UpdateMultiTripStatusItem>())
                {
                    var trip = Order(s, c, item.BookId) ?? throw new Refused("Unknown order " + item.BookId);
                    Step(s, trip, item.OrderState, item.Comment);
                }

                return Status(s, timings, c, (r.Trips ?? new List<UpdateMultiTripStatusItem>()).Select(t => t.BookId), 0, 0);
            });
            api.On(Api.Route<TrackingLocationController>(), (TrackingLocationRequest r) =>
            {
                var c = s.Check(r.PhoneNumber, r.Password);
                var trip = Order(s, c, r.BookCode) ?? s.Trips.FirstOrDefault(t => t.Phone == c.Phone && t.Order?.ShippingMark == r.ShippingMark && r.ShippingMark != null)
                           ?? throw new Refused("Unknown order");
                Advance(s, trip);
                var (lat, lng) = Position(s, timings, trip);
                return new TrackingLocationResponse { Lat = lat, Lng = lng, OrderStatus = trip.Order?.OrderStatus ?? OrderStatus.None };
            });
        }

        private static Trip New(ServerState s, Customer c, InitMultiTripItem item)
        {
            // priced as a delivery booked over TCP is (the app sends the cart without TripPrices), so the fare, the history's
            // breakdown and the points are what the order page quoted
            var o = item.OrderTrip;
            var q = Booking.Price(s, item.CompanyId, item.RouteId, TcpSession.Point(item.FromAddress), TcpSession.Point(item.ToAddress), null,
                Enumerable.Empty<(int, double)>(), o?.GoodsTypeId ?? 0, WeightBand(s, o?.WeightId ?? 0, o?.WeightValue ?? 0));
            var trip = new Trip
            {
                BookCode = Guid.TryParse(item.BookId, out var id) ? id.ToString() : Guid.NewGuid().ToString(), Phone = c.Phone,
                CompanyId = q.CompanyId, CarTypeId = item.CarType, From = item.FromAddress,
                To = item.ToAddress, BookTime = ServerState.Now, Status = HistoryStatus.PROCESSING, Note = item.Comment
            };
            Booking.Charge(s, trip, q, item.SaleOffCode);
            AddOrder(s, trip, item.OrderTrip, OrderStatus.WaitingDriverReceive);
            s.Trips.Add(trip);
            Log.Write($"{c.Phone} sent order {trip.OrderCode} ({trip.BookCode})");
            return trip;
        }

        /// <summary>Makes the trip a delivery order in the given state, numbered after the orders the server holds
        /// (also used for a delivery booked over TCP).</summary>
        internal static void AddOrder(ServerState s, Trip trip, NewOrderTrip o, OrderStatus status)
        {
            o = o ?? new NewOrderTrip();
            var number = s.Trips.Count(t => t.Order != null) + 1;
            trip.OrderCode = "DH" + number.ToString("000000");
            trip.PaymentGroup = o.PaymentGroupType;
            trip.Order = new HistoryOrderTrip
            {
                ShippingMark = "SM" + number.ToString("000000"), OrderStatus = status, ServiceId = o.ServiceId,
                ServiceName = o.ServiceName, ServiceFee = o.ServiceValue, GoodsTypeId = o.GoodsTypeId, GoodsTypeName = o.GoodsTypeName,
                GoodsPrice = o.GoodsPrice, GoodsNote = o.GoodsNote, WeightId = o.WeightId, WeightName = o.WeightName,
                WeightValue = o.WeightValue, PaymentMethod = o.PaymentMethod, PaymentMethodName = o.PaymentMethodName,
                DebtMoney = o.DebtMoney, DebtMoneyFee = o.DebtMoneyFee, ApartmentNumber = o.ApartmentNumber,
                RecvFullName = o.ToName, RecvPhone = o.ToPhone, Distance = trip.Distance
            };
        }

        /// <summary>The weight band of an order: the one asked, or (WeightId 0, as the order form sends it) the band that
        /// holds the weight in kg (more than its MinWeight, at most its MaxWeight).</summary>
        internal static int WeightBand(ServerState s, int weightId, double kg)
        {
            return weightId != 0 ? weightId : s.Seed.Delivery.WeightTypes?.FirstOrDefault(w => kg > w.MinWeight && kg <= w.MaxWeight)?.Id ?? 0;
        }

        private static Trip Order(ServerState s, Customer c, string bookId)
        {
            return s.Trips.FirstOrDefault(t => t.Order != null && t.Phone == c.Phone && string.Equals(t.BookCode, bookId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>An order still waiting gets the nearest shipper of its company once ShipperAfter has passed.</summary>
        private static void Advance(ServerState s, Trip trip)
        {
            if (trip.Order?.OrderStatus != OrderStatus.WaitingDriverReceive || ServerState.Now - trip.BookTime < ShipperAfter)
            {
                return;
            }

            var driver = s.Seed.Drivers.Where(d => d.CompanyId == trip.CompanyId)
                .OrderBy(d => d.CarType == trip.CarTypeId ? 0 : 1).ThenBy(d => Geo.Distance(d.Lat, d.Lng, trip.From.Lat, trip.From.Lng))
                .FirstOrDefault();
            if (driver != null)
            {
                trip.DriverCode = driver.Code;
                trip.ShipperSince = ServerState.Now;
                trip.Order.OrderStatus = OrderStatus.DriverReceived;
            }
        }

        /// <summary>The customer's steps: cancel before the handover, hand over once a shipper has it, confirm receipt
        /// once it is on its way. Anything else is refused.</summary>
        private static void Step(ServerState s, Trip trip, OrderStatus to, string comment)
        {
            Advance(s, trip);
            var now = trip.Order.OrderStatus;
            var before = now == OrderStatus.WaitingDriverReceive || now == OrderStatus.SystemReceivedOrder || now == OrderStatus.DriverReceived
                         || now == OrderStatus.CaughtCar;
            if ((to == OrderStatus.CustCancel || to == OrderStatus.CustCanceled) && before)
            {
                trip.Order.OrderStatus = OrderStatus.CustCanceled;
                trip.Status = HistoryStatus.Cancel;
                trip.Note = comment ?? trip.Note;
            }
            else if (to == OrderStatus.Delivering && (now == OrderStatus.DriverReceived || now == OrderStatus.CaughtCar))
            {
                trip.Order.OrderStatus = OrderStatus.Delivering;
                trip.HandedOver = ServerState.Now;
            }
            else if (to == OrderStatus.Done && (now == OrderStatus.Delivering || now == OrderStatus.Arrived))
            {
                trip.Order.OrderStatus = OrderStatus.Done;
                trip.TotalSecond = (int)(ServerState.Now - trip.HandedOver);
                s.Finish(trip);
            }
            else
            {
                throw new Refused($"Order {trip.OrderCode} is {Text(now)}: it can't become {Text(to)}");
            }

            Log.Write($"order {trip.OrderCode}: {Text(trip.Order.OrderStatus)}");
        }

        private static GetMultiTripStatusResponse Status(ServerState s, DriverTimings timings, Customer c, IEnumerable<string> bookIds, double lat, double lng)
        {
            var items = new List<GetMultiTripResponseItem>();
            foreach (var trip in bookIds.Select(id => Order(s, c, id)).Where(t => t != null))
            {
                Advance(s, trip);
                var d = s.Driver(trip.DriverCode);
                var type = s.VehicleType(d?.CarType ?? trip.CarTypeId);
                var (dLat, dLng) = Position(s, timings, trip);
                items.Add(new GetMultiTripResponseItem
                {
                    BookId = trip.BookCode, OrderCode = trip.OrderCode, OrderStatus = trip.Order.OrderStatus,
                    OrderStatusText = Text(trip.Order.OrderStatus), OrderGroupStatus = Group(trip.Order.OrderStatus),
                    DriverInfo = d == null ? null : new GetMultiTripResponseItemDriverInfo
                    {
                        DriverName = d.Name, DriverMobile = d.Phone, Rating = d.Rating, DriverCode = d.Code, ImageLink = d.ImageLink
                    },
                    VehicleInfo = d == null ? null : new GetMultiTripResponseItemVehicleInfo
                    {
                        VehiclePlate = d.Plate, PrivateCode = d.PrivateCode, ImageLink = d.ImageLink, SCarType = d.CarType,
                        VehicleType = type?.NameEn, VehicleTypeName = d.VehicleName, Color = d.Color, Seat = (byte)d.Seat
                    },
                    Lat = (float)dLat, Lng = (float)dLng
                });
            }

            return new GetMultiTripStatusResponse { Trips = items, Lat = lat, Lng = lng };
        }

        /// <summary>Where the shipper is: an order booked over TCP where its ride is; an order of the cart driven as a ride's
        /// driver drives, from the shipper's seed place toward the pickup once it has the order, from the pickup toward the
        /// destination once the goods are handed over, at the end once delivered.</summary>
        private static (double, double) Position(ServerState s, DriverTimings timings, Trip trip)
        {
            if (s.Rides.TryGetValue(trip.BookCode, out var ride))
            {
                return ride.Position;
            }

            var d = s.Driver(trip.DriverCode);
            switch (trip.Order?.OrderStatus)
            {
                case OrderStatus.Delivering:
                    return Drive(trip.From.Lat, trip.From.Lng, trip.To, trip.HandedOver);
                case OrderStatus.Done:
                    return (trip.To.Lat, trip.To.Lng);
                default:
                    return d == null ? (0, 0) : Drive(d.Lat, d.Lng, trip.From, trip.ShipperSince);
            }

            (double, double) Drive(double lat, double lng, Address to, long since)
            {
                var (x, y, _) = Ride.Toward(lat, lng, to, timings.SpeedKmh / 3.6 * (ServerState.Now - since));
                return (x, y);
            }
        }

        /// <summary>The app keeps New for the orders of its cart, not yet sent: a sent order is Processing until it ends.</summary>
        private static OrderGroupStatus Group(OrderStatus status)
        {
            return status == OrderStatus.WaitingDriverReceive || status == OrderStatus.SystemReceivedOrder || status == OrderStatus.DriverReceived
                   || status == OrderStatus.CaughtCar || status == OrderStatus.Delivering || status == OrderStatus.Arrived
                ? OrderGroupStatus.Processing
                : OrderGroupStatus.Complete;
        }

        private static string Text(OrderStatus status)
        {
            switch (status)
            {
                case OrderStatus.WaitingDriverReceive:
                    return "Waiting for a shipper";
                case OrderStatus.DriverReceived:
                    return "A shipper is coming";
                case OrderStatus.Delivering:
                    return "On its way";
                case OrderStatus.Done:
                    return "Delivered";
                case OrderStatus.CustCanceled:
                case OrderStatus.CustCancel:
                    return "Cancelled";
                default:
                    return status.ToString();
            }
        }
    }
}
