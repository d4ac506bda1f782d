// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Model;

namespace BelroZo.Server
{
    /// <summary>
    /// The booking protocol on 127.0.0.1 at the TCP port the gateway and sync announce, in the project's BaMessage frames.
    /// Each connection is a TcpSession; rides outlive their connection, so a Relogin on a new one resumes them.
    /// </summary>
    public class TcpBooking
    {
        private readonly TcpListener _listener;
        private readonly List<TcpSession> _sessions = new List<TcpSession>();

        public TcpBooking(ServerState state, DriverTimings timings, int port)
        {
            State = state;
            Timings = timings;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _ = Accept();
        }

        public ServerState State { get; }

        public DriverTimings Timings { get; }

        /// <summary>Rides booked over TCP, by book code (running, done or failed): the state's, so a change of address finds them.</summary>
        public Dictionary<string, Ride> Rides => State.Rides;

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        private async Task Accept()
        {
            try
            {
                while (true)
                {
                    var session = new TcpSession(this, await _listener.AcceptTcpClientAsync());
                    lock (State)
                    {
                        _sessions.Add(session);
                    }

                    _ = session.Run();
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                // stopped
            }
        }

        internal void Closed(TcpSession session)
        {
            lock (State)
            {
                _sessions.Remove(session);
                foreach (var ride in Rides.Values.Where(r => r.Session == session))
                {
                    ride.Session = null;
                }
            }
        }

        /// <summary>The driver is on a running ride.</summary>
        public bool Busy(Driver driver)
        {
            return Rides.Values.Any(r => r.Running && r.Driver == driver);
        }

        /// <summary>The seed's cars of the company and vehicle type that are on no running ride.</summary>
        public IEnumerable<Driver> FreeCars(int companyId, int carType)
        {
            return State.Seed.Drivers.Where(d => d.CarType == carType && d.CompanyId == companyId && !Busy(d));
        }

        public void Stop()
        {
            _listener.Stop();
            lock (State)
            {
                foreach (var ride in Rides.Values)
                {
                    ride.Stop();
                }

                foreach (var session in _sessions.ToList())
                {
                    session.Close();
                }
            }
        }
    }

    /// <summary>
    /// One connection. Login (or Relogin) with the customer's phone and session password gives the connection its session
    /// key; then InitBook books a ride priced from the route (Booking.Price) and the promotion code, and the trip messages
    /// (ClientCancel, DriverMissed, CatchedCar, AckOrderTripInfo) act on it. Repeated sends (the app retries) get the same answer.
    /// </summary>
    public class TcpSession
    {
        private readonly TcpBooking _booking;
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly BaMessageReader _reader;
        private byte[] _key;
        private Customer _customer;
        private Ride _ride;

        public TcpSession(TcpBooking booking, TcpClient client)
        {
            _booking = booking;
            _client = client;
            _stream = client.GetStream();
            _reader = new BaMessageReader(() => _key, Handle);
        }

        private ServerState S => _booking.State;

