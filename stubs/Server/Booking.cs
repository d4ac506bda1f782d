// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Http.ApiSchedule;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.Model;
using Shared.Core.Model;

namespace BelroZo.Server
{
    /// <summary>The fare rule a price row holds in its PriceJson.</summary>
    public class Fare
    {
        public int OpenPrice, OpenKm, PerKm, MinPrice;
    }

    /// <summary>
    /// Booking before the trip: prices of every vehicle type of the route from the distance and the seed's fares, the
    /// promotion code's discount, extra services, the check before booking (service hours, code, wallet), nearby cars,
    /// scheduled rides and their cancel, and the changes asked during a trip.
    /// </summary>
    public static class Booking
    {
        /// <summary>A trip longer than this (metres) is flagged IsOverDistance.</summary>
        private const int OverDistance = 100000;

        /// <summary>Cars this close (metres) are "nearby".</summary>
        private const double NearbyReach = 5000;

        internal class Quote
        {
            public int CompanyId, Distance, Duration, Utilities, Surcharge;
            public string Polyline, OtherPolyline;
            public List<(int CarType, int Price, int MaxPrice)> Prices = new List<(int, int, int)>();
            /// <summary>Per vehicle type: the fare of the distance (Price, MaxPrice) and the surcharges on it.</summary>
            public List<PriceCarTypeItem> Increases = new List<PriceCarTypeItem>();
        }

