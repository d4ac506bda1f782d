/*
 * Runs a full TCP booking session end to end. Each test starts an ApiServer with port argument 0
 * and chosen driver timings, registers it as the app's domain, connects the shared WorkerThreadTcp
 * client, and feeds every decoded reply into a blocking queue. Next<T> reads that queue in order
 * and records each message type until a reply of the wanted content type arrives, so tests can
 * check both the reply and the sequence. Login has to run before booking because it stores the
 * session key that the reader uses to decode later replies. Dispose resets the client, the key and
 * the server.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BelroZo.Server;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Model;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;
using Xunit;

namespace BelroZo.Tests.Server
{
    /// <summary>Run alone: the app's TCP client is one per process, and timing-sensitive tests elsewhere suffer from a server starting beside them.</summary>
    [CollectionDefinition(nameof(TcpBookingTests), DisableParallelization = true)]
    public class TcpBookingCollection
    {
    }

    /// <summary>A booking session between the app's TCP client (WorkerThreadTcp, ConnectionManager) and the stand-in server.</summary>
    [Collection(nameof(TcpBookingTests))]
    public class TcpBookingTests : IDisposable
    {
        private const string Phone = "0987654321";
        private readonly Receiver _receiver = new Receiver();
        /// <summary>
        /// Holds every message type taken by Next, including replies skipped while waiting for
        /// another type.
        /// </summary>
        private readonly List<BaMessageType> _seen = new List<BaMessageType>();
        private ApiServer _server;

        /// <summary>
        /// Raw frames go to BaMessageReader, which adds each decoded message to Messages. The error
        /// and finish callbacks do nothing, and IsConnected and PublicProgress always return true.
        /// </summary>
        private class Receiver : IMessageReceived
        {
            public readonly BlockingCollection<BaMessage> Messages = new BlockingCollection<BaMessage>();
            private readonly BaMessageReader _reader;

            /// <summary>
            /// The key is read through a lambda for each message, so a key that Login sets after
            /// the client has started is used without rebuilding the reader.
            /// </summary>
            public Receiver() => _reader = new BaMessageReader(() => ConnectionManager.Instance.SessionKey, Messages.Add);

            public void MessageReceived(byte[] message) => _reader.Received(message);

            public void OnTcpError(BaMessage message)
            {
            }

            public void OnFinishReceived()
            {
            }

            public bool IsConnected() => true;

            public bool PublicProgress(CallbackType type, BaMessage message) => true;
        }

        public void Dispose()
        {
            // Resetting SessionKey stops one test's key from being used to decode the next test's
            // replies.
            WorkerThreadTcp.Instance.KillConnection(true);
            ConnectionManager.Instance.SessionKey = null;
            _server?.Stop();
        }

        private void Connect(DriverTimings timings)
        {
            _server = ApiServer.Start(0, timings: timings);
            // This is the only account the tests log into, so Login("wrong") fails against this
            // password.
            _server.State.Customers[Phone] = new Customer { Phone = Phone, Password = "secret", Active = true };
            NetStore.Current.RegistryMajorDomain(_server.State.Host, _server.State.TcpPort, _server.Url, null);
            // Connect must succeed before Start attaches the receiver, and the domain registration
            // above is what gives the client its host and port.
            Assert.True(WorkerThreadTcp.Instance.Connect());
            WorkerThreadTcp.Instance.Start(_receiver, null);
        }

        private static void Send(AbstractSentMessage message) => WorkerThreadTcp.Instance.SendMessage(message);

        private T Next<T>()
        {
            var deadline = DateTime.UtcNow.AddSeconds(10);
            // The timeout shrinks on each pass so that the whole wait is capped at 10 seconds, not
            // each take. Math.Max keeps the value from going negative, and when TryTake returns
            // false the loop ends in a TimeoutException that names the type.
            while (_receiver.Messages.TryTake(out var message, (int)Math.Max(0, (deadline - DateTime.UtcNow).TotalMilliseconds)))
            {
                _seen.Add(message.Type);
                // Messages with other content types stay in _seen but are dropped, so waiting for
                // a later type skips the earlier replies.
                if (message.ContentData is T content)
                {
                    return content;
                }
            }

            throw new TimeoutException(typeof(T).Name);
        }

        /// <summary>As ProcessLogin and ViewCarTcpProcess do: no session key from sending Login until its answer.</summary>
        private AckLoginMessage2101 Login(string password)
        {
            ConnectionManager.Instance.IsSentNoSessionKey = true;
            Send(new LoginMessage1201 { Phone = Phone, Password = password });
            var ack = Next<AckLoginMessage2101>();
            ConnectionManager.Instance.IsSentNoSessionKey = false;
            // Every login overwrites the key with the value in its acknowledgement, and that
            // includes the failed one.
            ConnectionManager.Instance.SessionKey = ack.SessionKey;
            return ack;
        }

        // Hồ Hoàn Kiếm to Times City, a 4-seat taxi of BelroZo Taxi
        private static InitBookMessage1209 Book() => new InitBookMessage1209
        {
            CompanyKey = 1, RouteId = 1, CarType = 1, Phone = Phone,
            FromAddress = new Address { Lat = 21.0287f, Lng = 105.8524f }, ToAddress = new Address { Lat = 20.9953f, Lng = 105.8686f }
        };

        [Fact]
        public void BookingRunsFromLoginToDoneInfoAtTheRouteFare()
        {
            // The very high speed and zero waits let the trip reach DoneInfo within the 10-second
            // limit that Next allows.
            Connect(new DriverTimings { TickMs = 50, SpeedKmh = 500000, AcceptAfterMs = 0, WaitAtPickupMs = 0 });
            Assert.Equal((int)LoginState.WrongPass, Login("wrong").LoginStatus);
            Assert.Equal((int)LoginState.Interage, Login("secret").LoginStatus);
            var book = Book();
            book.Promotion = "BELROZO10";
            Send(book);
            var bookId = Next<AckInitBookMessage2102>().BookId;
            var info = Next<CarsInfoMessage2105>();
            var car = info.InfoMessages[0];
            Next<DoneInfoMessage2110>();

            // Where drops any type equal to the one just before it. For example, the AckLogin
            // replies from the failed and the successful login collapse into one entry, and
            // repeated TcpServerViewCar updates count once.
            Assert.Equal(new[]
            {
                BaMessageType.AckLogin, BaMessageType.AckInitBook, BaMessageType.CarsInfo, BaMessageType.TcpServerViewCar,
                BaMessageType.Invite, BaMessageType.CatcherUser, BaMessageType.TcpServerViewCar, BaMessageType.DoneInfo
            }, _seen.Where((t, i) => i == 0 || t != _seen[i - 1]));
            // the seed's fare of type 1: 12,000 the first km, then 15,000 a km (road = 1.3 x straight line), in thousands
            var km = Geo.Distance(21.0287f, 105.8524f, 20.9953f, 105.8686f) * 1.3 / 1000;
            // The int cast comes after Math.Round, so fractional thousands are rounded rather than
            // cut off. For example, km = 5 gives 12,000 + 60,000 = 72,000, which becomes 72 and
            // then 72,000.
            var fare = (int)Math.Round((12000 + (km - 1) * 15000) / 1000) * 1000;
            var trip = _server.State.Trips.Single(t => t.BookCode == bookId);
            // the nearest free driver of the vehicle type asked; the trip panel's fare (TotalMoney) and what is left after the 10% code (Price)
            Assert.Equal(("D001", fare, fare - fare / 10, HistoryStatus.Success, "D001"), (car.DriverCode, info.TotalMoney, car.Price, trip.Status, trip.DriverCode));
        }

        [Fact]
        public void ClientCancelIsAcknowledgedAndTheTripIsCancelledInHistory()
        {
            // An AcceptAfterMs of 60000 means the cancel is sent while driver acceptance is still
            // pending.
            Connect(new DriverTimings { TickMs = 50, AcceptAfterMs = 60000 });
            Login("secret");
            Send(Book());
            var bookId = Next<AckInitBookMessage2102>().BookId;
            Send(new ClientCancelMessage1251(1) { BookId = bookId, Msg = "Changed my mind" });
            Next<AckClientCancelMessage2114>();
            Assert.Equal(HistoryStatus.Cancel, _server.State.Trips.Single(t => t.BookCode == bookId).Status);

            // a relogin finds the trip failed, cancelled by the customer
            Send(new ReloginMessage1252 { Phone = Phone, Password = "secret", BookId = bookId });
            var trip = Next<AckReloginMessage2108>().Parse();
            // The reason sent in ClientCancelMessage1251 has to come back unchanged in
            // CancelInfo.Message.
            Assert.Equal(((byte)TripStep.Fail, (byte)SubStep.CustomerMiss, "Changed my mind"), (trip.TripStep, trip.SubStep, trip.CancelInfo.Message));
        }
    }
}
