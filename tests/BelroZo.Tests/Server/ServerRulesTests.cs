/*
 * Exercises the rules of an ApiServer through the app's own HTTP controllers and a raw TCP booking
 * connection. Each test puts customers straight into _server.State, calls controllers through A
 * (binary HttpAction) or B (JSON HttpJsonAction), and checks both the replies and the server's
 * state, such as trips, fees, balances and points. These helpers turn the controllers' callbacks
 * into awaited results. Bookings go through BookingConnection, which logs in over TCP, keeps the
 * session key for later frames, and queues every decoded message for Next<T> to take in arrival
 * order. xUnit builds a new instance for each test, so each test starts its own fast-timed server
 * and Dispose stops it.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using BelroZo.Server;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Connect.Http.ApiSchedule;
using Shared.Connect.Http.Core;
using Shared.Connect.Http.Sync;
using Shared.Connect.Model;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Model;
using Xunit;

namespace BelroZo.Tests.Server
{
    /// <summary>The rules of the stand-in server that the app's pages go on with, through the app's own controllers.</summary>
    public class ServerRulesTests : IDisposable
    {
        /// <summary>
        /// Phone is the customer under test. Referrer is seeded as the referring customer, so
        /// Customer's rule gives it the refer code "BZ222333" ("0911222333" from its fifth
        /// character is "222333").
        /// </summary>
        private const string Phone = "0987654321", Referrer = "0911222333";
        /// <summary>
        /// The timings make rides quick: 1800 km/h is 500 m/s, and a zero accept and pickup wait
        /// means a driver takes a booking and leaves the pickup at once. Tests that need slower
        /// driving change _server.Timings on the running server.
        /// </summary>
        private readonly ApiServer _server = ApiServer.Start(0, timings: new DriverTimings { TickMs = 100, SpeedKmh = 1800, AcceptAfterMs = 0, WaitAtPickupMs = 0 });

        /// <summary>
        /// Each test instance owns its server through this field initialiser, so stopping it here
        /// ends the server with the test.
        /// </summary>
        public void Dispose() => _server.Stop();

        /// <summary>
        /// Stores a customer in the server's Customers dictionary, replacing any with that phone,
        /// and returns the same object the server holds, so later changes to Balance, Email or
        /// Active are seen by the server. The password is always "secret", which every request and
        /// LoggedIn send. The refer code is "BZ" plus the phone from its fifth character, e.g.
        /// "0911444555" gives "BZ444555"; a phone shorter than four characters makes Substring
        /// throw.
        /// </summary>
        private Customer Customer(string phone, string name = null) => _server.State.Customers[phone] = new Customer
        {
            Phone = phone, Name = name, Password = "secret", Active = true, ReferCode = "BZ" + phone.Substring(4)
        };

        /// <summary>
        /// Runs a binary HttpAction against this server with a single attempt and returns the
        /// response of whichever callback fires. On error it is the response handed to OnError, so
        /// callers can read its fields. The 10 s WaitAsync turns a callback that never fires into a
        /// TimeoutException rather than a hung test.
        /// </summary>
        private async Task<TResult> A<TRequest, TResult>(HttpAction<TRequest, TResult> controller, TRequest request)
            where TRequest : class, new() where TResult : class, new()
        {
            // TrySetResult is used because only the first callback to complete the task counts,
            // and a later one must not throw.
            var done = new TaskCompletionSource<TResult>();
            await controller.SetUrl(_server.Url).SetRetry(1).OnSubscribe(request).OnError((code, r) => done.TrySetResult(r)).OnComplete(r => done.TrySetResult(r));
            return await done.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// Same as A for the JSON stack, except that an error completes with default (null).
        /// Callers that read fields directly then fail with a NullReferenceException, and a caller
        /// expecting a refusal reads the result through ?. instead.
        /// </summary>
        private async Task<TResult> B<TRequest, TResult>(HttpJsonAction<TRequest, TResult> controller, TRequest request)
            where TRequest : class, new() where TResult : class, new()
        {
            var done = new TaskCompletionSource<TResult>();
            await controller.SetUrl(_server.Url).SetRetry(1).OnSubscribe(request).OnError((code, r) => done.TrySetResult(default)).OnComplete(r => done.TrySetResult(r));
            return await done.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        [Fact]
        public async Task RegistrationSendsACodeAndKeepsTheReferrerTheAppResendsWith()
        {
            // Only the referrer is seeded, so "BZ000000" matches no customer's refer code and the
            // registration is refused with InvalidReference.
            Customer(Referrer, "Lan");
            var unknown = await B(new RegisterV5Controller(), new RegisterV5Request { Phone = Phone, Name = "An", Reference = "BZ000000" });
            Assert.Equal(RegisterCode.InvalidReference, unknown.Code);

            // the sign-up page goes on to the code page with Success (a code was sent)
            var first = await B(new RegisterV5Controller(), new RegisterV5Request { Phone = Phone, Name = "An", Reference = Referrer });
            // Giving the referrer's phone as Reference is accepted, and the reply carries that
            // referrer's refer code and name.
            Assert.Equal((RegisterCode.Success, "BZ222333", "Lan"), (first.Code, first.ReferCode, first.ReferUser));
            // RefId is the new customer's own refer code as the server stored it.
            Assert.Equal(_server.State.Find(Phone).ReferCode, first.RefId);
            Assert.NotNull(_server.State.Find(Phone).SmsCode);

            // resending the code sends the referrer's code the app keeps (ReferCode)
            var resend = await B(new RegisterV5Controller(), new RegisterV5Request { Phone = Phone, Reference = first.ReferCode, ActionCommandType = ActionCommandType.ResendSms });
            Assert.Equal(RegisterCode.Success, resend.Code);

            // Activates the account directly instead of going through SMS validation, so the login
            // below finds an active customer.
            _server.State.Find(Phone).Active = true;
            var signIn = await B(new CustLoginV3Controller(), new CustLoginV3Request { Phone = Phone });
            // The login answers with the same referrer data that registration recorded.
            Assert.Equal(("BZ222333", "Lan", first.RefId), (signIn.ReferCode, signIn.ReferUser, signIn.RefId));
        }

        [Fact]
        public async Task ProfileEditIsSavedClearsEmptiedFieldsAndTakesOneReferrer()
        {
            Customer(Referrer, "Lan");
            Customer("0911444555", "Minh");
            // Email and Address are filled first so the edits below can show that empty strings
            // clear them.
            var c = Customer(Phone, "An");
            c.Email = "an@example.com";
            c.Address = "1 Tràng Tiền";
            RegisterV5Request Edit(string reference) => new RegisterV5Request
            {
                Phone = Phone, Password = "secret", Name = "An Nguyễn", Email = "", Reference = reference, ActionCommandType = ActionCommandType.Update
            };

            // A bad reference refuses the whole update: the email stays as it was, as checked
            // next.
            Assert.Equal(RegisterCode.InvalidReference, (await B(new RegisterV5Controller(), Edit("BZ000000"))).Code);
            Assert.Equal("an@example.com", c.Email);
            // the account page goes on with SuccessfulRegister / AccountExist
            var saved = await B(new RegisterV5Controller(), Edit(null));
            Assert.Equal((RegisterCode.SuccessfulRegister, "An Nguyễn", null), (saved.Code, c.Name, c.Email));
            // The first valid reference is taken and reported back with the referrer's name.
            var referred = await B(new RegisterV5Controller(), Edit("BZ222333"));
            Assert.Equal((RegisterCode.SuccessfulRegister, "BZ222333", "Lan"), (referred.Code, referred.ReferCode, referred.ReferUser));
            // "BZ444555" belongs to the seeded 0911444555, but a second referrer is refused with
            // AccountExist and the first one is kept.
            var again = await B(new RegisterV5Controller(), Edit("BZ444555"));
            Assert.Equal((RegisterCode.AccountExist, "BZ222333", "Lan"), (again.Code, again.ReferCode, again.ReferUser));

            // The binary account update clears an empty Address to null in the same way.
            await A(new TrustController(), new UpdateAccRequest { PhoneNumber = Phone, Password = "secret", Name = "An", Email = "", Address = "" });
            Assert.Null(c.Address);
        }

        [Fact]
        public async Task StartAndHomeAnswersFollowTheSeed()
        {
            // the seed's welcome: for a customer who signed up while it runs, as many times as it allows (once)
            Customer(Referrer);
            // Only this customer's CreatedTime falls within the seed's welcome window; the
            // referrer's is left unset and gets no popup.
            Customer(Phone).CreatedTime = ServerState.Now;
            async Task<System.Collections.Generic.List<NewsV3>> Popups(string phone) =>
                (await B(new PopupNewsV3Controller(), new PopupNewsV3Request { Phone = phone, Password = "secret" })).NewsV3s;
            // Single() requires exactly one popup on the first request, and the next request
            // returns none, so the welcome is shown once.
            var news = (await Popups(Phone)).Single();
            var now = ServerState.Now;
            Assert.True(news.BeginTime <= now && now < news.EndTime && news.Type == NewsType.Content, "the home page shows the popup's content now");
            Assert.Empty(await Popups(Phone));
            Assert.Empty(await Popups(Referrer));

            // "more places" asks the Home type: every highlight place of the seed, not a group of that number
            var places = await B(new GetHighLightAddressByTypeController(), new GetHighLightAddressByTypeRequest { AddressType = HighLightAddressTypeEnum.Home, PageSize = 10 });
            // PageSize 10 does not cut the list: the reply holds every seed highlight by name, in
            // seed order.
            Assert.Equal(_server.State.Seed.HighLights.Select(h => h.Name), places.HighlightAddressList.Select(h => h.Name));

            // Setting the seed's Maintenance flag on the running server makes sync answer
            // SyncUpdatingNotify.
            _server.State.Seed.Maintenance = true;
            Assert.Equal(CustSyncState.SyncUpdatingNotify, (await A(new SyncDataV6Controller(), new SyncDataV6Request())).CustSyncState);
        }

        [Fact]
        public async Task CodesNameTheCompaniesTheyAreForAndFaresCarryTheSurchargesOfTheirZones()
        {
            Customer(Phone);
            var codes = (await B(new GetSaleOffCodeV5Controller(), new GetSaleOffCodeV5Request { PhoneNumber = Phone, Password = "secret" })).PromotionList;
            // WELCOME20K names a single brand, while BELROZO10 has an empty brand list.
            Assert.Equal(new[] { "BelroZo Taxi" }, codes.Single(p => p.PromotionModel.Code == "WELCOME20K").BrandList);
            Assert.Empty(codes.Single(p => p.PromotionModel.Code == "BELROZO10").BrandList);

            // Hồ Hoàn Kiếm to Nội Bài airport (the seed's zone surcharge) and to Times City (none)
            async Task<CheckPriceAndSaleOffCodeResponseV5> Price(double lat, double lng) => await B(new CheckPriceAndSaleOffCodeV5Controller(), new CheckPriceAndSaleOffCodeRequestV5
            {
                CompanyId = 1, RouterId = 1, CarTypeId = 1, FromCoordinate = new LatLng(21.0287, 105.8524), ToCoordinate = new LatLng(lat, lng)
            });
            // This destination lies in the seed's surcharge zone. The second destination, checked
            // last, yields no increases for any car type.
            var airport = await Price(21.2187, 105.8042);
            var fare = airport.CarTypeIncreasePrices.Single(x => x.CarType == 1);
            // The one increase is a Landmark surcharge of 15000, and the child price for car type
            // 1 is the base fare plus that amount.
            Assert.Equal((IncreaseGroupEnum.Landmark, 15000), (fare.PriceIncreases.Single().IncreaseGroup, fare.PriceIncreases.Single().IncreaseMoney));
            Assert.Equal(fare.Price + 15000, airport.ChildPrices.Single(x => x.CarType == 1).Price);
            Assert.All((await Price(20.9953, 105.8686)).CarTypeIncreasePrices, x => Assert.Empty(x.PriceIncreases));
        }

        [Fact]
        public async Task ScheduleTakesTheAppsDefaultTimeToTheMinuteAndAnswersAnAddressForEachStop()
        {
            Customer(Phone);
            BookingScheduleRequest At(long time) => new BookingScheduleRequest
            {
                Mobile = Phone, Password = "secret", CompanyId = 1, CarType = 1, CatchedTime = time,
                FromAddress = new Address { Lat = 21.0287f, Lng = 105.8524f }, ToAddress = new Address { Lat = 20.9953f, Lng = 105.8686f }
            };

            // the picker's minute 15 minutes ahead, with the seconds of the tap before the server's
            var minute = (ServerState.Now + 900) / 60 * 60;
            // One minute earlier is refused. The rounded minute can be up to 59 s short of Now +
            // 900 and is still accepted, so the server compares to the minute.
            Assert.Equal(BookingScheduleStatus.None, (await A(new BookingScheduleController(), At(minute - 60))).Status);
            Assert.Equal(BookingScheduleStatus.Success, (await A(new BookingScheduleController(), At(minute))).Status);

            // The booked schedule comes back in the popup reply with the requested start minute.
            var schedule = (await B(new PopupNewsV3Controller(), new PopupNewsV3Request { Phone = Phone, Password = "secret" })).BookSchedule;
            Assert.Equal((GetScheduleStatus.HaveSchedule, minute), (schedule.GetScheduleStatus, schedule.ScheduleStartTime));
            // With no second stop, ToAddress2 is an empty (origin) address rather than null.
            Assert.True(schedule.ToAddress2 != null && schedule.ToAddress2.IsOrigin(), "no second stop: an empty address");
        }

        [Fact]
        public async Task ARideForAnotherPassengerPaidFromTheWalletIsDrivenToTheAddedStopAndChargedItsNewFare()
        {
            var c = Customer(Phone);
            // The balance covers the fare and is checked at the end against 500000 minus the final
            // fee.
            c.Balance = 500000;
            // The book-for-another option is enabled for a known customer and not for an unknown
            // number.
            Assert.True((await B(new GetUserBookForOtherConfigController(), new GetUserBookForOtherRequest { Phonenumber = Phone })).IsBookForOtherEnable);
            Assert.False((await B(new GetUserBookForOtherConfigController(), new GetUserBookForOtherRequest { Phonenumber = "0900000000" })).IsBookForOtherEnable);

            // Hồ Hoàn Kiếm to Ga Hà Nội, checked to be paid from the wallet
            LatLng from = new LatLng(21.0287, 105.8524), to = new LatLng(21.0245, 105.8412), stop = new LatLng(21.0277, 105.8355);
            // A wallet check with IsWallet set is answered with SaleCodeStatus Apply; its Price is
            // the fare the trip must start with.
            var check = await B(new CheckBeforeBookOrderController(), new CheckBeforeBookOrderRequest
            {
                UserName = Phone, Password = "secret", CompanyId = 1, RouterId = 1, CarTypeId = 1, FromCoordinate = from, ToCoordinate = to, IsWallet = true
            });
            Assert.Equal(PromotionStatus.Apply, check.SaleCodeStatus);

            // Next<T> drops every message that is not a T while it searches, so the Next calls
            // must follow the order in which the server sends: ack, car info, pickup, new car
            // info, done.
            using var phone = BookingConnection.LoggedIn(_server.State.TcpPort, Phone);
            phone.Send(new InitBookMessage1209
            {
                CompanyKey = 1, RouteId = 1, CarType = 1, Phone = Phone, FromAddress = new Address { Lat = 21.0287f, Lng = 105.8524f },
                ToAddress = new Address { Lat = 21.0245f, Lng = 105.8412f }, OtherUser = new InitBookOtherUser { IsEnable = true, Name = "Bà Hoa", Phone = "0911999888" }
            });
            // The trip is found by the BookId from the ack. It holds the other passenger's phone
            // and a fee equal to the checked price.
            var bookId = phone.Next<AckInitBookMessage2102>().BookId;
            var trip = _server.State.Trips.Single(t => t.BookCode == bookId);
            Assert.Equal(("0911999888", check.Price), (trip.OtherUser.Phone, trip.Fee));
            // The car-info link ends with the book id.
            Assert.EndsWith(bookId, phone.Next<CarsInfoMessage2105>().InfoMessages[0].LinkViewCar);
            // Waiting for the pickup message puts the customer on board before the address change.
            phone.Next<CatcherUserMessage2107>();

            // on board, a second stop: the fare of the longer route comes in a new car info, and the driver drives there
            var changed = await A(new CustChangeAddressController(), new CustChangeAddressRequest
            {
                BookId = bookId, ToAddress = trip.To, OtherAddress = new Address { Lat = (float)stop.Latitude, Lng = (float)stop.Longitude }
            });
            Assert.True(changed.Status);
            // The change is answered with a new car info: a price above the first quote, a total
            // equal to the trip's updated fee, and the trip's new distance.
            var car = phone.Next<CarsInfoMessage2105>();
            Assert.True(car.InfoMessages[0].Price > check.Price && car.TotalMoney == trip.Fee, "new fare " + car.TotalMoney);
            Assert.Equal(trip.Distance, car.InfoMessages[0].Distance);
            // At 500 m/s the ride ends well within Next's 10 s wait.
            phone.Next<DoneInfoMessage2110>();

            // The wallet is charged the new fee, not the quoted one.
            Assert.Equal(500000.0 - trip.Fee, c.Balance);
            // The decoded track passes within 30 m of the first destination and ends within 30 m
            // of the added stop.
            var track = MapUtils.PolylineDecode(trip.Track).ToList();
            Assert.Contains(track, p => Geo.Distance(p.Latitude, p.Longitude, to.Latitude, to.Longitude) < 30);
            Assert.True(Geo.Distance(track.Last().Latitude, track.Last().Longitude, stop.Latitude, stop.Longitude) < 30, "the drive ends at the added stop");
            var history = (await B(new OnlineHistoryV3Controller(), new HistoryRequestV3 { PhoneNumber = Phone, Password = "secret" })).Histories.Single();
            // History carries the trip's track, and with these timings TotalSecond is 1.
            Assert.Equal((trip.Track, 1), (history.TrackingLog, history.TotalSecond));
        }

        [Fact]
        public async Task TheCompanyAskedForPricesAndTakesTheRideWhereItServesTheRoute()
        {
            Customer(Phone);
            // Hồ Hoàn Kiếm to Times City on the taxi route: BelroZo Green (4) has taxi fares of its own, BelroZo Express (2) none
            async Task<int> Fare(int company) => (await B(new CheckPriceAndSaleOffCodeV5Controller(), new CheckPriceAndSaleOffCodeRequestV5
            {
                CompanyId = company, RouterId = 1, CarTypeId = 1, FromCoordinate = new LatLng(21.0287, 105.8524), ToCoordinate = new LatLng(20.9953, 105.8686)
            })).Price;
            // Company 4 has taxi fares of its own, so its price differs from company 1. Company 2
            // has none and is priced the same as company 1.
            var green = await Fare(4);
            Assert.NotEqual(await Fare(1), green);
            Assert.Equal(await Fare(1), await Fare(2));

            // Booking with company 4 gets its taxi G001 and a total equal to company 4's quoted
            // fare.
            using var phone = BookTaxi(Phone, 4);
            var car = phone.Next<CarsInfoMessage2105>();
            Assert.Equal(("G001", green), (car.InfoMessages[0].DriverCode, car.TotalMoney));
        }

        [Fact]
        public void AFavouriteCompanyWithAFreeCarTakesTheRideAndWithNoneFreeItIsCancelledForWantOfACar()
        {
            // At 0.1 km/h the first driver stays on its ride for the rest of the test, so company
            // 4's only taxi remains busy.
            _server.Timings.SpeedKmh = 0.1; // the first ride's driver stays on it
            // on the taxi route: BelroZo Taxi (1), BelroZo Express (2, no taxi fare), BelroZo Green (4, its one taxi G001)
            // the booking's company first where it is a favourite
            using var first = BookTaxi(Phone, 4, 1, 4);
            Assert.Equal("G001", first.Next<CarsInfoMessage2105>().InfoMessages[0].DriverCode);
            Assert.Equal(4, _server.State.Trips.Single(t => t.Phone == Phone).CompanyId);
            // A second customer asks company 1 with favourites 2 and 4. Company 4's only taxi is
            // busy and company 2 has no taxi fare, and the booking is cancelled with CancelType 1.
            using var second = BookTaxi("0912000111", 1, 2, 4);
            Assert.Equal(1, second.Next<OperatorCancelMessage2151>().CancelType);
        }

        [Fact]
        public async Task ARideHasItsContractCodeAndTakesOneRatingWithTheCustomerOnBoardAndARefusedOneIsAnsweredNull()
        {
            using var phone = BookTaxi(Phone, 1);
            var ack = phone.Next<AckInitBookMessage2102>();
            var trip = _server.State.Trips.Single(t => t.BookCode == ack.BookId);
            // The contract code is "HD" plus six digits and equals the trip's OrderCode.
            Assert.Matches("^HD\\d{6}$", ack.BillCode);
            Assert.Equal(trip.OrderCode, ack.BillCode);

            // "Hoàn Thành" on board: the app rates the ride the server still drives
            phone.Next<CatcherUserMessage2107>();
            var rating = new BookingFeedbackRequest { Phone = Phone, Password = "secret", BookCode = ack.BookId, RateNumber = 4 };
            // The first rating returns feedback and marks the trip rated with 4. Repeating it
            // returns null feedback.
            Assert.NotNull((await A(new DriverFeedbackController(), rating)).BookingFeedback);
            Assert.Equal((true, (byte)4), (trip.Rated, trip.RateNumber));
            Assert.Null((await A(new DriverFeedbackController(), rating)).BookingFeedback);
            // The JSON rating is refused too; ?. is needed because B returns null when the server
            // answers with an error.
            Assert.Null((await B(new DriverFeedbackV3Controller(), new BookingFeedbackV3Request { Phone = Phone, Password = "secret", BookCode = ack.BookId, RateNumber = 5 }))?.BookingFeedback);
        }

        [Fact]
        public async Task ADeliveryThatCollectsMoneyForTheSenderPaysTheSeedsCodFee()
        {
            // Returns the DebtFee of each child price for route 2, car type 11, with DebtMoney as
            // the amount collected for the sender.
            async Task<int[]> Fees(double cod) => (await B(new CheckPriceAndSaleOffCodeV5Controller(), new CheckPriceAndSaleOffCodeRequestV5
            {
                CompanyId = 2, RouterId = 2, CarTypeId = 11, FromCoordinate = new LatLng(21.0287, 105.8524), ToCoordinate = new LatLng(21.0245, 105.8412), DebtMoney = cod
            })).ChildPrices.Select(x => x.DebtFee).ToArray();
            // There is exactly one child price. Its fee is the seed's MoneyTempFee when 200000 is
            // collected and 0 when nothing is.
            Assert.Equal(new[] { _server.State.Seed.Delivery.MoneyTempFee }, await Fees(200000));
            Assert.Equal(new[] { 0 }, await Fees(0));
        }

        [Fact]
        public async Task TheShipperOfAnOrderDrivesToThePickupAndWithTheGoodsToTheDestinationInTheOrdersTime()
        {
            Customer(Phone);
            // At 10 m/s the distance driven in metres is ten times the seconds elapsed.
            _server.Timings.SpeedKmh = 36; // 10 m/s
            // an order of the cart, Hồ Hoàn Kiếm to Times City, that has waited its 10 s for a shipper
            Address from = new Address { Lat = 21.0287f, Lng = 105.8524f }, to = new Address { Lat = 20.9953f, Lng = 105.8686f };
            var sent = await B(new InitMultiTripController(), new InitMultiTripRequest
            {
                Mobile = Phone, Password = "secret", Trips = new System.Collections.Generic.List<InitMultiTripItem>
                {
                    new InitMultiTripItem { BookId = Guid.NewGuid().ToString(), RouteId = 2, CarType = 11, FromAddress = from, ToAddress = to }
                }
            });
            var trip = _server.State.Trips.Single(t => t.BookCode == sent.Trips.Single().BookId);
            // Recorded times are moved back instead of sleeping: BookTime 10 s earlier counts as
            // the order's wait for a shipper.
            trip.BookTime -= 10;
            async Task<TrackingLocationResponse> Shipper() => await B(new TrackingLocationController(), new TrackingLocationRequest
            {
                PhoneNumber = Phone, Password = "secret", BookCode = trip.BookCode
            });
            // Driven so far (metres) on the way from a to b, once on that way.
            double Driven(TrackingLocationResponse at, double aLat, double aLng, Address b)
            {
                // done + left must equal the a-to-b distance within 1 m, so the position lies on
                // the straight way. The result is the metres covered from a.
                var (done, left) = (Geo.Distance(aLat, aLng, at.Lat, at.Lng), Geo.Distance(at.Lat, at.Lng, b.Lat, b.Lng));
                Assert.InRange(done + left - Geo.Distance(aLat, aLng, b.Lat, b.Lng), -1, 1);
                return done;
            }

            // The first tracking call comes before DriverCode and ShipperSince are read.
            await Shipper();
            var shipper = _server.State.Driver(trip.DriverCode);
            // 30 s at 10 m/s is 300 m towards the pickup; the range allows a few seconds spent on
            // the calls.
            trip.ShipperSince -= 30;
            Assert.InRange(Driven(await Shipper(), shipper.Lat, shipper.Lng, from), 295, 325);

            await Step(trip, OrderStatus.Delivering);
            // 60 s after handover is 600 m from the pickup towards the destination.
            trip.HandedOver -= 60;
            Assert.InRange(Driven(await Shipper(), from.Lat, from.Lng, to), 595, 625);
            // received a minute after the handover: the order took that minute (history's time)
            await Step(trip, OrderStatus.Done);
            // TotalSecond counts from handover: the minute moved back plus up to two seconds taken
            // by the test.
            Assert.InRange(trip.TotalSecond, 60, 62);
        }

        [Fact]
        public async Task ACartOrderIsChargedTheFareItsPageQuotedWithTheWeightAndEarnsItsPointsOnceDelivered()
        {
            Customer(Phone);
            // a 15 kg order from Hồ Hoàn Kiếm to Văn Miếu, quoted as the order page asks and sent as the cart sends it (no TripPrices)
            Address from = new Address { Lat = 21.0287f, Lng = 105.8524f }, to = new Address { Lat = 21.0277f, Lng = 105.8355f };
            // The quote is asked as the order page asks it, with the customer's credentials, goods
            // type 1 and 15 kg.
            var quote = await B(new CheckPriceAndSaleOffCodeV5Controller(), new CheckPriceAndSaleOffCodeRequestV5
            {
                UserName = Phone, Password = "secret", CompanyId = 2, RouterId = 2, CarTypeId = 11, FromCoordinate = new LatLng(from.Lat, from.Lng),
                ToCoordinate = new LatLng(to.Lat, to.Lng), GoodsId = 1, Weight = 15
            });
            // The cart sends the same goods and weight in OrderTrip but no prices, so the server
            // prices the trip itself.
            var sent = await B(new InitMultiTripController(), new InitMultiTripRequest
            {
                Mobile = Phone, Password = "secret", Trips = new System.Collections.Generic.List<InitMultiTripItem>
                {
                    new InitMultiTripItem
                    {
                        BookId = Guid.NewGuid().ToString(), CompanyId = 2, RouteId = 2, CarType = 11, FromAddress = from, ToAddress = to,
                        OrderTrip = new NewOrderTrip { GoodsTypeId = 1, WeightValue = 15, ServiceId = 11 }
                    }
                }
            });
            var trip = _server.State.Trips.Single(t => t.BookCode == sent.Trips.Single().BookId);
            var fare = quote.ChildPrices.Single(x => x.CarType == 11).Price;
            // The trip's fee and distance equal the quote's car-type-11 child price and its
            // distance.
            Assert.Equal((fare, quote.Distance), (trip.Fee, trip.Distance));

            // handed over once a shipper has it, then received: the finished order earns its points
            trip.BookTime -= 10;
            await Step(trip, OrderStatus.Delivering);
            await Step(trip, OrderStatus.Done);

            // Points are the fare in thousands times the seed's rate, e.g. a fare of 45000 at 2
            // points per 1000 gives 90.
            Assert.Equal(fare / 1000 * _server.State.Seed.PointsPer1000, _server.State.Customers[Phone].Points);
        }

        [Fact]
        public void ADeliveryTheReceiverPaysIsHandedOverAndDeliveredWithNoPaymentNoticeToTheSender()
        {
            Customer(Phone);
            using var phone = BookingConnection.LoggedIn(_server.State.TcpPort, Phone);
            // A delivery over TCP with the receiver paying.
            phone.Send(new InitBookMessage1209
            {
                CompanyKey = 2, RouteId = 2, CarType = 11, Phone = Phone, IsOrderTrip = true,
                NewOrderTrip = new NewOrderTrip { PaymentGroupType = (int)PaymentGroupTypeEnum.Receiver },
                FromAddress = new Address { Lat = 21.0287f, Lng = 105.8524f }, ToAddress = new Address { Lat = 21.0277f, Lng = 105.8355f }
            });
            // Next<object> matches every message, so this reads frames in order until the first
            // order-trip or done message. The test passes only if done comes first.
            object message;
            do message = phone.Next<object>();
            while (!(message is OrderTripMessage2118 || message is DoneInfoMessage2110));
            Assert.IsType<DoneInfoMessage2110>(message);
        }

        /// <summary>The customer moves the order on (hands it over, confirms its receipt) as the order page does.</summary>
        private Task Step(Trip trip, OrderStatus to) => B(new UpdateMultiTripStatusController(), new UpdateMultiTripStatusRequest
        {
            Mobile = Phone, Password = "secret", Trips = new System.Collections.Generic.List<UpdateMultiTripStatusItem>
            {
                new UpdateMultiTripStatusItem { BookId = trip.BookCode, OrderState = to }
            }
        });

        /// <summary>A customer logged in over TCP who books a 4-seat taxi from Hồ Hoàn Kiếm to Times City with the company and
        /// favourite companies given.</summary>
        private BookingConnection BookTaxi(string phone, int company, params int[] favourites)
        {
            // Seeds the customer so the TCP login with "secret" succeeds.
            Customer(phone);
            var connection = BookingConnection.LoggedIn(_server.State.TcpPort, phone);
            connection.Send(new InitBookMessage1209
            {
                CompanyKey = company, RouteId = 1, CarType = 1, Phone = phone, FavComp = favourites.ToList(),
                FromAddress = new Address { Lat = 21.0287f, Lng = 105.8524f }, ToAddress = new Address { Lat = 20.9953f, Lng = 105.8686f }
            });
            // Replies are left queued for the caller to read with Next.
            return connection;
        }

        /// <summary>A customer's booking connection in the project's frames, as the app's TCP client speaks them.</summary>
        private sealed class BookingConnection : IDisposable
        {
            private readonly TcpClient _client = new TcpClient();
            /// <summary>
            /// Filled by the reader from the background loop and drained by Next.
            /// </summary>
            private readonly BlockingCollection<BaMessage> _messages = new BlockingCollection<BaMessage>();

            /// <summary>
            /// Null until the login ack sets it. Both Send and the reader use it, so the login
            /// itself is framed with a null key.
            /// </summary>
            public byte[] Key { get; set; }

            public BookingConnection(int port)
            {
                _client.Connect("127.0.0.1", port);
                // Key is passed as a delegate rather than a value, so the session key set after
                // login can reach the reader.
                var reader = new BaMessageReader(() => Key, _messages.Add);
                // Reads up to 4096 bytes at a time and hands the reader a copy of only the bytes
                // read, which it turns into frames. The loop ends when Read returns 0.
                Task.Run(() =>
                {
                    var buffer = new byte[4096];
                    int count;
                    while ((count = _client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                        reader.Received(buffer.Take(count).ToArray());
                });
            }

            /// <summary>Connected and logged in as the customer (password "secret").</summary>
            public static BookingConnection LoggedIn(int port, string phone)
            {
                // The order matters: the login is sent before any key is known, and the ack's
                // SessionKey then frames every later message.
                var connection = new BookingConnection(port);
                connection.Send(new LoginMessage1201 { Phone = phone, Password = "secret" });
                connection.Key = connection.Next<AckLoginMessage2101>().SessionKey;
                return connection;
            }

            public void Send(AbstractSentMessage message)
            {
                // Framed with the current Key.
                var frame = new BaMessage(message).ToBytes(Key);
                _client.GetStream().Write(frame, 0, frame.Length);
            }

            /// <summary>
            /// Takes messages in arrival order, waiting up to 10 s for each one. Messages whose
            /// content is not a T are dropped for good. If nothing arrives within 10 s, it throws a
            /// TimeoutException naming T, so a long run of other messages can wait longer in total.
            /// </summary>
            public T Next<T>()
            {
                while (_messages.TryTake(out var message, 10000))
                    if (message.ContentData is T content)
                        return content;
                throw new TimeoutException(typeof(T).Name);
            }

            /// <summary>
            /// Closing the client ends the connection the background loop reads from.
            /// </summary>
            public void Dispose() => _client.Close();
        }
    }
}