        public static void Register(Api api, ServerState s)
        {
            api.On(Api.Route<CheckPriceAndSaleOffCodeV5Controller>(), (CheckPriceAndSaleOffCodeRequestV5 r) =>
            {
                var c = Caller(s, r.UserName, r.Password);
                var q = Price(s, r.CompanyId, r.RouterId, r.FromCoordinate, r.ToCoordinate, r.OtherCoordinate,
                    (r.Utilities ?? new List<UtilityRequestItem>()).Select(u => (u.UtilityId, u.Amount)), r.GoodsId, Delivery.WeightBand(s, r.WeightId, r.Weight));
                var status = Promotions.Check(s, c, r.SaleCode, q.CompanyId, out var p);
                var response = Fill(new CheckPriceAndSaleOffCodeResponseV5(), s, q, r.CarTypeId, r.SaleCode, status, p, Delivery.WeightBand(s, r.WeightId, r.Weight));
                response.ChildPrices = q.Prices.Select(x => new VehicleWithPriceV3
                {
                    // the customer pays Price (after the code's discount); DriverPrice is the fare before it
                    CarType = x.CarType, Price = x.Price - Promotions.Discount(p, x.Price), MaxPrice = x.MaxPrice - Promotions.Discount(p, x.MaxPrice),
                    DriverPrice = x.Price, DriverMaxPrice = x.MaxPrice,
                    MoneySale = Promotions.Discount(p, x.Price), PercentSale = Percent(p), ValueSale = p?.Value ?? 0,
                    PromoteFormat = p?.Type ?? PromoteType.ByMoney, Description = s.VehicleType(x.CarType)?.NameEn,
                    SubCarTypeIds = new List<int>(), SuggestSaleCode = p?.Code,
                    // a delivery that collects money for the sender (COD) pays the seed's fee for it
                    DebtFee = r.DebtMoney > 0 ? s.Seed.Delivery.MoneyTempFee : 0
                }).ToList();
                response.Utilities = (r.Utilities ?? new List<UtilityRequestItem>()).Select(u => Utility(s, u.UtilityId, u.Amount)).Where(u => u != null).ToList();
                response.CarTypeIncreasePrices = q.Increases;
                return response;
            });
            api.On(Api.Route<CheckPriceAndSaleOffCodeV4Controller>(), (CheckPriceAndSaleOffCodeRequestV4 r) =>
            {
                var c = Caller(s, r.UserName, r.Password);
                var q = Price(s, r.CompanyId, r.RouterId, r.FromCoordinate, r.ToCoordinate, r.OtherCoordinate,
                    (r.ServiceIds ?? new List<int>()).Select(id => (id, 1.0)), r.GoodsId, r.WeightId);
                var status = Promotions.Check(s, c, r.SaleCode, q.CompanyId, out var p);
                var response = Fill(new CheckPriceAndSaleOffCodeResponseV4(), s, q, r.CarTypeId, r.SaleCode, status, p, r.WeightId);
                response.ChildPrices = q.Prices.Select(x => new VehicleWithPriceV2
                {
                    CarType = x.CarType, Price = x.Price, DriverPrice = x.Price, MoneySale = Promotions.Discount(p, x.Price),
                    PercentSale = Percent(p), ValueSale = p?.Value ?? 0, PromoteFormat = (int)(p?.Type ?? PromoteType.ByMoney),
                    Description = s.VehicleType(x.CarType)?.NameEn
                }).ToList();
                return response;
            });
            api.On(Api.Route<Shared.Connect.Http.OrderTrip.CheckPriceAndSaleOffCodeController>(), (Shared.Connect.Http.OrderTrip.CheckPriceAndSaleOffCodeRequest r) =>
            {
                var c = Caller(s, r.UserName, r.Password);
                var q = Price(s, r.CompanyId, r.RouterId, new LatLng(r.FromCoordinateLat, r.FromCoordinateLng),
                    new LatLng(r.ToCoordinateLat, r.ToCoordinateLng), null, Enumerable.Empty<(int, double)>(), 0, 0);
                var status = Promotions.Check(s, c, r.SaleCode, q.CompanyId, out var p);
                var response = Fill(new Shared.Connect.Http.OrderTrip.CheckPriceAndSaleOffCodeResponse(), s, q, r.CarTypeId, r.SaleCode, status, p, 0);
                response.ChildPrices = q.Prices.Select(x => new VehicleWithPrice { CarType = x.CarType, Price = x.Price, PriceDriver = x.Price }).ToList();
                return response;
            });
            api.On(Api.Route<CheckBeforeBookOrderController>(), (CheckBeforeBookOrderRequest r) =>
            {
                var c = Caller(s, r.UserName, r.Password);
                var q = Price(s, r.CompanyId, r.RouterId, r.FromCoordinate, r.ToCoordinate, r.OtherCoordinate,
                    (r.Utilities ?? new List<int>()).Select(id => (id, 1.0)), r.GoodsId, r.WeightId);
                var status = Promotions.Check(s, c, r.SaleCode, q.CompanyId, out var p);
                var work = WorkTime(s);
                var balance = (int)(c?.Balance ?? 0);
                var items = q.Prices.Select(x => new CheckBeforeBookOrderItem
                {
                    VehicleId = x.CarType, Price = x.Price, DriverPrice = x.Price, MoneySale = Promotions.Discount(p, x.Price),
                    PercentSale = Percent(p), ValueSale = p?.Value ?? 0, PromoteFormat = (int)(p?.Type ?? PromoteType.ByMoney),
                    Description = s.VehicleType(x.CarType)?.NameEn, LowBalance = r.IsWallet && balance < x.Price - Promotions.Discount(p, x.Price)
                }).ToList();
                var chosen = items.FirstOrDefault(i => i.VehicleId == r.CarTypeId) ?? items.FirstOrDefault();
                if (work.IsOffTime)
                {
                    status = PromotionStatus.OffTime;
                }
                else if (status == PromotionStatus.Valid && r.IsWallet)
                {
                    status = c == null ? PromotionStatus.InvalidCard : chosen?.LowBalance == true ? PromotionStatus.LowBalance : status;
                }

                if (c != null)
                {
                    c.PayByWallet = r.IsWallet && status == PromotionStatus.Valid;
                }

                var response = Fill(new CheckBeforeBookOrderResponse(), s, q, r.CarTypeId, r.SaleCode, status, p, r.WeightId);
                response.Prices = items;
                response.CardBalance = balance;
                response.WorkTimeData = work;
                return response;
            });
            api.On(Api.Route<GetActiveUtilitiesController>(), (GetActiveUtilitiesRequest r) =>
                new GetActiveUtilitiesResponse { Utilities = s.Seed.Utilities.Where(u => !r.IsCheckActive || u.UtilitiesAmount > 0).ToList() });

            api.On(Api.Route<RealTimeCarInfo4Controller>(), (CarNearRequest r) =>
            {
                var drivers = s.Seed.Drivers
                    .Where(d => r.CarTypeId == 0 || d.CarType == r.CarTypeId)
                    .Where(d => r.CompanyId == 0 || d.CompanyId == r.CompanyId)
                    .Where(d => r.CompanyIdsDeny == null || !r.CompanyIdsDeny.Contains(d.CompanyId))
                    .Where(d => r.IsOnlyFavorite == 0 || (r.CompanyIdsFavorite?.Contains(d.CompanyId) ?? false));
                var cars = Nearby(drivers, r.CurrentLatLocation, r.CurrentLongLocation).ToList();
                return new CarNearResponse { CountNearestCar = (short)cars.Count, CarNears = cars };
            });
            api.On(Api.Route<GetAllVehicleOnlineController>(), (GetAllVehicleOnlineRequest r) => new GetAllVehicleOnlineResponse
            {
                VehicleOnline = s.Seed.Drivers.Where(d => r.CompanyId == 0 || d.CompanyId == r.CompanyId)
                    .Select(d => new VehicleOnlineModel { VehiclePlate = d.Plate }).ToList()
            });

            api.On(Api.Route<BookingScheduleController>(), (BookingScheduleRequest r) =>
            {
                var c = s.Check(r.Mobile, r.Password);
                if (Scheduled(s, c.Phone) != null)
                {
                    return new BookingScheduleResponse { Status = BookingScheduleStatus.IsBooking };
                }

                // a ride is scheduled at least 15 minutes ahead, to the minute (the app's picker has no seconds)
                if (r.FromAddress == null || r.FromAddress.IsOrigin() || r.CatchedTime / 60 < (ServerState.Now + 900) / 60)
                {
                    return new BookingScheduleResponse { Status = BookingScheduleStatus.None };
                }

                var q = Price(s, r.CompanyId, r.RouteId, new LatLng(r.FromAddress.Lat, r.FromAddress.Lng),
                    r.ToAddress == null ? null : new LatLng(r.ToAddress.Lat, r.ToAddress.Lng), null, Enumerable.Empty<(int, double)>(), 0, 0);
                var price = q.Prices.FirstOrDefault(x => x.CarType == r.CarType);
                Promotions.Check(s, c, r.SaleOffCode, q.CompanyId, out var p);
                s.Trips.Add(new Trip
                {
                    BookCode = Guid.NewGuid().ToString(), Phone = c.Phone, CompanyId = q.CompanyId, CarTypeId = r.CarType,
                    From = r.FromAddress, To = r.ToAddress, To2 = r.ToAddress2, BookTime = r.CatchedTime, Status = HistoryStatus.PROCESSING,
                    IsSchedule = true, Note = r.Comment, PromoCode = p?.Code, MinPrice = price.Price, MaxPrice = price.MaxPrice,
                    Distance = q.Distance, Discount = Promotions.Discount(p, price.Price)
                });
                Log.Write($"{c.Phone} scheduled a ride at {DateTimeOffset.FromUnixTimeSeconds(r.CatchedTime):u}");
                return new BookingScheduleResponse { Status = BookingScheduleStatus.Success };
            });
            api.On(Api.Route<BookingScheduleCancelController>(), (BookingScheduleCancelRequest r) =>
            {
                var trip = Scheduled(s, r.Mobile);
                if (trip == null)
                {
                    return new BookingScheduleCancelResponse { Status = BookingScheduleCancelStatus.None, Message = "No scheduled ride" };
                }

                trip.Status = HistoryStatus.Cancel;
                trip.IsSchedule = false;
                return new BookingScheduleCancelResponse { Status = BookingScheduleCancelStatus.Success, Message = "The scheduled ride is cancelled" };
            });
            api.On(Api.Route<CancelScheduleBookingController>(), (CancelScheduleRequestModel r) =>
            {
                var c = s.Check(r.Phone, r.Password);
                var trip = Scheduled(s, c.Phone);
                if (trip == null || (!string.IsNullOrEmpty(r.BookCode) && trip.BookCode != r.BookCode))
                {
                    return new CancelScheduleReponseModel { Status = false };
                }

                trip.Status = HistoryStatus.Cancel;
                trip.IsSchedule = false;
                return new CancelScheduleReponseModel { Status = true };
            });

            api.On(Api.Route<CustChangeAddressController>(), (CustChangeAddressRequest r) =>
            {
                var trip = s.Trips.FirstOrDefault(t => t.BookCode == r.BookId && t.Status == HistoryStatus.PROCESSING);
                if (trip == null)
                {
                    return new CustChangeAddressResponse { Status = false, Message = "The trip is not running" };
                }

                // the fare of the new route (the code kept if still good); the driver drives the new stops
                var to = TcpSession.Point(r.ToAddress) == null ? trip.To : r.ToAddress;
                var other = TcpSession.Point(r.OtherAddress) == null ? null : r.OtherAddress;
                var q = Price(s, trip.CompanyId, 0, TcpSession.Point(trip.From), TcpSession.Point(to), TcpSession.Point(other),
                    Enumerable.Empty<(int, double)>(), 0, 0);
                trip.To = to;
                trip.To2 = other;
                trip.Note = r.Note ?? trip.Note;
                Charge(s, trip, q, r.SaleOffCode);
                if (s.Rides.TryGetValue(trip.BookCode, out var ride))
                {
                    ride.Rerouted();
                }

                return new CustChangeAddressResponse { Status = true, Message = "The new destination was sent to the driver" };
            });
            api.On(Api.Route<AlertEmergencyController>(), (AlertEmergencyRequest r) =>
            {
                Log.Write($"EMERGENCY from {r.UserPhone} on trip {r.BookId} ({r.VehiclePlate}) at {r.Lat},{r.Lng}");
                var trip = s.Trips.FirstOrDefault(t => t.BookCode == r.BookId && t.Phone == r.UserPhone);
                trip?.Alerts.Add(r);
                return new AlertEmergencyResponse { Status = trip != null };
            });
            api.On(Api.Route<CarTypeIncreaseGetByBookController>(), (CarTypeIncreaseGetByBookRequest r) =>
            {
                var trip = s.Trips.FirstOrDefault(t => t.BookCode == r.BookId) ?? throw new Refused("Unknown trip");
                return new CarTypeIncreaseGetByBookResponse { PriceIncreaseItems = trip.Increases, MovePrice = trip.Fee - trip.Increases.Sum(i => i.IncreaseMoney) };
            });
            api.On(Api.Route<GetUserBookForOtherConfigController>(), (GetUserBookForOtherRequest r) =>
            {
                // an account may book for another person (and change who) once it is active
                var c = s.Find(r.Phonenumber);
                return new GetUserBookForOtherResponse { IsBookForOtherEnable = c?.Active == true, IsBookForOtherEditable = true };
            });
        }

