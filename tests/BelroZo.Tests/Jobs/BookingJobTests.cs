using System.Linq;
using System.Text.RegularExpressions;
using BelroZo.Server;
using Shared.Connect.Http.ApiHistory;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Xamarin.Essentials;
using Xunit;

namespace BelroZo.Tests.Jobs
{
    /// <summary>Booking a ride from the home page (J09, J10, J11, J18, J19) as a signed-in user does it, from the home map
    /// of the stand-in server's seed.</summary>
    [Collection(nameof(AppCollection))]
    public class BookingJobTests
    {
        // the seed's place 6 (2 Hùng Vương, Ba Đình) and the destination searched for (place 10, Times City)
        private const double PickupLat = 21.0368, PickupLng = 105.8342;

        private readonly AppFixture _app;

        public BookingJobTests(AppFixture app) => _app = app;

        /// <summary>
        /// The fixture number's latest trip, or null if it has none.
        /// </summary>
        internal static Trip LastTrip(AppFixture app)
        {
            lock (app.Server.State)
                return app.Server.State.Trips.LastOrDefault(t => t.Phone == AppFixture.Phone);
        }

        /// <summary>Home map moved to the pickup, the destination searched and picked: the confirm step shows its fare.</summary>
        private string ToConfirm(string search = "Times City", bool spoken = false)
        {
            _app.SignedIn();
            _app.Screen.Map(PickupLat, PickupLng);
            _app.See("Số 2, Hùng Vương, Ba Đình");
            PickDestination(_app, search, spoken: spoken);
            // The fare range, as in "45k - 60k".
            return _app.See("k - ");
        }

        /// <summary>The destination field (or another that opens the search) tapped, the place searched for (typed, or said to
        /// the microphone) and its result picked.</summary>
        internal static void PickDestination(AppFixture app, string place, string field = "Chọn điểm đến", bool spoken = false)
        {
            app.Screen.Tap(field);
            // The entry's index is read from the page as rendered, not assumed.
            var entry = Regex.Match(app.See("== SearchAddressPage"), @"\[(\d+)\] \[entry\]").Groups[1].Value;
            if (spoken)
            {
                app.Screen.Voice(place);
                app.Screen.Tap("<f130>"); // the microphone
            }
            else
                app.Screen.Type(int.Parse(entry), place);
            // The first result must start with the place searched.
            app.See("item 1: \"" + place);
            app.Screen.Item(1);
        }

        /// <summary>The ride booked last goes to its end: the user meets the car when asked, the driver finishes.</summary>
        internal static void RideToItsEnd(AppFixture app)
        {
            // Up to 100 rounds of 300 ms (30 s). Boarding is confirmed whenever asked, until the
            // trip leaves PROCESSING.
            for (var i = 0; i < 100 && LastTrip(app).Status == HistoryStatus.PROCESSING; i++)
            {
                if (app.Screen.Render().Contains("ĐÃ LÊN XE"))
                    app.Screen.Tap("ĐÃ LÊN XE");
                app.Screen.Wait(300);
            }

            Assert.Equal(HistoryStatus.Success, LastTrip(app).Status);
            app.Screen.Wait(500);
        }

        [Fact]
        public void J09_MovingTheMapSetsThePickupFromTheReverseGeocodedPlace()
        {
            // a new user allows the location on the sign-in page, the phone has no fix yet: home says so until one comes
            var fix = DeviceState.Location;
            DeviceState.Location = null;
            // Unknown makes the sign-in page ask. The hook grants it there.
            DeviceState.SetPermission(PermissionStatus.Unknown, PermissionAndPlacesTests.Location);
            // Another number, so the fixture goes through a full sign-in as a new user.
            _app.SignedIn("0912000009", () => DeviceState.SetPermission(PermissionStatus.Granted, PermissionAndPlacesTests.Location));
            _app.See(Strings.GpsNetworkNotEnabled);
            _app.Screen.Gps(fix.Latitude, fix.Longitude);
            // Time for the fix to reach the home page.
            _app.Screen.Wait(5000);
            Assert.DoesNotContain(Strings.GpsNetworkNotEnabled, _app.Screen.Render());

            // Back to the fixture's own number.
            _app.SignedIn();
            _app.Screen.Map(21.0245, 105.8412);

            _app.See("Số 120, Lê Duẩn, Đống Đa");
            // Compared to 4 decimal places.
            Assert.Equal(21.0245, SessionStore.ActiveBooked.SrcAddress.Lat, 4);

            // outside the service area (no route of the seed): nothing to book there
            _app.Screen.Map(10.7769, 106.7009);
            _app.See("chưa hỗ trợ đặt xe ở khu vực này");
            Assert.DoesNotContain("Đặt xe", _app.Screen.Text);
        }

        [Fact]
        public void J10_SearchAnAddressBySpeech_TheBookedDestinationIsInTheSearchHistory()
        {
            ToConfirm("Văn Miếu - Quốc Tử Giám", spoken: true);
            _app.Screen.Tap("<f067>"); // the destination's right icon as its view model gives it: add a stop
            _app.See("== SearchAddressPage");
            // Back without adding the stop.
            _app.Screen.Back();
            _app.Screen.Tap("Đặt xe");
            RideToItsEnd(_app);

            // Starts the app again, so the search page reads its history anew.
            _app.SignedIn();
            _app.Screen.Tap("Chọn điểm đến");
            Assert.Contains("58 Quốc Tử Giám, Văn Miếu", _app.See("== SearchAddressPage"));
        }

