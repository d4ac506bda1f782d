// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Model;
using Shared.Connect.Tcp.Reader;

namespace BelroZo.Server
{
    /// <summary>The simulated driver's timings: appsettings.json "Driver" (Program), or what a test passes to ApiServer.Start.</summary>
    public class DriverTimings
    {
        /// <summary>How often the driver moves and reports its position (ms).</summary>
        public int TickMs { get; set; } = 1000;

        public double SpeedKmh { get; set; } = 30;

        /// <summary>From the booking to a driver taking it (ms).</summary>
        public int AcceptAfterMs { get; set; } = 3000;

        /// <summary>From the invite at the pickup to the passenger on board (ms), unless the customer says so sooner (CatchedCar).</summary>
        public int WaitAtPickupMs { get; set; } = 5000;
    }

    /// <summary>
    /// A ride booked over TCP and its simulated driver. After AcceptAfterMs the nearest free driver of the vehicle type and
    /// company asked takes it (CarsInfo), or, none being free, the operator cancels it (OperatorCancel 1). Each tick the car
    /// moves toward the pickup (ServerViewCar), invites the customer on arrival (Invite), takes them on board after
    /// WaitAtPickupMs (CatcherUser; a delivery then gets OrderTripInfo each tick until acknowledged), drives through the
    /// destinations and ends the trip (DoneInfo). The trip sits in the state's Trips from the booking on, so history shows it
    /// running, done or cancelled. Runs under the state's lock; messages go to the customer's current connection.
    /// </summary>
    public class Ride
    {
        private readonly ServerState _s;
        private readonly TcpBooking _booking;
        private readonly Promotion _promotion;
        private Queue<Address> _stops;
        private int _reached;
        private readonly List<(double, double)> _path = new List<(double, double)>();
        private Timer _timer;
        private DateTime _since = DateTime.UtcNow;
        private DateTime _boarded;
        private double _lat, _lng;
        private bool _orderAcked;

        public Ride(ServerState s, TcpBooking booking, Trip trip, Promotion promotion)
        {
            _s = s;
            _booking = booking;
            _promotion = promotion;
            Trip = trip;
            _stops = new Queue<Address>(new[] { trip.To, trip.To2 }.Where(a => a != null));
        }

        public Trip Trip { get; }

        /// <summary>Where the car is now (none yet: 0, 0).</summary>
        public (double Lat, double Lng) Position => (_lat, _lng);

        public Driver Driver { get; private set; }

        public TripStep Step { get; private set; } = TripStep.WaitCar;

        /// <summary>Normal while the car comes, HaveInvite at the pickup, CatchedUser on board; why it failed when Step is Fail.</summary>
        public SubStep SubStep { get; private set; }

        public CancelInfo CancelInfo { get; private set; }

        /// <summary>The customer's connection now (a Relogin moves it); what is sent while it is gone is lost.</summary>
        public TcpSession Session { get; set; }

        public bool Running => Step == TripStep.WaitCar || Step == TripStep.ViewCar;

        /// <summary>None of the favourite companies the booking named had a free car: no driver takes it.</summary>
        public bool NoCar { get; set; }

        public void Start()
        {
            var tick = _booking.Timings.TickMs;
            _timer = new Timer(_ => Tick(), null, tick, tick);
        }

        public void Stop()
        {
            _timer?.Dispose();
        }

        private void Tick()
        {
            lock (_s)
            {
                if (!Running)
                {
                    return;
                }

                var elapsed = (DateTime.UtcNow - _since).TotalMilliseconds;
                if (Step == TripStep.WaitCar)
                {
                    if (elapsed >= _booking.Timings.AcceptAfterMs)
                    {
                        Assign();
                    }
                }
                else if (SubStep == SubStep.Normal)
                {
                    if (Move(Trip.From))
                    {
                        SubStep = SubStep.HaveInvite;
                        _since = DateTime.UtcNow;
                        Send(new InviteMessage2106());
                    }
                }
                else if (SubStep == SubStep.HaveInvite)
                {
                    if (elapsed >= _booking.Timings.WaitAtPickupMs)
                    {
                        Board();
                    }
                }
                else
                {
                    // the sender's payment, for an order the sender pays
                    if (Trip.Order != null && !_orderAcked && Trip.PaymentGroup != (int) PaymentGroupTypeEnum.Receiver)
                    {
                        Send(new OrderTripMessage2118 { SenderPayment = Trip.Fee - Trip.Discount });
                    }

                    if (_stops.Count > 0 && Move(_stops.Peek()))
                    {
                        _stops.Dequeue();
                        _reached++;
                    }

                    if (_stops.Count == 0)
                    {
                        Finish();
                    }
                }
            }
        }

        private void Assign()
        {
            Driver = NoCar ? null : _booking.FreeCars(Trip.CompanyId, Trip.CarTypeId)
                .OrderBy(d => Geo.Distance(d.Lat, d.Lng, Trip.From.Lat, Trip.From.Lng)).FirstOrDefault();
            if (Driver == null)
            {
                var message = $"No {_s.VehicleType(Trip.CarTypeId)?.NameEn ?? "vehicle"} is free now, please book again";
                End(SubStep.OperatorCancel, message, true, OrderStatus.CantNominate);
                Send(new OperatorCancelMessage2151 { CancelType = 1, Retryable = true, Message = message });
                return;
            }

            Trip.DriverCode = Driver.Code;
            (_lat, _lng) = (Driver.Lat, Driver.Lng);
            Step = TripStep.ViewCar;
            SetOrder(OrderStatus.DriverReceived);
            Log.Write($"trip {Trip.BookCode}: driver {Driver.Code} ({Driver.Plate}) is coming");
            Send(CarsInfo());
        }