        /// <summary>The signed-in customer a pricing call names, or null when it names none; a wrong pair is refused.</summary>
        private static Customer Caller(ServerState s, string phone, string password)
        {
            return string.IsNullOrWhiteSpace(phone) ? null : s.Check(phone, password);
        }

        private static Trip Scheduled(ServerState s, string phone)
        {
            return s.Trips.FirstOrDefault(t => t.IsSchedule && t.Phone == phone?.Trim() && t.Status == HistoryStatus.PROCESSING);
        }

        /// <summary>The trip is charged the quote's fare of its vehicle type and route distance, less the code's discount where
        /// the code is good for it.</summary>
        internal static void Charge(ServerState s, Trip trip, Quote q, string code)
        {
            var price = q.Prices.FirstOrDefault(x => x.CarType == trip.CarTypeId);
            Promotions.Check(s, s.Find(trip.Phone), code, q.CompanyId, out var p);
            trip.Distance = q.Distance;
            trip.Fee = price.Price;
            trip.Increases = q.Increases.FirstOrDefault(i => i.CarType == trip.CarTypeId)?.PriceIncreases ?? new List<PriceIncreaseItem>();
            trip.PromoCode = p?.Code;
            trip.Discount = Promotions.Discount(p, price.Price);
        }

        /// <summary>The route's distance (straight line times the landmark's multiplier), duration (its speed) and
        /// the price of each of its vehicle types, plus extra services and the goods/weight surcharge.</summary>
        internal static Quote Price(ServerState s, int companyId, int routeId, LatLng from, LatLng to, LatLng other,
            IEnumerable<(int Id, double Amount)> utilities, int goodsId, int weightId)
        {
            var seed = s.Seed;
            var route = seed.Routes.FirstOrDefault(x => x.RouteId == routeId)
                        ?? seed.Routes.FirstOrDefault(x => companyId == 0 || x.CompanyId == companyId || Serves(s, companyId, x))
                        ?? throw new Refused("No route here");
            var landmark = seed.Landmarks.FirstOrDefault(l => l.LandmarkId == route.LandmarkId);
            var multiplier = landmark?.DistanceMultiplier > 0 ? landmark.DistanceMultiplier : 1.3;
            var speed = landmark?.AverageSpeed > 0 ? landmark.AverageSpeed : 25;
            // the company asked for where it serves the route (e.g. one picked on the confirm step), else the route's own
            var q = new Quote { CompanyId = Serves(s, companyId, route) ? companyId : route.CompanyId };
            if (from == null || (from.Latitude == 0 && from.Longitude == 0))
            {
                throw new Refused("No pickup point");
            }

            if (to != null && (to.Latitude != 0 || to.Longitude != 0))
            {
                var line = Geo.Distance(from.Latitude, from.Longitude, to.Latitude, to.Longitude);
                q.Polyline = Geo.Polyline((from.Latitude, from.Longitude), (to.Latitude, to.Longitude));
                if (other != null && (other.Latitude != 0 || other.Longitude != 0))
                {
                    line += Geo.Distance(to.Latitude, to.Longitude, other.Latitude, other.Longitude);
                    q.OtherPolyline = Geo.Polyline((to.Latitude, to.Longitude), (other.Latitude, other.Longitude));
                }

                q.Distance = (int)(line * multiplier);
                q.Duration = (int)(q.Distance / (speed / 3.6)) + (landmark?.AdditionTime ?? 0);
            }

            q.Utilities = (int)utilities.Sum(u => Utility(s, u.Id, u.Amount)?.Price ?? 0);
            q.Surcharge = (seed.Delivery.GoodsTypes?.FirstOrDefault(g => g.Id == goodsId)?.Surcharge ?? 0)
                          + (seed.Delivery.WeightTypes?.FirstOrDefault(w => w.Id == weightId)?.Surcharge ?? 0);
            var types = seed.RouteVehicles.Where(v => v.RouteId == route.RouteId && v.IsVehicleActive).OrderBy(v => v.VehicleStt).Select(v => v.VehicleId).ToList();
            foreach (var type in types)
            {
                var fare = FareOf(s, q.CompanyId, type);
                if (fare == null)
                {
                    continue;
                }

                var km = q.Distance / 1000.0;
                var move = Round(Math.Max(fare.MinPrice, fare.OpenPrice + Math.Max(0, km - fare.OpenKm) * fare.PerKm)) + q.Utilities + q.Surcharge;
                var increases = Increases(s, q.CompanyId, move, from, to, other);
                q.Increases.Add(new PriceCarTypeItem { CarType = type, Price = move, MaxPrice = Round(move * 1.1), PriceIncreases = increases });
                var price = move + increases.Sum(i => i.IncreaseMoney);
                q.Prices.Add((type, price, Round(price * 1.1)));
            }

            return q;
        }