        public async Task Run()
        {
            var buffer = new byte[4096];
            try
            {
                int count;
                while ((count = await _stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    _reader.Received(buffer.Take(count).ToArray());
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
                // the connection is gone
            }

            Close();
        }

        public void Close()
        {
            _client.Close();
            _booking.Closed(this);
        }

        public void Send(object content)
        {
            var frame = new BaMessage(content).ToBytes(_key);
            try
            {
                _stream.Write(frame, 0, frame.Length);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                Log.Write($"TCP: {content.GetType().Name} not sent ({e.Message})");
            }
        }

        private void Handle(BaMessage m)
        {
            lock (S)
            {
                try
                {
                    Answer(m);
                }
                catch (Exception e)
                {
                    Log.Write($"TCP {m.Type}: failed: {e}");
                }
            }
        }

        private void Answer(BaMessage m)
        {
            switch (m.Type)
            {
                case BaMessageType.Login:
                    Login(m.GetContentData<LoginMessage1201>());
                    return;
                case BaMessageType.Relogin:
                    Relogin(m.GetContentData<ReloginMessage1252>());
                    return;
            }

            if (_customer == null)
            {
                Log.Write($"TCP: {m.Type} before Login, dropped");
                return;
            }

            switch (m.Type)
            {
                case BaMessageType.Ping:
                    Send(new AckPingMessage2109());
                    break;
                case BaMessageType.InitBook:
                    InitBook(m.GetContentData<InitBookMessage1209>());
                    break;
                case BaMessageType.ClientCancel:
                    var cancel = m.GetContentData<ClientCancelMessage1251>();
                    var ride = RideOf(cancel.BookId);
                    if (ride != null)
                    {
                        ride.Cancel(false, cancel.Msg);
                        Send(new AckClientCancelMessage2114());
                    }

                    break;
                case BaMessageType.DriverMissed:
                    ride = RideOf(m.GetContentData<DriverMissedMessage1254>().BookId);
                    if (ride != null)
                    {
                        ride.Cancel(true, null);
                        Send(new AckDriverMissedMessage2154());
                    }

                    break;
                case BaMessageType.CatchedCar:
                    RideOf(m.GetContentData<CatchCarMessage1203>().BookId)?.CaughtCar();
                    break;
                case BaMessageType.AckOrderTripInfo:
                    RideOf(m.GetContentData<AckOrderTripInfo1218>().BookId)?.OrderAcked();
                    break;
                default:
                    Log.Write($"TCP: {m.Type} not served");
                    break;
            }
        }

        /// <summary>The customer's ride the message names, else the one booked on this connection.</summary>
        private Ride RideOf(string bookId)
        {
            return !string.IsNullOrEmpty(bookId) && _booking.Rides.TryGetValue(bookId, out var ride) && ride.Trip.Phone == _customer.Phone
                ? ride
                : _ride;
        }

        private Customer SignIn(string phone, string password)
        {
            try
            {
                _customer = S.Check(phone, password);
                _key = _key ?? RandomNumberGenerator.GetBytes(16);
                return _customer;
            }
            catch (Refused)
            {
                Log.Write($"TCP: wrong password for {phone}");
                return null;
            }
        }

        private void Login(LoginMessage1201 r)
        {
            Send(SignIn(r.Phone, r.Password) == null
                ? new AckLoginMessage2101 { LoginStatus = (int)LoginState.WrongPass }
                : new AckLoginMessage2101 { LoginStatus = (int)LoginState.Interage, SessionKey = _key });
        }

        /// <summary>Back on a ride after a lost connection or a restart: where it is now (an unknown or empty BookId has no
        /// BookId in the answer, which the app takes as a failed relogin).</summary>
        private void Relogin(ReloginMessage1252 r)
        {
            var c = SignIn(r.Phone, r.Password);
            if (c == null)
            {
                Send(new AckReloginMessage2108 { Success = false, SessionKey = Encoding.UTF8.GetBytes("WrongPass") });
                return;
            }

            _ride = !string.IsNullOrEmpty(r.BookId) && _booking.Rides.TryGetValue(r.BookId, out var ride) && ride.Trip.Phone == c.Phone ? ride : null;
            if (_ride != null)
            {
                _ride.Session = this;
            }

            var model = _ride?.Model() ?? new ReloginModel { BookId = "" };
            Send(new AckReloginMessage2108 { Success = true, SessionKey = _key, Data = ByteSerializer.SerializeToBytes(model) });
        }

        private void InitBook(InitBookMessage1209 r)
        {
            if (_ride != null && _ride.Running)
            {
                Send(Ack(_ride.Trip));
                return;
            }

            // favourites sent (FavComp): the first (the booking's company where it is one) with a fare for the vehicle type and a
            // free car takes the ride; none has one: the ride is cancelled for want of a car (Ride.NoCar), as when no car is free
            var favourite = r.FavComp?.OrderBy(id => id != r.CompanyKey).FirstOrDefault(id => Booking.FareOf(S, id, r.CarType) != null
                && _booking.FreeCars(id, r.CarType).Any()) ?? 0;
            Booking.Quote q;
            try
            {
                var order = r.IsOrderTrip ? r.NewOrderTrip : null;
                q = Booking.Price(S, favourite == 0 ? r.CompanyKey : favourite, r.RouteId, Point(r.FromAddress), Point(r.ToAddress), Point(r.ToAddress2),
                    (r.UtilitiesV2 ?? new List<InitBookUtilitiesV2>()).Select(u => (u.Id, (double)u.Amount)), order?.GoodsTypeId ?? 0,
                    Delivery.WeightBand(S, order?.WeightId ?? 0, order?.WeightValue ?? 0));
            }
            catch (Refused e)
            {
                Send(new AckInitBookMessage2102 { InitBookStatus = false, Msg = e.Message });
                return;
            }

            var price = q.Prices.FirstOrDefault(x => x.CarType == r.CarType);
            if (price.CarType == 0)
            {
                Send(new AckInitBookMessage2102 { InitBookStatus = false, Msg = "This vehicle type is not served on this route" });
                return;
            }

            Promotions.Check(S, _customer, r.Promotion, q.CompanyId, out var p);
            var trip = new Trip
            {
                BookCode = Guid.NewGuid().ToString(), Phone = _customer.Phone, CompanyId = q.CompanyId, CarTypeId = r.CarType,
                // the ride's contract code, numbered after the rides the server holds (a delivery's order code replaces it)
                OrderCode = "HD" + (S.Trips.Count(t => t.Order == null) + 1).ToString("000000"),
                From = r.FromAddress, To = Point(r.ToAddress) == null ? null : r.ToAddress, To2 = Point(r.ToAddress2) == null ? null : r.ToAddress2,
                BookTime = ServerState.Now, Status = HistoryStatus.PROCESSING, Note = r.Comment, PromoCode = p?.Code, Fee = price.Price,
                Discount = Promotions.Discount(p, price.Price), MinPrice = price.Price, MaxPrice = price.MaxPrice, Distance = q.Distance,
                Increases = q.Increases.First(i => i.CarType == r.CarType).PriceIncreases,
                OtherUser = r.OtherUser?.IsEnable == true ? r.OtherUser : null,
                // paid from the wallet: the check before booking asked so, or the booker's card pays for another passenger
                PaidByWallet = _customer.PayByWallet || (r.OtherUser?.IsEnable == true && r.OtherUser.IsPay)
            };
            _customer.PayByWallet = false;
            if (r.IsOrderTrip)
            {
                Delivery.AddOrder(S, trip, r.NewOrderTrip, OrderStatus.SystemReceivedOrder);
            }

            S.Trips.Add(trip);
            _ride = new Ride(S, _booking, trip, p) { Session = this, NoCar = r.FavComp?.Count > 0 && favourite == 0 };
            _booking.Rides[trip.BookCode] = _ride;
            _ride.Start();
            Log.Write($"{_customer.Phone} booked {trip.BookCode} (vehicle type {trip.CarTypeId}, fare {trip.Fee}"
                      + (trip.OtherUser == null ? "" : $", for {trip.OtherUser.Name} {trip.OtherUser.Phone}") + (trip.PaidByWallet ? ", from the wallet)" : ")"));
            Send(Ack(trip));
        }

        private static AckInitBookMessage2102 Ack(Trip trip)
        {
            return new AckInitBookMessage2102
            {
                InitBookStatus = true, BookId = trip.BookCode, BillCode = trip.OrderCode, ShippingMark = trip.Order?.ShippingMark
            };
        }

        internal static LatLng Point(Address a)
        {
            return a == null || a.IsOrigin() ? null : new LatLng(a.Lat, a.Lng);
        }
    }
}