        [Fact]
        public void J11_BookNow_TheFareFromTheDistanceIsShownAndTheServerHasTheBooking()
        {
            var confirm = ToConfirm();
            _app.Screen.Tap("Ghi chú");
            _app.Screen.Type(2, "Cổng số 3");
            _app.Screen.Tap("Đồng ý");
            _app.See("Ghi chú | Cổng số 3");
            _app.Screen.Tap("Đặt xe");
            _app.See("== BookingPage");
            _app.Screen.Wait(1000);

            var trip = LastTrip(_app);
            Assert.NotNull(trip);
            // The searched place's latitude, to 4 decimal places.
            Assert.Equal(20.9953, trip.To.Lat, 4);
            Assert.Equal(PickupLat, trip.From.Lat, 4);
            Assert.True(trip.Distance > 5000);
            // The prices in thousands, as the confirm step writes them: 45000 is "45k".
            Assert.Contains($"{trip.MinPrice / 1000}k - {trip.MaxPrice / 1000}k", confirm);
            Assert.Equal("Cổng số 3", trip.Note);
            RideToItsEnd(_app);
        }

        [Fact]
        public void J19_WaitForTheDriver_TheDriverCardAndTheArrivalNoticeShow()
        {
            ToConfirm("Ga Hà Nội");
            _app.Screen.Tap("Đặt xe");

            // The seed's first driver is the one expected to take the ride.
            var driver = _app.Server.State.Seed.Drivers[0];
            _app.See(driver.Plate + " - " + driver.VehicleName);
            _app.See("Taxi số " + driver.PrivateCode + " đã đến đón bạn");
            // the network drops for a few pings and comes back: the app logs in again and follows the ride to its rating
            try
            {
                _app.Screen.Network(false);
                // Two ping periods offline. The network comes back even on failure, so later tests
                // are not left offline.
                _app.Screen.Wait(2 * Shared.Connect.Constant.TcpConstant.PingDelay);
            }
            finally
            {
                _app.Screen.Network(true);
            }
            RideToItsEnd(_app);
            _app.See("Chuyến đi của bạn thế nào?");
        }

        [Fact]
        public void J19_NoCarIsFree_TheCallCentreIsDialledFromThePopup()
        {
            var seed = _app.Server.State.Seed;
            var drivers = seed.Drivers;
            // No drivers, so no car is free. The finally puts the seed's back for the tests that
            // follow.
            seed.Drivers = new System.Collections.Generic.List<Driver>();
            try
            {
                ToConfirm("Ga Hà Nội");
                _app.Screen.Tap("Đặt xe");
                _app.See("== popup NoCarPopup");
                // Counted before, so exactly one new dial is checked.
                var dialled = DeviceState.DialedNumbers.Count;
                _app.Screen.Tap("Gọi tổng đài");
                _app.Screen.Wait(1000);
                Assert.Equal(dialled + 1, DeviceState.DialedNumbers.Count);
                Assert.Contains(DeviceState.DialedNumbers.Last(), seed.Companies.Select(c => c.Phone));
            }
            finally
            {
                seed.Drivers = drivers;
            }
        }

        [Fact]
        public void J18_ScheduleARide_ItShowsInItsDetailAndIsCancelled()
        {
            // Tomorrow's date in local time, as the picker shows it.
            var tomorrow = System.DateTime.Now.AddDays(1);
            ToConfirm();
            _app.Screen.Tap("Đặt lịch");
            // The day label is built with the app's own helpers, so it matches the picker's text.
            _app.Screen.Pick("10", "30", UiUtils.GetDayName(tomorrow.DayOfWeek) + " " + tomorrow.Day + " " + UiUtils.GetMonthName(tomorrow.Month));
            _app.Screen.Tap("Đồng ý");
            _app.Screen.Tap("Đặt trước - ");
            _app.See("Trung tâm đã nhận thông tin đặt xe");
            _app.Screen.Tap("ĐỒNG Ý");

            var trip = LastTrip(_app);
            // BookTime is in Unix seconds and is compared in local time.
            var at = System.DateTimeOffset.FromUnixTimeSeconds(trip.BookTime).ToLocalTime();
            Assert.True(trip.IsSchedule);
            Assert.Equal((tomorrow.Date, 10, 30), (at.Date, at.Hour, at.Minute));
            // Back home, where the scheduled ride is offered.
            ToConfirm();
            _app.Screen.Tap("Có lịch đặt");
            _app.Screen.Tap("Xem chi tiết");
            _app.See("458 Minh Khai, Vĩnh Tuy");
            _app.See("10:30 - " + tomorrow.ToString("dd/MM/yyyy"));
            _app.Screen.Tap("Hủy lịch");
            _app.Screen.Tap("ĐỒNG Ý");
            _app.See("The scheduled ride is cancelled");
            _app.Screen.Tap("ĐỒNG Ý");
            // trip is the server's own object, so the cancel shows in it without another lookup.
            Assert.Equal(HistoryStatus.Cancel, trip.Status);
        }
    }
}