        /// <summary>A company serves a route where it has a fare for one of the route's vehicle types.</summary>
        private static bool Serves(ServerState s, int companyId, RouteSync route)
        {
            return s.Seed.RouteVehicles.Any(v => v.RouteId == route.RouteId && v.IsVehicleActive && FareOf(s, companyId, v.VehicleId) != null);
        }

        /// <summary>The seed's surcharges on a fare of the company for a trip touching their zone.</summary>
        private static List<PriceIncreaseItem> Increases(ServerState s, int companyId, int fare, params LatLng[] points)
        {
            return s.Seed.Surcharges
                .Where(x => (x.CompanyId == 0 || x.CompanyId == companyId)
                            && points.Any(p => p != null && (p.Latitude != 0 || p.Longitude != 0) && Geo.Distance(p.Latitude, p.Longitude, x.Lat, x.Lng) <= x.Radius))
                .Select(x => new PriceIncreaseItem
                {
                    IncreaseGroup = x.Group, IncreaseType = x.Type, IncreasePercent = x.Percent, IncreaseMaxMoney = x.MaxMoney,
                    IncreaseMoney = x.Type == IncreaseTypeEnum.Percent ? Math.Min(Round(fare * x.Percent / 100), x.MaxMoney > 0 ? x.MaxMoney : int.MaxValue) : x.Money
                }).ToList();
        }

