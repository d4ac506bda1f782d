/*
 * Builds an InitBookMessage1209 booking request from SessionStore.ActiveBooked and the session. It
 * then resends the request through a CountDownTimer built with 60000 and 10000 ms (10000 * 6). The
 * message is assembled once in the constructor, so each tick sends the same snapshot, and later
 * edits to the active booking are not included. Private helpers convert the order trip,
 * per-vehicle prices and price increases into the message types. If the timer finishes while a
 * booking is still in progress, the user is told the server could not be reached, and the booking
 * is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Model;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Binary;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Shared.Business.Utilities;
using Shared.Business.Resources;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessInitBook : CountDownTimer
    {
        private readonly ViewCarTcpProcess _process;
        private const int TimeoutRetrySent = 10000;
        private const int TimeRetry = TimeoutRetrySent * 6;
        readonly InitBookMessage1209 _bookMessage1209;
        private readonly ActiveBookedStore _activeBooked = SessionStore.ActiveBooked;

        public ProcessInitBook(ViewCarTcpProcess process) : base(TimeRetry, TimeoutRetrySent)
        {
            _process = process;
            // Built here rather than per tick, so all retries carry identical content.
            _bookMessage1209 = InitBookMessage(); ;
        }

        private InitBookMessage1209 InitBookMessage()
        {
            Logger.Debug("InitBookMessage = ", "OldBookId = " + _activeBooked.OldBookId);
            // CompanyKey falls back from the booking's company to the active region's company,
            // then to 0. Promotion is filled only when IsValidPromotion is true. VehiclePlates
            // uses the stored list only when it exists and is non-empty. A blank OldBookId is
            // replaced by a fixed GUID string. A negative DistanceAb is sent as 0, e.g. -1 becomes
            // 0f while 12.5 stays 12.5f. SrcAddress is read without a null check, so the booking
            // must have one; UtilitiesV2 is null when UtilitiesServices is null.
            var bookCar = new InitBookMessage1209
            {
                CompanyKey = _activeBooked.Company?.CompanyKey ?? _activeBooked.ActiveRegion?.Company?.CompanyKey ?? 0,
                CaughtTime = DateTimeExtender.ServerCurrentSeconds(_activeBooked.CaughtTime),
                FromAddress = new Address
                {
                    Lat = _activeBooked.SrcAddress.Lat,
                    Lng = _activeBooked.SrcAddress.Lng,
                    FormattedAddress = _activeBooked.SrcAddress.FormattedAddress,
                    Name = _activeBooked.SrcAddress.Name
                },
                Lat = DoubleExtender.Float(SessionStore.CurrentLat),
                Lng = DoubleExtender.Float(SessionStore.CurrentLng),
                Phone = SessionStore.User.Phone,
                CountCar = (byte)_activeBooked.CountCar,
                CarType = _activeBooked.VehicleType?.VehicleId ?? 0,
                IsReceivedCall = _activeBooked.IsReceiveCall,
                Comment = _activeBooked.Comment,
                Promotion = _activeBooked.IsValidPromotion() ? _activeBooked.PromotionStore.Code : string.Empty,
                FavComp = _process.GetFavCompany(),
                BlockComp = new List<int>(1),
                VehiclePlates = _activeBooked.VehicleInfo != null && !_activeBooked.VehicleInfo.LstVehiclePlates.Empty()
                            ? _activeBooked.VehicleInfo.LstVehiclePlates
                            : new List<string>(1),
                BookTripType = (byte) BookType.Normal,
                SearchOption = (byte) SearchOption.Normal,
                OldBookId = string.IsNullOrWhiteSpace(_activeBooked.OldBookId) ? "00000000-0000-0000-0000-000000000000" : _activeBooked.OldBookId,
                Distance = _activeBooked.DistanceAb < 0 ? (float)0 : (float) _activeBooked.DistanceAb,

                ChildPrices = GetVehiclesInRoute(),

                IsOrderTrip = _activeBooked.OrderTrip != null,
                NewOrderTrip = ConvertOrderTrip(_activeBooked.OrderTrip),
                ChildPricesV3 = GetVehiclesInRouteV3(),
                RequiredPlates = _activeBooked.RequiredPlates,
                Utilities = new List<int>(),
                UtilitiesV2 = _activeBooked.UtilitiesServices?.Select(service => new InitBookUtilitiesV2
                {
                    Id = service.ServerId,
                    Amount = service.Amount,
                    TotalPrice = service.TotalPrice,
                    UtilityPrice = service.Price
                }).ToList()
            };
            // OtherUser is set in both branches; only this branch sets IsEnable true, and the else
            // branch keeps a new InitBookOtherUser's defaults.
            if (_activeBooked.OtherUser != null)
            {
                // Name falls back to an empty string, while CardIssuerName is null when the region
                // or its company is missing.
                bookCar.OtherUser = new InitBookOtherUser()
                {
                    IsEnable = true,
                    Name = _activeBooked.OtherUser.Name ?? string.Empty,
                    IsPay = _activeBooked.OtherUser.IsPayWithCard,
                    Phone = _activeBooked.OtherUser.Phone,
                    CardIssuerName = _activeBooked.ActiveRegion?.Company?.Name,
                };
            }
            else
            {
                bookCar.OtherUser = new InitBookOtherUser();
            }

            // Missing destinations, here and for DstAddress2 below, are sent as an empty Address
            // rather than null.
            if (_activeBooked.DstAddress != null)
            {
                bookCar.ToAddress = new Address
                {
                    Lat = _activeBooked.DstAddress.Lat,
                    Lng = _activeBooked.DstAddress.Lng,
                    FormattedAddress = _activeBooked.DstAddress.FormattedAddress,
                    Name = _activeBooked.DstAddress.Name
                };
            }
            else
            {
                bookCar.ToAddress = new Address();
            }

            if (_activeBooked.DstAddress2 != null)
            {
                bookCar.ToAddress2 = new Address
                {
                    Lat = _activeBooked.DstAddress2.Lat, Lng = _activeBooked.DstAddress2.Lng,
                    FormattedAddress = _activeBooked.DstAddress2.FormattedAddress, Name = _activeBooked.DstAddress2.Name
                };
            }
            else
            {
                bookCar.ToAddress2 = new Address();
            }

            // s packs two values before being cast to byte for RouteType: BitUtils.Copy with (0,
            // 4) stores the route type and with (4, 4) the landmark geo type, each in its own
            // slot.
            int s = 0;
            if (_activeBooked.Route != null)
            {
                bookCar.RouteId = _activeBooked.Route.RouteId;
                s = BitUtils.Copy(new Tuple<int, int>(0, 4), s, (byte) _activeBooked.Route.RouteType);
            }
            else
            {
                // Without a route, RouteId 0 and RouteType.Default are sent.
                bookCar.RouteId = 0;
                s = BitUtils.Copy(new Tuple<int, int>(0, 4), s, (byte) RouteType.Default);
            }

            // GetLandmark is called twice, so the null checks guard the GeoType read only if it
            // returns the same landmark each time; GeoType.Inside is used when there is no
            // landmark option.
            if (_activeBooked.GetLandmark() != null && _activeBooked.GetLandmark().LandmarkOption != null)
            {
                s = BitUtils.Copy(new Tuple<int, int>(4, 4), s, (byte)_activeBooked.GetLandmark().LandmarkOption.GeoType);
            }
            else
            {
                s = BitUtils.Copy(new Tuple<int, int>(4, 4), s, (byte)GeoType.Inside);
            }

            bookCar.RouteType = (byte) s;
            bookCar.IncreaseItems = new List<InitPriceIncreaseItem>();
            if (!_activeBooked.CarTypeIncreasePrices.Empty())
            {
                // Flattens the nested lists: each PriceIncreaseItem becomes one entry carrying its
                // parent's CarType. For example, two car types with 3 and 1 increases give 4
                // entries, and empty PriceIncreases add none.
                foreach (PriceCarTypeItem item in _activeBooked.CarTypeIncreasePrices)
                {
                    if (!item.PriceIncreases.Empty())
                    {
                        foreach (PriceIncreaseItem priceIncreaseItem in item.PriceIncreases)
                        {
                            bookCar.IncreaseItems.Add(new InitPriceIncreaseItem
                            {
                                CarType = item.CarType,
                                IncreaseGroup = (int) priceIncreaseItem.IncreaseGroup,
                                IncreaseMoney = priceIncreaseItem.IncreaseMoney,
                                IncreasePercent = priceIncreaseItem.IncreasePercent,
                                IncreaseType = (int) priceIncreaseItem.IncreaseType
                            });
                        }
                    }
                }
            }

            return bookCar;
        }

        /// <summary>
        /// A null order trip becomes an empty NewOrderTrip, so the field is never null and
        /// IsOrderTrip tells the cases apart. Some fields are renamed, e.g. RecvFullName to ToName
        /// and ServiceFee to ServiceValue.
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
                OrderOption = model.OrderOption
            };
        }

        /// <summary>
        /// Prefers ChildPrices, converted by UiUtils; otherwise it lists the route's vehicle types
        /// with all price fields 0, and it returns null when there is no route.
        /// </summary>
        private List<VehicleWithPrice> GetVehiclesInRoute()
        {
            if (_activeBooked.ChildPrices != null && _activeBooked.ChildPrices.Count > 0)
            {
                return UiUtils.VehicleWithPriceV2ToVehicleWithPrice(_activeBooked.ChildPrices);
            }

            Route route = _activeBooked.Route;
            return route?.VehicleTypes.Select(item => new VehicleWithPrice
            {
                CarType = item.VehicleId,
                Price = 0,
                PriceType = 0,
                PriceDriver = 0
            }).ToList();
        }

        /// <summary>
        /// Same choice as GetVehiclesInRoute in the V3 shape, keeping sale money, sale percent and
        /// promotion format; the route fallback sets only CarType.
        /// </summary>
        private List<VehiclePriceV3> GetVehiclesInRouteV3()
        {
            if (_activeBooked.ChildPrices != null && _activeBooked.ChildPrices.Count > 0)
            {
                return _activeBooked.ChildPrices.Select(item => new VehiclePriceV3
                {
                    CarType = item.CarType,
                    Price = item.Price,
                    PriceType = item.PriceType,
                    DriverPrice = item.DriverPrice,
                    MoneySale = item.MoneySale,
                    PercentSaleOff = item.PercentSale,
                    PromoteFormat = (byte) item.PromoteFormat
                }).ToList();
            }

            Route route = _activeBooked.Route;
            return route?.VehicleTypes.Select(item => new VehiclePriceV3
            {
                CarType = item.VehicleId
            }).ToList();
        }

        /// <summary>
        /// Uses SendMessageNoWait, unlike ProcessLogin and ProcessClientCancel, which call
        /// SendMessage.
        /// </summary>
        public override void OnTickOverride(long millis)
        {
            _process.SendMessageNoWait(_bookMessage1209);
        }

        /// <summary>
        /// Does nothing if the booking already ended. Otherwise UpdateCancelBook and
        /// ShowBookTaxiFragmentByCancel run only after the awaited dialog Show completes.
        /// </summary>
        public override async void OnFinishOverride()
        {
            Logger.Debug("ProcessInitBook OnFinishOverride IsBooking = " + _activeBooked.IsBooking);
            if (!_activeBooked.IsBooking)
            {
                return;
            }

            await UnitDialog.Get().SetMessage(Strings.NotConnectedServerRetryBook)
                .Show();
            _process.UpdateCancelBook();
            _process.ShowBookTaxiFragmentByCancel();
        }
    }
}
