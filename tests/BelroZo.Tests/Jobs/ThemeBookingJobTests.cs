using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.Connect.Http.Sync.Model;
using Xamarin.Essentials;
using Xunit;

namespace BelroZo.Tests.Jobs
{
    /// <summary>The confirm step as the server's settings shape it: the themes that offer extra services and show the
    /// wallet (J15, J16; APP_THEME; GalteTix's ride then goes through its own driver step to its rating), JalbeTor2023's
    /// own confirm step, the call row where booking for another is off (J11). A test sets the setting on the server,
    /// restarts the app, and puts the setting back at the end.</summary>
    [Collection(nameof(AppCollection))]
    public class ThemeBookingJobTests
    {
        /// <summary>
        /// Style numbers for the APP_THEME setting; WithTheme writes 16 as {"style":16}.
        /// </summary>
        private const int GalteTix = 16, JalbeTor2023 = 32;

        private readonly AppFixture _app;

        public ThemeBookingJobTests(AppFixture app) => _app = app;

        /// <summary>
        /// The JSON is built by concatenation, so style 32 gives {"style":32}.
        /// </summary>
        private void WithTheme(int style, Action job) => WithSetting("APP_THEME", "{\"style\":" + style + "}", job);

        /// <summary>Signed in, the job on the home page with the server's setting at this value (AppFixture.Settings).</summary>
        private void WithSetting(string key, string value, Action job)
        {
            _app.SignedIn();
            // The using scope disposes the setting even when the job throws, so a failed assertion
            // still puts the setting back before the next test in the collection.
            using (_app.Settings((key, value)))
            {
                // Waits for the home page after the setting change before the job starts.
                _app.See("== BookingPage");
                job();
            }
        }

        /// <summary>The destination searched and picked on the confirm step: the screen with its fare.</summary>
        private string ToDestination(string place)
        {
            BookingJobTests.PickDestination(_app, place);
            // Waiting for "k - " means the fare has arrived, not only that the destination was
            // picked.
            return _app.See("k - ");
        }

        /// <summary>The lowest fare the confirm step shows ("75k - 82k"), in VND.</summary>
        private static int MinPrice(string screen)
        {
            // "75k - 82k" gives 75, so 75000. The first match wins. With no fare on screen the
            // group is empty and int.Parse throws.
            return int.Parse(Regex.Match(screen, @"(\d+)k - ").Groups[1].Value) * 1000;
        }

        [Fact]
        public void J15_GalteTix_UtilitiesChangeThePriceAndTheRideGoesToItsRating()
        {
            WithTheme(GalteTix, () =>
            {
                var before = MinPrice(ToDestination("Times City"));
                _app.Screen.Tap("Tiện ích");
                _app.See("== popup UtilitiesPopup");
                // The two taps on element 4 are what later reads as 2 of the seed's first utility
                // ("Tiện ích | 2", "(2)").
                _app.Screen.Tap(4);
                _app.Screen.Tap(4);
                _app.Screen.Tap("Cập nhật");

                var seat = _app.Server.State.Seed.Utilities[0];
                _app.See("Tiện ích | 2");
                // Integer thousands: before 75000 with a 10000 utility gives "95k - ". A utility
                // price not in whole thousands would be truncated here.
                _app.See((before + 2 * seat.UtilityPrice) / 1000 + "k - ");
                _app.Screen.Tap("Đặt xe");
                var card = _app.See("Gọi lái xe"); // the driver's card: driver, plate, the extras taken, the fare
                // Single throws unless exactly one seed driver has the trip's code.
                var driver = _app.Server.State.Seed.Drivers.Single(d => d.Code == BookingJobTests.LastTrip(_app).DriverCode);
                Assert.Contains($"\"{driver.Name}\"", card);
                Assert.Contains(driver.Plate, card);
                Assert.Contains($"\"{seat.UtilityName}(2)\"", card);
                BookingJobTests.RideToItsEnd(_app);
                _app.See("Bạn thấy chuyến đi của mình thế nào?");

                // rated, the confirm step of the next ride books the fare it quoted
                var trip = BookingJobTests.LastTrip(_app);
                _app.Screen.Tap("☆");
                _app.Screen.Item(1);
                _app.Screen.Tap("GỬI");
                _app.See("Xin cảm ơn!");
                _app.Screen.Tap("Bỏ qua");
                var quote = _app.See("k - ");
                _app.Screen.Tap("Đặt xe");
                // Gives the booking time to reach the server, so LastTrip is the new ride; NotSame
                // below proves a new trip was made.
                _app.Screen.Wait(1000);
                var next = BookingJobTests.LastTrip(_app);
                Assert.NotSame(trip, next);
                // The quote shown before booking must equal the booked trip's own range in
                // thousands.
                Assert.Contains($"{next.MinPrice / 1000}k - {next.MaxPrice / 1000}k", quote);
                BookingJobTests.RideToItsEnd(_app);
            });
        }