        internal static Fare FareOf(ServerState s, int companyId, int carType)
        {
            var now = ServerState.Now;
            var row = s.Seed.Prices.FirstOrDefault(p => p.CompanyId == companyId && p.ListVehicleTypes.Contains(carType)
                                                     && p.PriceApplyDate <= now && (p.PriceEndDate == 0 || p.PriceEndDate >= now));
            return row == null ? null : JsonConvert.DeserializeObject<Fare>(row.PriceJson);
        }

        private static int Round(double money)
        {
            return (int)Math.Round(money / 1000) * 1000;
        }

        internal static int Percent(Promotion p)
        {
            return p?.Type == PromoteType.ByPercent ? p.Value : 0;
        }

        private static UtilityItem Utility(ServerState s, int id, double amount)
        {
            var u = s.Seed.Utilities.FirstOrDefault(x => x.Id == id);
            return u == null || amount <= 0 ? null : new UtilityItem
            {
                Id = u.Id, UtilityName = u.UtilityName, UtilityPrice = u.UtilityPrice, UtilityDetails = u.UtilityDetails,
                UtilitiesAmount = (int)amount, CompanyId = u.CompanyId, OnBoardIndex = u.OnBoardIndex, Price = u.UtilityPrice * amount
            };
        }

        /// <summary>The common part of every price answer (the V1, V4, V5 responses and CheckBeforeBookOrder's share
        /// these fields); Price and MaxPrice are those of the vehicle type asked.</summary>
        private static T Fill<T>(T answer, ServerState s, Quote q, int carType, string code, PromotionStatus status, Promotion p, int weightId)
        {
            dynamic response = answer;
            var chosen = q.Prices.FirstOrDefault(x => x.CarType == carType);
            chosen = chosen.CarType == 0 ? q.Prices.FirstOrDefault() : chosen;
            response.SaleCodeStatus = status;
            response.Message = Promotions.Message(status);
            response.SaleOffValue = status == PromotionStatus.Valid ? p?.Code : null;
            response.ValueSaleOffCode = status == PromotionStatus.Valid ? p?.Value ?? 0 : 0;
            response.PromoteCompanyIds = p == null ? null : string.Join(",", p.CompanyIds);
            response.Distance = q.Distance;
            response.Duration = q.Duration;
            response.Polyline = q.Polyline;
            response.OtherPolyline = q.OtherPolyline;
            response.Price = chosen.Price;
            response.MaxPrice = chosen.MaxPrice;
            response.IsOverDistance = q.Distance > OverDistance;
            response.WeightFee = s.Seed.Delivery.WeightTypes?.FirstOrDefault(w => w.Id == weightId)?.Surcharge ?? 0;
            return answer;
        }

