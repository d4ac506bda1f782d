/*
 * End-to-end ride tests that drive the app's screen through the shared AppFixture and check what
 * it shows against the test server's state, read back through LastTrip and the server's seed. Most
 * tests reach the confirm step through ToConfirm. WhileTheDriverComes books and then slows the
 * server's driver so that a job can run while the ride is in progress. WithSettings scopes server
 * settings to one job. Anything a test changes on the shared server or device (speed, accept
 * delay, network, a promotion) is put back, in a finally block where the job could throw, because
 * later tests in the collection reuse the same fixture.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using BelroZo.Server;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Http.Sync.Model;
using Xamarin.Essentials;
using Xunit;
using Utils = Shared.Core.Utilities.Utils;

namespace BelroZo.Tests.Jobs
{
    /// <summary>A ride's jobs from the confirm step to its rating (J02, J12-J14, J17, J20-J24), booked from the home map as
    /// BookingJobTests does, with the stand-in server's seed (the airport's zone surcharge, the promotion codes, the
    /// seed customer's past trips).</summary>
    [Collection(nameof(AppCollection))]
    public class TripJobTests
    {
        /// <summary>
        /// Shared by every test in the collection, so server and device state carry over from one
        /// test to the next.
        /// </summary>
        private readonly AppFixture _app;

        public TripJobTests(AppFixture app) => _app = app;

        /// <summary>
        /// Re-read on each access, so after a new booking or cancel it returns the newest trip
        /// rather than one captured earlier.
        /// </summary>
        private Trip LastTrip => BookingJobTests.LastTrip(_app);

        /// <summary>Home map moved to the seed's place 6, the destination searched and picked: the confirm step.</summary>
        private string ToConfirm(string place)
        {
            _app.SignedIn();
            // The map coordinates set the pickup; the address line that follows confirms the app
            // resolved them before the destination is picked.
            _app.Screen.Map(21.0368, 105.8342);
            _app.See("Số 2, Hùng Vương, Ba Đình");
            BookingJobTests.PickDestination(_app, place);
            // Waiting for a "k - " fare range means the confirm step has priced the ride; the
            // whole screen text is returned so callers can parse it.
            return _app.See("k - ");
        }

        /// <summary>Booked to the place; the job runs while the assigned driver comes (it barely moves), then the driver
        /// goes at the fixture's speed again.</summary>
        private void WhileTheDriverComes(string place, Action job)
        {
            var speed = _app.Server.Timings.SpeedKmh;
            // At 0.1 km/h the assigned driver stays practically where it is, so the ride remains
            // in its coming phase for as long as the job runs.
            _app.Server.Timings.SpeedKmh = 0.1;
            try
            {
                ToConfirm(place);
                _app.Screen.Tap("Đặt xe");
                // The driver card's detail button only shows once a driver is assigned, so the job
                // always starts with a driver on the way.
                _app.See("Xem chi tiết");
                job();
            }
            finally
            {
                _app.Server.Timings.SpeedKmh = speed;
            }
        }

        /// <summary>Signed in, the job with the server's settings at these values (AppFixture.Settings).</summary>
        private void WithSettings(Action job, params (string Key, string Value)[] settings)
        {
            _app.SignedIn();
            // Settings returns a disposable; disposing it at the end of the using block puts the
            // server's values back.
            using (_app.Settings(settings))
                job();
        }

        /// <summary>Taps the n-th star of the rating on screen.</summary>
        private void Stars(int n)
        {
            // Takes the element number of the first star and counts on the stars being numbered
            // one after another. For example, if the first star is [12], Stars(4) taps 15.
            var first = int.Parse(Regex.Match(_app.Screen.Render(), @"\[(\d+)\] \(tap\) ""[☆★]""").Groups[1].Value);
            _app.Screen.Tap(first + n - 1);
        }

        /// <summary>Taps the list item that reads the text.</summary>
        private void ItemReading(string text)
        {
            // Matches a rendered "item N: " line whose quoted text contains the given text,
            // escaped so that regex characters match literally; the first matching item wins.
            _app.Screen.Item(int.Parse(Regex.Match(_app.Screen.Render(), @"item (\d+): ""[^""\n]*" + Regex.Escape(text)).Groups[1].Value));
        }

        /// <summary>The comment typed on the note page that the rating opens.</summary>
        private void Comment(string row, string text)
        {
            _app.Screen.Tap(row);
            _app.See("== EditNotePage");
            // On the note page the text entry is element 1.
            _app.Screen.Type(1, text);
            _app.Screen.Tap("Đồng ý");
        }

        [Fact]
        public void J02_ReopenedDuringATrip_TheDriverCardComesBackAndTheTripGoesOn()
        {
            WhileTheDriverComes("Ga Hà Nội", () =>
            {
                var trip = LastTrip;
                // reopened: a new process, which reads the phone's version tracking anew (this phone has been launched)
                DeviceState.AppDataDirectory = DeviceState.AppDataDirectory + System.IO.Path.DirectorySeparatorChar;
                _app.Restart();

                _app.See("Xem chi tiết");
                // The session restored after the restart holds the same booking as the server's
                // last trip.
                Assert.Equal(trip.BookCode, SessionStore.ActiveBooked.BookCode);
            });
            // This runs outside WhileTheDriverComes, so the driver's speed is already restored and
            // the ride can reach its end.
            BookingJobTests.RideToItsEnd(_app);
        }

        [Fact]
        public void J12_ToTheAirport_TheZoneSurchargeIsInTheBreakdown()
        {
            // The confirm step's fare text, such as "350k - 380k", is kept whole to compare with
            // the breakdown's total.
            var total = Regex.Match(ToConfirm("Sân bay Nội Bài"), @"(\d+)k - (\d+)k").Value;
            _app.Screen.Tap("Taxi 4 chỗ");
            _app.Screen.Tap("<f05a>");

            var screen = _app.See("== PaymentPriceModal");
            var surcharge = _app.Server.State.Seed.Surcharges.Single();
            Assert.Contains("Theo vùng | " + Utils.FormatMoneyByVnd(surcharge.Money), screen);
            // The first quoted range in the breakdown is the fare for the move alone, without the
            // surcharge.
            var move = int.Parse(Regex.Match(screen, @"""(\d+)k - \d+k""").Groups[1].Value);
            // Only the text after the total's label is searched, so the move row's range cannot
            // satisfy this check.
            Assert.Contains($"\"{total}\"", screen.Substring(screen.IndexOf("Tổng tiền thanh toán")));
            // The two ints are added before "k" is appended. For example, a move of 300 and a
            // surcharge of 50000 give "350k", which must open the total.
            Assert.StartsWith(move + surcharge.Money / 1000 + "k", total);
            _app.Screen.Tap("<f00d>");
        }

        [Fact]
        public void J13_ACodeTypedAtConfirm_ThePriceIsRecalculatedWithItsDiscount()
        {
            var before = Regex.Match(ToConfirm("Ga Hà Nội"), @"(\d+)k - (\d+)k");
            var code = _app.Server.State.Seed.Promotions.Single(p => p.Code == "WELCOME20K");
            // offline, the code list says so, and its retry loads the list once the network is back
            _app.Screen.Network(false);
            try
            {
                _app.Screen.Tap("Khuyến mại");
                _app.See("== PromotionPage");
                _app.See(Strings.NoNetwork);
            }
            finally
            {
                _app.Screen.Network(true);
            }
            // The retry is tapped only after the network is back, so it must load the code list.
            _app.Screen.Tap("Thử lại");
            _app.See(code.Code);
            _app.Screen.Type(3, code.Code);
            _app.Screen.Tap("<f00c>");

            // Both ends drop by the code's value in thousands. For example, 75k - 82k with a 20000
            // code becomes 55k - 62k.
            int Less(int group) => int.Parse(before.Groups[group].Value) - code.Value / 1000;
            _app.See($"\"{Less(1)}k - {Less(2)}k\"");
            _app.See(Utils.FormatMoneyByVnd(code.Value));
            Assert.Equal(code.Code, SessionStore.ActiveBooked.PromotionStore.Code);
            // Clearing the promotion on the main thread keeps the code out of the session that
            // later tests book with.
            _app.OnMain(() => SessionStore.ActiveBooked.ResetPromotion());
        }

        [Fact]
        public void J14_BookForAnotherPerson_ThePassengerReachesTheServersTrip()
        {
            ToConfirm("Ga Hà Nội");
            _app.Screen.Tap("Đặt hộ");
            _app.See("== BookForOtherPage");
            _app.Screen.Tap("Thanh toán qua thẻ");
            // The permission and the contact are set on the device before the contacts button is
            // tapped.
            DeviceState.SetPermission(PermissionStatus.Granted, "android.permission.READ_CONTACTS");
            _app.Screen.Contact("Trần Bình", "0987 654 321");
            _app.Screen.Tap("<f2b9>"); // the contacts
            _app.Screen.Tap("Đồng ý");
            // The confirmation shows the number without the spaces the contact was saved with.
            _app.See("Đặt hộ khách hàng 0987654321, khách tự thanh toán?");
            _app.Screen.Tap("ĐỒNG Ý");
            _app.See("\"0987654321\"");
            _app.Screen.Tap("Đặt xe");
            _app.See("Xem chi tiết");

            var passenger = LastTrip.OtherUser;
            // The server's trip carries that passenger with the contact's name, the number without
            // spaces, and IsPay false.
            Assert.Equal(("0987654321", "Trần Bình", false), (passenger.Phone, passenger.Name, passenger.IsPay));
            BookingJobTests.RideToItsEnd(_app);
        }

        [Fact]
        public void J17_JalbeTor_TheFavouriteCompanyTickedIsKeptInTheAppsStoreAndTakesTheRide()
        {
            WithSettings(() =>
            {
                _app.See("== BookingPage");
                _app.Screen.Tap("Chọn hãng");
                _app.See("== FavoriteCompanyPage");
                _app.Screen.Tap("BelroZo Green");
                _app.Screen.Tap("Xác nhận");

                // a company of the seed's group is ticked alone; the group (no parent) ticks and unticks them all
                int[] Favourites() => CompanyDao.All().Where(c => c.CompanyType == CompanyType.Favorite).Select(c => c.CompanyKey).OrderBy(k => k).ToArray();
                // After ticking one company, the app's store holds exactly key 4 as a favourite.
                Assert.Equal(new[] { 4 }, Favourites());
                // a 7-seat ride, which Green has no car for, is booked with another company ('ĐẶT HÃNG KHÁC') and cancelled:
                // the next booking is sent with the favourites again
                var drivers = _app.Server.State.Seed.Drivers;
                // The car type is switched to 7 seats, booked with another company, then
                // cancelled; after that the 4-seat type is booked again.
                ToConfirm("Times City");
                _app.Screen.Tap("Taxi 4 chỗ");
                _app.Screen.Tap("Taxi 7 chỗ");
                _app.Screen.Tap("Đặt xe");
                _app.Screen.Tap("ĐẶT HÃNG KHÁC");
                // The plate of the only car type 2 driver shows that the other-company booking
                // went to it.
                _app.See(drivers.Single(d => d.CarType == 2).Plate);
                _app.Screen.Tap("Hủy đặt xe");
                _app.Screen.Tap("ĐỒNG Ý");
                _app.See("Chọn hãng");
                _app.Screen.Tap("Đặt xe");
                _app.Screen.Tap("Taxi 7 chỗ");
                _app.Screen.Tap("Taxi 4 chỗ");
                // its car takes the ride, at its fare
                _app.Screen.Tap("Đặt xe");
                // The 4-seat booking goes to company 4's driver, so the favourite is sent again
                // after the cancel.
                _app.See(drivers.Single(d => d.CompanyId == 4).Plate);
                BookingJobTests.RideToItsEnd(_app);
                Assert.Equal(4, LastTrip.CompanyId);
                // Signing in again returns the app to the home page after the ride so the company
                // picker can be reopened.
                _app.SignedIn();
                _app.Screen.Tap("Chọn hãng");
                _app.Screen.Tap("BelroZo Group");
                _app.Screen.Tap("Xác nhận");
                // Ticking the group makes every seed company a favourite, compared sorted by key.
                Assert.Equal(_app.Server.State.Seed.Companies.Select(c => c.CompanyKey).OrderBy(k => k), Favourites());
                _app.Screen.Tap("Chọn hãng");
                _app.Screen.Tap("BelroZo Group");
                _app.Screen.Tap("Xác nhận");
                // A second tick of the group leaves no favourite in the current session's
                // companies.
                Assert.DoesNotContain(SessionStore.Current.Companies, c => c.CompanyType == CompanyType.Favorite);
            }, ("APP_THEME", "{\"style\":8}"), ("SELECT_FAVORITE_COMPANY", "True"));
        }

        [Fact]
        public void J20_CancelWhileSearchingAndWithAReasonOnceADriverComes()
        {
            WithSettings(() =>
            {
                var accept = _app.Server.Timings.AcceptAfterMs;
                // With a 60-second accept delay the booking stays in search long enough to be
                // cancelled before any driver takes it.
                _app.Server.Timings.AcceptAfterMs = 60000;
                try
                {
                    ToConfirm("Ga Hà Nội");
                    _app.Screen.Tap("Đặt xe");
                    _app.See("đang tìm kiếm lái xe");
                    _app.Screen.Tap("Hủy đặt xe");
                    _app.See("Bạn có muốn hủy chuyến đi này không?");
                    _app.Screen.Tap("ĐỒNG Ý");
                    _app.See("<f1b9> | Đặt xe");
                    _app.See("pin \"\" "); // the cars near the pickup are back on the map
                }
                finally
                {
                    _app.Server.Timings.AcceptAfterMs = accept;
                }

                // Cancelled while still searching, the trip has no driver.
                Assert.Equal(HistoryStatus.Cancel, LastTrip.Status);
                Assert.Null(LastTrip.DriverCode);

                WhileTheDriverComes("Ga Hà Nội", () =>
                {
                    _app.Screen.Tap("Hủy đặt xe");
                    _app.See("Nhập lý do hủy cuốc");
                    _app.Screen.Tap("Xác nhận");
                    _app.See("toast: \"Yêu cầu bạn nhập lý do hủy\"");
                    _app.Screen.Tap("Hủy đặt xe");
                    _app.See("Nhập lý do hủy cuốc");
                    // The element number of the reason entry is read from the screen text, because
                    // it depends on the dialog's layout.
                    _app.Screen.Type(int.Parse(Regex.Match(_app.Screen.Text, @"\[(\d+)\] \[entry\]").Groups[1].Value), "Đợi lâu quá");
                    _app.Screen.Tap("Xác nhận");
                    _app.See("<f1b9> | Đặt xe");
                });
                // The server keeps the typed reason on the ride found by the trip's book code.
                Assert.Equal((HistoryStatus.Cancel, "Đợi lâu quá"), (LastTrip.Status, _app.Server.State.Rides[LastTrip.BookCode].CancelInfo.Message));
            }, ("CAR_INFO", "{\"IsEstimateTime\": true, \"IsVisibleDetail\": true, \"IsReasonCancel\": true}"));
        }

        [Fact]
        public void J21_ASecondDestinationDuringTheTrip_ItsFareIsShownAndTheDriverDrivesIt()
        {
            // Single requires the seed to hold exactly one place with this name.
            var lake = _app.Server.State.Seed.Places.Single(p => p.Name == "Hồ Tây");
            WhileTheDriverComes("Ga Hà Nội", () =>
            {
                BookingJobTests.PickDestination(_app, lake.Name, "<f067>");
                // The payment shown on the extra-destination confirm page, such as "120.000 ₫", is
                // captured to check later on the trip screen and against the server.
                var pay = Regex.Match(_app.See("== ConfirmExtraToAddressPage"), @"Thanh toán: ([\d.]+ ₫)").Groups[1].Value;
                _app.Screen.Tap("Xác nhận");

                _app.See(lake.Address);
                _app.See(pay);
                // The amount matches the server trip's fee minus its discount, formatted the same
                // way.
                Assert.Equal(pay, Utils.FormatMoneyByVnd(LastTrip.Fee - LastTrip.Discount));
            });
            BookingJobTests.RideToItsEnd(_app);

            // The last point of the decoded track, rounded to 4 decimals, must be the lake, so the
            // ride ended at the added destination.
            var end = MapUtils.PolylineDecode(LastTrip.Track).Last();
            Assert.Equal((lake.Lat, lake.Lng), (Math.Round(end.Latitude, 4), Math.Round(end.Longitude, 4)));
        }

        [Fact]
        public void J22_SosShareAndDriverDetailsDuringTheTrip()
        {
            WhileTheDriverComes("Ga Hà Nội", () =>
            {
                // The assigned driver is found in the seed by the trip's driver code.
                var driver = _app.Server.State.Seed.Drivers.Single(d => d.Code == LastTrip.DriverCode);
                _app.Screen.Tap("SOS");
                _app.See("Đã gửi thông báo khẩn cấp lên tổng đài");
                // Single makes sure the SOS tap recorded exactly one alert on the trip.
                var alert = LastTrip.Alerts.Single();
                Assert.Equal((driver.Plate, driver.VehicleName), (alert.VehiclePlate, alert.VehicleName));

                _app.Screen.Tap("Xem chi tiết");
                _app.See("== popup DriverInfoPopup");
                _app.See(driver.Name + " - ");
                _app.See(driver.PrivateCode);
                // Clearing the earlier shares lets Single see only this tap's share.
                DeviceState.Shared.Clear();
                _app.Screen.Tap("Chia sẻ chuyến đi");
                Assert.Contains("bookId=" + LastTrip.BookCode, DeviceState.Shared.Single().Uri);
                _app.Screen.Back();
            });
            BookingJobTests.RideToItsEnd(_app);
        }

        [Fact]
        public void J23_RateTheDriverRightAfterTheTrip_TheServerKeepsStarsReasonsAndComment()
        {
            // JalbeTor2023 rates in RatingMainGrid, which offers the reasons of the stars given (the default page has none)
            WithSettings(() =>
            {
                BookingJobTests.PickDestination(_app, "Ga Hà Nội");
                _app.Screen.Tap("Đặt xe");
                BookingJobTests.RideToItsEnd(_app);
                _app.See("Bạn thấy chuyến đi của mình thế nào?");
                Stars(4);
                ItemReading("Xe sạch sẽ");
                System.Threading.Thread.Sleep(500); // the list's command takes one tap each 500 ms
                ItemReading("Lái xe an toàn");
                Comment("Góp ý thêm cho chúng tôi!", "Xe thơm, đi êm");
                _app.Screen.Tap("GỬI");
                _app.See("Xin cảm ơn!");
                _app.Screen.Tap("Bỏ qua");

                var trip = LastTrip;
                Assert.Equal((true, (byte)4, "Xe thơm, đi êm"), (trip.Rated, trip.RateNumber, trip.RateNotes));
                // The server's trip holds feedback types 2 and 3, in that order, after the two
                // reasons were ticked.
                Assert.Equal(new[] { 2, 3 }, trip.FeedbackTypes);
            }, ("APP_THEME", "{\"style\":32}"));
        }

        [Fact]
        public void J24_RateATripFinishedEarlier_FromHistory()
        {
            // the seed customer's unrated trip of two days ago, as this customer's
            var state = _app.Server.State;
            // Single requires exactly one successful, unrated trip for the seed phone.
            var seeded = state.Trips.Single(t => t.Phone == "0912345678" && t.Status == HistoryStatus.Success && !t.Rated);
            // A new trip copies the seeded one with a new book code and the fixture's phone, so it
            // shows in this customer's history while the seeded trip stays as it is.
            var trip = new Trip
            {
                BookCode = Guid.NewGuid().ToString(), Phone = AppFixture.Phone, CompanyId = seeded.CompanyId, CarTypeId = seeded.CarTypeId,
                From = seeded.From, To = seeded.To, BookTime = seeded.BookTime, Status = seeded.Status, DriverCode = seeded.DriverCode,
                Fee = seeded.Fee, Distance = seeded.Distance, TotalSecond = seeded.TotalSecond
            };
            // The trip list is changed under the state's lock, as the other tests do when they
            // change server state.
            lock (state)
                state.Trips.Add(trip);
            _app.SignedIn();
            _app.Screen.Tap("<f0c9>");
            _app.Screen.Tap("Lịch sử đặt xe");
            _app.See("== HistoryPage");
            // The copied trip is picked from the history list by its "Sóc Sơn" text.
            ItemReading("Sóc Sơn");
            _app.See("== HistoryDetailPage");
            _app.Screen.Tap("Đánh giá");
            _app.See("== popup RateDriverPopup");
            Stars(2);
            ItemReading("Đến muộn");
            Comment("Thông tin góp ý thêm", "Đến muộn 10 phút");
            _app.Screen.Tap("Xác nhận");
            _app.See("Gửi đánh giá thành công.");
            _app.See("== HistoryDetailPage");

            // These checks read the object added above, so they pass only if the server records
            // the rating on that same instance.
            Assert.Equal((true, (byte)2, "Đến muộn 10 phút"), (trip.Rated, trip.RateNumber, trip.RateNotes));
            Assert.Equal(new[] { 4 }, trip.FeedbackTypes);
        }
    }
}