        [Fact]
        public void J16_GalteTix_TheWalletBalanceShowsAtConfirm()
        {
            _app.SignedIn();
            var customer = _app.Server.State.Find(AppFixture.Phone);
            var balance = customer.Balance;
            // Written under the lock on the server state, as the tests' other changes to that
            // state are.
            lock (_app.Server.State)
                customer.Balance = 250000;
            // The finally puts the balance back even when the screen check fails.
            try
            {
                // 250000 is shown with a dot for thousands, "250.000 ₫".
                WithTheme(GalteTix, () => _app.See("Số dư | 250.000 ₫"));
            }
            finally
            {
                lock (_app.Server.State)
                    customer.Balance = balance;
            }
        }

        [Fact]
        public void J11_WithoutBookingForAnother_TheCallRowCallsTheOperator()
        {
            WithSetting("CONFIRM_TAXI", "{\"isOtherBook\": false}", () =>
            {
                ToDestination("Times City");
                // Cleared first so the assertion sees only the numbers this tap dials.
                DeviceState.DialedNumbers.Clear();
                _app.Screen.Tap("Gọi hãng");

                // Exactly one number is dialled, the first seed company's phone.
                Assert.Equal(new[] { _app.Server.State.Seed.Companies[0].Phone }, DeviceState.DialedNumbers);
            });
        }

        [Fact]
        public void J11_JalbeTor2023_TheConfirmStepIsTheThemesOwnAndBooks()
        {
            WithTheme(JalbeTor2023, () =>
            {
                BookingJobTests.PickDestination(_app, "Times City");
                _app.See("Tổng số tiền");
                // Both fares must be non-zero with no leading zero.
                Assert.Matches("\"[1-9][0-9]*k - [1-9][0-9]*k\"", _app.See("k - ")); // the fare, asked once the panel is laid out
                // the company picked there (the seed's second taxi company) takes the ride
                var green = _app.Server.State.Seed.Companies.Single(c => c.Name == "BelroZo Green");
                // Green is reached through its parent's row: the group (the company whose key is
                // Green's ParentId) is tapped first, then Green.
                var group = _app.Server.State.Seed.Companies.Single(c => c.CompanyKey == green.ParentId);
                _app.Screen.Tap("image logo_about | " + group.Name + " | " + group.Reputation);
                _app.Screen.Tap("image logo_about | BelroZo Green");
                _app.See("BelroZo Green | " + green.Reputation);
                // kept when a promotion makes the step again
                _app.Screen.Tap("Khuyến mại");
                _app.Screen.Type(3, "BELROZO10");
                _app.Screen.Tap("<f00c>");
                // After the promotion the 10% screen still shows Green, so the pick survives the
                // step being made again.
                Assert.Contains("BelroZo Green | " + green.Reputation, _app.See("\"10%\""));
                _app.Screen.Tap("Đặt xe");

                _app.See(_app.Server.State.Seed.Drivers.Single(d => d.CompanyId == green.CompanyKey).Plate);
                BookingJobTests.RideToItsEnd(_app);
                // 20.9953 is Times City's latitude, compared to 4 decimal places.
                Assert.Equal(20.9953, BookingJobTests.LastTrip(_app).To.Lat, 4);
                Assert.Equal(green.CompanyKey, BookingJobTests.LastTrip(_app).CompanyId);
            });
        }
    }
}