        /// <summary>Off-time is outside the seed's service hours (same start and end: always open).</summary>
        public static WorkTimeData WorkTime(ServerState s)
        {
            var from = TimeSpan.Parse(s.Seed.WorkFrom);
            var to = TimeSpan.Parse(s.Seed.WorkTo);
            var now = DateTime.Now.TimeOfDay;
            var open = from == to || (from < to ? now >= from && now < to : now >= from || now < to);
            return new WorkTimeData { IsOffTime = !open, FromTime = s.Seed.WorkFrom, ToTime = s.Seed.WorkTo };
        }

        /// <summary>Cars near a point, each drifting round its seed position as time goes.</summary>
        private static IEnumerable<CarNear> Nearby(IEnumerable<Driver> drivers, double lat, double lng)
        {
            var t = ServerState.Now / 20.0;
            return drivers.Select(d =>
            {
                var angle = t + d.Code.Sum(ch => ch);
                return new CarNear
                {
                    VehiclePlate = d.Plate, CarType = d.CarType, Lat = d.Lat + (float)(0.002 * Math.Sin(angle)),
                    Lng = d.Lng + (float)(0.002 * Math.Cos(angle)), Direction = (float)((angle * 180 / Math.PI + 90) % 360)
                };
            }).Where(c => Geo.Distance(lat, lng, c.Lat, c.Lng) <= NearbyReach)
                .OrderBy(c => Geo.Distance(lat, lng, c.Lat, c.Lng));
        }
    }
}