        /// <summary>Moves the car a tick's way toward the point and reports it; true once there.</summary>
        private bool Move(Address to)
        {
            bool there;
            (_lat, _lng, there) = Toward(_lat, _lng, to, _booking.Timings.SpeedKmh / 3.6 * _booking.Timings.TickMs / 1000);
            if (SubStep == SubStep.CatchedUser)
            {
                _path.Add((_lat, _lng));
            }

            Send(new ServerViewCarMessage2115 { Lat = (float)_lat, Lng = (float)_lng, Status = (int)SubStep });
            return there;
        }

        /// <summary>Where a car at (lat, lng) is after driving so many metres straight toward the point, and whether it is there
        /// (also a delivery order's shipper, Delivery).</summary>
        internal static (double Lat, double Lng, bool There) Toward(double lat, double lng, Address to, double metres)
        {
            var left = Geo.Distance(lat, lng, to.Lat, to.Lng);
            var part = left <= metres ? 1 : metres / left;
            return (lat + (to.Lat - lat) * part, lng + (to.Lng - lng) * part, part >= 1);
        }

        private void Board()
        {
            SubStep = SubStep.CatchedUser;
            _boarded = DateTime.UtcNow;
            _path.Add((_lat, _lng));
            SetOrder(OrderStatus.Delivering);
            Send(new CatcherUserMessage2107());
        }

        private void Finish()
        {
            Step = TripStep.Done;
            Trip.TotalSecond = (int)(DateTime.UtcNow - _boarded).TotalSeconds;
            Trip.Track = Geo.Polyline(_path.ToArray());
            SetOrder(OrderStatus.Done);
            _s.Finish(Trip);
            Stop();
            Log.Write($"trip {Trip.BookCode}: done, fare {Trip.Fee - Trip.Discount}");
            Send(new DoneInfoMessage2110 { DoneInfo = new DoneInfo() });
        }

        private void End(SubStep why, string message, bool retryable, OrderStatus orderStatus)
        {
            Step = TripStep.Fail;
            SubStep = why;
            CancelInfo = new CancelInfo { Retryable = retryable, Message = message };
            Trip.Status = HistoryStatus.Cancel;
            SetOrder(orderStatus);
            Stop();
            Log.Write($"trip {Trip.BookCode}: cancelled ({why}: {message})");
        }

        /// <summary>The customer cancels (ClientCancel) or says the driver missed them (DriverMissed).</summary>
        public void Cancel(bool driverMissed, string message)
        {
            if (!Running)
            {
                return;
            }

            if (driverMissed)
            {
                End(SubStep.DriverMiss, message ?? "The driver missed the customer", true, OrderStatus.DriverCancel);
            }
            else
            {
                End(SubStep.CustomerMiss, message ?? "Cancelled by the customer", false, OrderStatus.CustCanceled);
            }
        }

        /// <summary>The customer has met the car (CatchedCar): on board now.</summary>
        public void CaughtCar()
        {
            if (Step == TripStep.ViewCar && SubStep != SubStep.CatchedUser)
            {
                (_lat, _lng) = (Trip.From.Lat, Trip.From.Lng);
                Board();
            }
        }

        /// <summary>The trip's destinations changed (CustChangeAddress): the driver drives to those not reached yet, and the
        /// customer gets the car info with the new fare.</summary>
        public void Rerouted()
        {
            if (!Running)
            {
                return;
            }

            _stops = new Queue<Address>(new[] { Trip.To, Trip.To2 }.Where(a => a != null).Skip(_reached));
            if (Driver != null)
            {
                Send(CarsInfo());
            }
        }

        public void OrderAcked()
        {
            _orderAcked = true;
        }

        private void SetOrder(OrderStatus status)
        {
            if (Trip.Order != null)
            {
                Trip.Order.OrderStatus = status;
            }
        }

        private void Send(object content)
        {
            Session?.Send(content);
        }

        /// <summary>The driver and car, with the fare of the route (TotalMoney), the promotion's share and what is left to pay (Price).</summary>
        public CarsInfoMessage2105 CarsInfo()
        {
            var d = Driver;
            var type = _s.VehicleType(d.CarType);
            return new CarsInfoMessage2105
            {
                HasCar = true, MoneySale = Trip.Discount, PercentSale = Booking.Percent(_promotion), TotalMoney = Trip.Fee,
                InfoMessages = new List<CarInfoModel>
                {
                    new CarInfoModel
                    {
                        VehiclePlate = d.Plate, DriverCode = d.Code, CarNo = d.PrivateCode, CarState = (int)SubStep, Lat = (float)_lat,
                        Lng = (float)_lng, DriverName = d.Name, DriverPhone = d.Phone, DriverRating = d.Rating, ImageLink = d.ImageLink,
                        CompanyId = d.CompanyId, SCarType = type?.Type ?? 0, VehicleName = d.VehicleName, VehicleColor = d.Color,
                        VehicleImage = d.ImageLink, VehicleTypeName = type?.NameEn, SeatNumber = d.Seat,
                        Distance = Trip.Distance, Price = Trip.Fee - Trip.Discount,
                        LinkViewCar = $"{_s.Http}/ViewCar?bookId={Trip.BookCode}"
                    }
                }
            };
        }

        /// <summary>Where the ride is, for AckRelogin.</summary>
        public ReloginModel Model()
        {
            return new ReloginModel
            {
                BookId = Trip.BookCode, TripStep = (byte)Step, SubStep = (byte)SubStep, CarInfo = Driver == null ? null : CarsInfo(),
                DoneInfo = Step == TripStep.Done ? new DoneInfo() : null, CancelInfo = CancelInfo,
                OdList = new List<OperatorDispatchingMessage2116>()
            };
        }
    }
}
