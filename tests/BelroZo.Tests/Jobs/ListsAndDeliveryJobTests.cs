/*
 * Drives the signed-in app on screen through the drawer's fixed lists, delivery orders and the
 * cart, news, and rebooking from history, then checks the results against the in-process server's
 * seed and trips and the phone's local order store. Every test signs in first through the shared
 * fixture, and any test that changes the network, server settings, driver timings, language or
 * route restores it in a finally block or a using block, so later tests in the collection start
 * from home. The helpers find elements by matching the rendered screen text with regular
 * expressions that read the element index in brackets, the "(tap)" marker or the entry
 * placeholder, and tap or type by that index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.ApiHistory;
using Xamarin.Essentials;
using Xunit;

namespace BelroZo.Tests.Jobs
{
    /// <summary>The drawer's fixed lists (J49-J51), delivery orders and the cart (J52, J53), a single order followed as
    /// a trip (J54), news (J27, J30) and a finished trip's way home and back from history (J25), driven on the screen as
    /// a user does.</summary>
    [Collection(nameof(AppCollection))]
    public class ListsAndDeliveryJobTests
    {
        private readonly AppFixture _app;

        public ListsAndDeliveryJobTests(AppFixture app) => _app = app;

        /// <summary>
        /// Expected plates, phones, titles, drivers and prices are read from the server's seed
        /// rather than hard-coded, so the assertions follow whatever the seed holds.
        /// </summary>
        private BelroZo.Server.Seed Seed => _app.Server.State.Seed;

        /// <summary>
        /// Each list's pairs go to FixedList, which waits for the first plate and filters and calls
        /// with the second. Each seed list therefore needs at least two entries, and no other plate
        /// may contain the last three characters of the second one.
        /// </summary>
        [Fact]
        public void J49_FixedRoutesLoadFilterAndCall() =>
            FixedList("Tuyến cố định", Seed.FixedRoutes.Select(r => (r.VehiclePlate, r.Phone)).ToList());

        [Fact]
        public void J50_ContractCarsLoadFilterAndCall() =>
            FixedList("Xe hợp đồng", Seed.FixedCars.Select(c => (c.VehiclePlate, c.PhoneNumber)).ToList());

        [Fact]
        public void J51_TrucksLoadFilterAndCall() =>
            FixedList("Xe tải", Seed.FixedTrucks.Select(t => (t.VehiclePlate, t.Phone)).ToList());

        /// <summary>J49 on a phone without a network: the list's call fails and shows its retry, which loads the list
        /// once the network is back.</summary>
        [Fact]
        public void J49_OfflineTheFixedRoutesFailAndTheRetryLoadsThemOnline()
        {
            // Signing in happens before the network goes off, because signing in needs the server.
            _app.SignedIn();
            try
            {
                // The network is switched off inside try so the finally block turns it back on
                // even when an assertion fails; otherwise every later test in the shared fixture
                // would run offline.
                _app.Screen.Network(false);
                Menu("Tuyến cố định");
                // See waits for the retry button and returns the screen text, which must not yet
                // hold the first plate.
                Assert.DoesNotContain(Seed.FixedRoutes[0].VehiclePlate, _app.See("Thử lại"));
            }
            finally
            {
                _app.Screen.Network(true);
            }
            // The retry is tapped only after the network is back, so it must load the list this
            // time.
            _app.Screen.Tap("Thử lại");
            _app.See(Seed.FixedRoutes[0].VehiclePlate);
            _app.Screen.Back();
        }

        [Fact]
        public void J52_DeliveryOrderIsPricedByTheRoutesCompanyAndWeightTakesACodeAndGoesToTheCart()
        {
            // Clearing the cart first is what lets the Single() call below find exactly this
            // test's order.
            ClearCart();
            try
            {
                OrderForm("Times City", "Nguyễn Nhận", "0987654321", 3);
                // Money returns 0 when the row shows no amount, so a positive value proves the
                // delivery company's fare was priced.
                var light = Money("Loại dịch vụ");
                Assert.True(light > 0, "the delivery company's fare:\n" + _app.Screen.Text);
                Weight(8);
                var heavy = Money("Loại dịch vụ");
                var bands = Seed.Delivery.WeightTypes;
                // Each weight falls in the one band with MinWeight < kg <= MaxWeight, and Single
                // fails if bands overlap or leave a gap. For example, bands (0,5] with surcharge 0
                // and (5,10] with surcharge 10000 give heavy - light = 10000.
                Assert.Equal(bands.Single(w => w.MinWeight < 8 && w.MaxWeight >= 8).Surcharge - bands.Single(w => w.MinWeight < 3 && w.MaxWeight >= 3).Surcharge,
                    heavy - light);

                var code = Seed.Promotions.Single(p => p.Code == "EXPRESS15");
                _app.Screen.Tap("Khuyến mãi");
                _app.See("== PromotionPage");
                Type("Mã khuyến mại", code.Code);
                _app.Screen.Tap("<f00c>");
                _app.See("Khuyến mãi | " + code.Value + "%");
                // The percentage discount is capped at MaxMoney and truncated by integer division.
                // For example, heavy 50000 at 15% gives 7500, which is capped to 5000 if MaxMoney
                // is 5000, so the total is 45000.
                var total = heavy - Math.Min(heavy * code.Value / 100, code.MaxMoney);
                Assert.Equal(total, Money("Tổng cộng"));

                _app.Screen.Tap("Thêm đơn");
                _app.See("== OrderListPage");
                _app.See("<f07a> | 1 | Đơn mới");
                // Reads the phone's local order store, not the server: adding to the cart sends
                // nothing yet.
                var order = ScheduleOrderDao.All(AppFixture.Phone).Single();
                Assert.Equal((code.Code, 8d, "Nguyễn Nhận"), (order.PromotionStore.Code, order.OrderTrip.WeightValue, order.OrderTrip.RecvFullName));
                // Format renders the app's money style, so 45000 is looked for as "45.000 ₫".
                Assert.Contains(Format(total), _app.Screen.Text);
            }
            finally
            {
                // Runs even on failure and puts the app back home on the taxi route, which the
                // other tests expect.
                LeaveDelivery();
            }
        }

        [Fact]
        public void J53_J26_TwoOrdersAreSentOneCancelledTheOtherFollowedHandedOverAndReceived()
        {
            ClearCart();
            try
            {
                OrderForm("Ga Hà Nội", "Trần Hoa", "0977111222", 2);
                _app.Screen.Tap("Thêm đơn");
                _app.See("<f07a> | 1 | Đơn mới");
                _app.Screen.Tap("Tạo đơn");
                OrderForm("Times City", "Lê Minh", "0977333444", 4, again: true);
                _app.Screen.Tap("Thêm đơn");
                _app.See("<f07a> | 2 | Đơn mới");
                // The local orders are captured before sending so their BookId values can be
                // matched later to the server trips' BookCode.
                var orders = ScheduleOrderDao.All(AppFixture.Phone);
                _app.Screen.Tap("Tất cả(2)");
                _app.Screen.Tap("Đặt ngay(2)");
                _app.See("== OrderListConfirmPage");
                _app.Screen.Tap("Xác nhận(2)");
                _app.See("Gửi thông tin đơn hàng thành công");

                // Trip looks up each order on the server, and Single fails if sending created no
                // trip or more than one for the order.
                Assert.All(orders, o => Assert.Equal(OrderStatus.WaitingDriverReceive, Trip(o.BookId).Order.OrderStatus));

                // The order to Lê Minh is cancelled, and the other one is kept and followed to its
                // end.
                var cancelled = orders.Single(o => o.OrderTrip.RecvFullName == "Lê Minh");
                _app.Screen.Tap(cancelled.DstAddress.FormattedAddress);
                _app.See("== OrderDetailPage");
                _app.Screen.Tap("Hủy đơn");
                _app.Screen.Tap("ĐỒNG Ý");
                _app.See("== popup ThankPopup");
                Assert.Equal(OrderStatus.CustCanceled, Trip(cancelled.BookId).Order.OrderStatus);
                _app.Screen.Back();
                _app.See("<f21e> | 1 | Hoàn thành");
                // After the cancel, the cancelled order's address must be gone from the list.
                Assert.DoesNotContain(cancelled.DstAddress.FormattedAddress, _app.Screen.Text);

                // The shipper is the first seed driver of the company that owns the route coded
                // SHIP. The 30 s wait leaves time for the server's simulated driver to accept and
                // the app to show the name.
                var shipper = Seed.Drivers.First(d => d.CompanyId == Seed.Routes.Single(r => r.RouteCode == "SHIP").CompanyId);
                Assert.True(_app.Screen.WaitFor(shipper.Name, 30000), "a shipper takes the order:\n" + _app.Screen.Text);
                _app.Screen.Tap("<f10b> | Gọi lái xe");
                Assert.Equal(shipper.Phone, DeviceState.DialedNumbers.LastOrDefault());
                // Cleared so the LastOrDefault check after the history page's call proves that
                // call, not the one just made.
                DeviceState.DialedNumbers.Clear();
                var kept = orders.Single(o => o.BookId != cancelled.BookId);

                // J26: the order followed from the history: its shipper on the map, called from there
                _app.Screen.Tap("Hoàn thành");
                _app.See("item 1: ");
                _app.Screen.Tap(kept.DstAddress.FormattedAddress);
                _app.See("== HistoryDriverInfoPage");
                _app.See("pin \"" + shipper.Plate + "\"");
                Assert.Contains("\"" + shipper.Name + "\"", _app.Screen.Text);
                _app.Screen.Tap("Gọi lái xe");
                Assert.Equal(shipper.Phone, DeviceState.DialedNumbers.LastOrDefault());
                _app.Screen.Back();
                _app.Screen.Back();
                _app.See("== OrderListPage");

                // Handing the first listed order over moves its server status to Delivering, and
                // finishing it moves it to Done.
                _app.Screen.Item(1);
                _app.See("\"Giao hàng\"");
                _app.Screen.Tap("Giao hàng");
                _app.See("Đang giao hàng");
                Assert.Equal(OrderStatus.Delivering, Trip(kept.BookId).Order.OrderStatus);
                _app.Screen.Item(1);
                _app.See("\"Hoàn Thành\"");
                _app.Screen.Tap("Hoàn Thành");
                _app.See("<f21e> | 1 | Hoàn thành");
                Assert.Equal(OrderStatus.Done, Trip(kept.BookId).Order.OrderStatus);
            }
            finally
            {
                LeaveDelivery();
            }
        }

        // J54: with one order at a time (ORDER_CONFIG), an order is booked at once and followed as a trip: what the
        // sender paid for it once the shipper has it (the order page's price, with its weight's surcharge: J52), the
        // shipper's details, the handover, the rating at its end.
        [Fact]
        public void J54_J52_ASingleOrderIsFollowedFromItsPaymentAndShipperToItsEnd()
        {
            ClearCart();
            try
            {
                // Disposing the settings restores the previous config version and restarts the
                // app, even if the block throws. This happens inside the try, so LeaveDelivery
                // runs after the restore.
                using (_app.Settings(("ORDER_CONFIG", "{\"isMultiOrder\": false}")))
                {
                    OrderForm("Times City", "Lê Nhận", "0987000111", 7);
                    var total = Money("Tổng cộng");
                    _app.Screen.Tap("Xác nhận");
                    _app.See("== OrderDetailPage");
                    _app.Screen.Tap("Xác nhận");

                    _app.See("Bạn đã thanh toán thành công");
                    var trip = BookingJobTests.LastTrip(_app);
                    // The payment message must show the form's total in the app's money format and
                    // the shipping mark the server gave the order.
                    Assert.Contains($"số tiền {Format(total)} cho đơn hàng {trip.Order.ShippingMark}", _app.Screen.Text);
                    _app.Screen.Tap("XEM CHI TIẾT");
                    _app.See("== popup OrderDriverInfoDetailPage");
                    _app.See(Seed.Drivers.Single(d => d.Code == trip.DriverCode).Name);
                    _app.Screen.Tap("<f057>");
                    _app.Screen.Tap("ĐÃ LÊN XE");
                    // Up to 20 s for the simulated ride to finish after boarding and bring up the
                    // driver rating.
                    _app.See("Đánh giá lái xe", 20000);
                    // trip is the server's own object, so its Status shows the state at the time
                    // of reading.
                    Assert.Equal(HistoryStatus.Success, trip.Status);
                    _app.Screen.Tap("BỎ QUA");
                }
            }
            finally
            {
                LeaveDelivery();
            }
        }

        [Fact]
        public void J27_NotificationOpensWithItsTitleInTheUsersLanguage()
        {
            _app.SignedIn();
            // The newest article by CreatedTime is expected as the first item of the notification
            // list.
            var article = Seed.Articles.OrderByDescending(a => a.CreatedTime).First();
            Menu("Thông báo");
            _app.Screen.Item(1);
            _app.See("== WebViewPage");
            Assert.Contains("\"" + article.TitleVi + "\"", _app.Screen.Text);
            // The app runs in Vietnamese here, so only the Vietnamese title may show.
            Assert.DoesNotContain(article.TitleEn, _app.Screen.Text);
            _app.Screen.Back();
        }

        [Fact]
        public void J30_PromotionNewsShowTheirTitlesInTheUsersLanguageAndReadMarks()
        {
            _app.SignedIn();
            Language("- English");
            try
            {
                var news = Seed.PromotionNews.OrderByDescending(n => n.CreatedTime).ToList();
                Menu("Promotion");
                _app.Screen.Tap("News");
                _app.See(news[0].TitleEn);
                // Counts the items that show the <f111> mark before any is opened.
                var marked = Regex.Matches(_app.Screen.Text, "<f111> \\| ").Count;
                _app.Screen.Tap(news[0].TitleEn);
                _app.See("== WebViewPage");
                _app.Screen.Back();
                _app.See(news[1].TitleEn);
                Assert.DoesNotContain("<f111> | " + news[0].TitleEn, _app.Screen.Text);
                // When every item was marked, opening the first removes one mark, so for example 3
                // becomes 2. Otherwise the count must stay the same, as when the first item had
                // already been opened before.
                Assert.Equal(marked - (marked == news.Count ? 1 : 0), Regex.Matches(_app.Screen.Text, "<f111> \\| ").Count);
                Assert.Contains("<f111> | " + news[1].TitleEn, _app.Screen.Text);
            }
            finally
            {
                // Signing in again restarts the app to its home page, so the drawer is reachable
                // to switch back to Vietnamese even if the test failed mid-page.
                _app.SignedIn();
                Language("- Tiếng Việt");
            }
        }

        [Fact]
        public void J25_AfterATripHomeIsANewBookingAndBookAgainKeepsTheHistorysAddresses()
        {
            _app.SignedIn();
            var destination = Seed.Places.Single(p => p.Name == "Ga Hà Nội");
            _app.Screen.Tap("Chọn điểm đến");
            Type("Chọn điểm đến", destination.Name);
            _app.See("item 1: \"" + destination.Name);
            _app.Screen.Item(1);
            _app.Screen.Tap("<f1b9> | Đặt xe");
            var end = DateTime.UtcNow.AddSeconds(40);
            // Polls for up to 40 s, with the 200 ms WaitFor doubling as the poll delay, and taps
            // the boarding button whenever it shows. It ends only when the new booking page shows
            // the rating's skip button.
            while (!_app.Screen.WaitFor("== BookingPageOfNewUi", 200) || !_app.Screen.Text.Contains("BỎ QUA"))
            {
                Assert.True(DateTime.UtcNow < end, "the trip ends with the rating:\n" + _app.Screen.Text);
                if (_app.Screen.Text.Contains("ĐÃ LÊN XE"))
                    _app.Screen.Tap("ĐÃ LÊN XE");
            }

            _app.Screen.Tap("BỎ QUA");
            _app.Screen.Back();
            _app.See("Chọn điểm đến");
            // The server's newest trip for this phone is the ride just finished; its pickup
            // address is what the rebook must reuse.
            var trip = _app.Server.State.Trips.Last(t => t.Phone == AppFixture.Phone);

            Menu("Lịch sử đặt xe");
            _app.See("item 1: ");
            _app.Screen.Item(1);
            _app.See("== HistoryDetailPage");
            _app.Screen.Tap("ĐẶT LẠI");
            _app.Screen.Tap("ĐẶT XE A->B");
            _app.See("<f1b9> | Đặt xe", 15000);
            // Rebooking must fill the pickup from the trip and the destination from the seed
            // place's address, each as a tappable field.
            Assert.Contains("(tap) \"" + trip.From.FormattedAddress + "\"", _app.Screen.Text);
            Assert.Contains("(tap) \"" + destination.Address + "\"", _app.Screen.Text);

            // booked and cancelled while searching: book again from history opens the confirm step, and books on its tap only
            var accept = _app.Server.Timings.AcceptAfterMs;
            // A 60 s acceptance delay keeps any driver from taking the ride while the test books
            // and cancels. The timings object is shared with the server, so the finally block
            // restores it.
            _app.Server.Timings.AcceptAfterMs = 60000;
            try
            {
                _app.Screen.Tap("<f1b9> | Đặt xe");
                _app.Screen.Tap("Hủy đặt xe");
                _app.Screen.Tap("ĐỒNG Ý");
                _app.See("<f0c9>");
                // Trip count before the rebook; opening the confirm step must add none, and only
                // the next tap books.
                var booked = _app.Server.State.Trips.Count;
                Menu("Lịch sử đặt xe");
                _app.See("Thất bại");
                _app.Screen.Item(1);
                _app.Screen.Tap("ĐẶT LẠI");
                _app.Screen.Tap("ĐẶT XE A->B");
                // Captures the thousands before "k - " in the fare, so "35k - 40k" gives "35",
                // which is later compared with the booked fee as "35000".
                var fare = Regex.Match(_app.See("<f1b9> | Đặt xe", 15000), @"""(\d+)k - ").Groups[1].Value;
                Assert.Equal(booked, _app.Server.State.Trips.Count);
                _app.Screen.Tap("<f1b9> | Đặt xe");
                _app.See("đang tìm kiếm lái xe");
                Assert.Equal(fare + "000", _app.Server.State.Trips.Last(t => t.Phone == AppFixture.Phone).Fee.ToString());
                _app.Screen.Tap("Hủy đặt xe");
                _app.Screen.Tap("ĐỒNG Ý");
                _app.See("<f0c9>");
            }
            finally
            {
                _app.Server.Timings.AcceptAfterMs = accept;
            }
        }

        /// <summary>A fixed list from the drawer shows the seed's entries, the search keeps the one typed, and its
        /// number is called.</summary>
        private void FixedList(string menu, List<(string Plate, string Phone)> seed)
        {
            _app.SignedIn();
            Menu(menu);
            _app.See(seed[0].Plate);
            Assert.All(seed, s => Assert.Contains(s.Plate, _app.Screen.Text));
            // The search types only the last three plate characters of the second entry, which
            // must leave that entry alone.
            var (plate, phone) = seed[1];
            Type("Tìm kiếm", plate.Substring(plate.Length - 3));
            _app.Screen.Wait(200);
            Assert.All(seed.Where(s => s.Plate != plate), s => Assert.DoesNotContain(s.Plate, _app.Screen.Text));
            // The phone number can also appear in list rows, so the tap goes to the tappable
            // element to trigger the dial.
            TapTappable(phone);
            Assert.Equal(phone, DeviceState.DialedNumbers.LastOrDefault());
            _app.Screen.Back();
        }

        /// <summary>Taps the first tappable element (not a list row) whose text holds the given text.</summary>
        private void TapTappable(string text)
        {
            // Matches a rendered line such as [12] (tap) "…0912…" and captures 12; the quoted text
            // may not hold a quote or a newline before the searched text.
            var line = Regex.Match(_app.Screen.Render(), @"\[(\d+)\] \(tap\) ""[^""\n]*" + Regex.Escape(text));
            Assert.True(line.Success, "Nothing tappable reads " + text + "\n" + _app.Screen.Text);
            _app.Screen.Tap(int.Parse(line.Groups[1].Value));
        }

        /// <summary>Types into the entry that shows this placeholder.</summary>
        private void Type(string placeholder, string text)
        {
            // The entry's current text sits in the first quotes and may be empty, and the
            // placeholder follows it. The placeholder is escaped so it matches literally.
            var entry = Regex.Match(_app.Screen.Render(), @"\[(\d+)\] \[entry\] ""[^""\n]*"" \(placeholder """ + Regex.Escape(placeholder));
            Assert.True(entry.Success, "No entry reads " + placeholder + "\n" + _app.Screen.Text);
            _app.Screen.Type(int.Parse(entry.Groups[1].Value), text);
        }

        private void Menu(string item)
        {
            // The <f0c9> glyph opens the drawer; waiting for the item to show avoids tapping
            // before the drawer has opened.
            _app.Screen.Tap("<f0c9>");
            _app.See(item);
            _app.Screen.Tap(item);
        }

        /// <summary>The user picks a language in the drawer and accepts the app's question (its last button).</summary>
        private void Language(string name)
        {
            _app.Screen.Tap("<f0c9>");
            _app.Screen.Tap("image ic_setting_flag");
            _app.Screen.Tap(name);
            _app.See("== popup PairDialog");
            _app.Screen.Tap(3);
            // Changing the language brings the app back to its booking page, hence the long wait.
            _app.See("== BookingPage", 20000);
        }

        /// <summary>On the delivery route, an order to the searched place for this receiver and weight; the form is shown
        /// with its price.</summary>
        private void OrderForm(string place, string name, string phone, int kg, bool again = false)
        {
            // With again set, the app stays on the delivery route and its current form, and only a
            // new destination and receiver are entered.
            if (!again)
            {
                _app.SignedIn();
                _app.Screen.Tap("image ic_route_truck | Giao hàng");
                _app.See("<f1b9> | Giao hàng");
            }

            if (!_app.Screen.Text.Contains("Chọn điểm đến"))
                _app.Screen.Tap("<f00d>");
            _app.Screen.Tap("Chọn điểm đến");
            Type("Chọn điểm đến", place);
            _app.See("item 1: \"" + place);
            _app.Screen.Item(1);
            _app.See("== OrderConfirmPage");
            Type("Họ tên", name);
            Type("Số điện thoại", phone);
            Weight(kg);
        }

        private void Weight(int kg)
        {
            _app.Screen.Tap("Nhập trọng lượng |");
            _app.See("== popup EntryNumberPopup");
            Type("Nhập trọng lượng", kg.ToString());
            _app.Screen.Tap("Xác nhận");
            _app.See("Nhập trọng lượng | " + kg + " Kg");
            // Gives the form time to redraw its price rows before a caller reads them with Money.
            _app.Screen.Wait(500);
        }

        /// <summary>The money at the end of the row that starts with the caption.</summary>
        private int Money(string caption)
        {
            // First throws if no row holds the quoted caption. In an amount like "1.234.000 ₫" the
            // dots are thousands separators and are removed, giving 1234000.
            var row = _app.Screen.Render().Split('\n').First(l => l.Contains("\"" + caption));
            var money = Regex.Match(row, @"([\d.]+) ₫");
            return money.Success ? int.Parse(money.Groups[1].Value.Replace(".", "")) : 0;
        }

        /// <summary>
        /// The reverse of Money: 1234000 becomes "1.234.000 ₫" using invariant commas swapped for
        /// dots.
        /// </summary>
        private static string Format(int money) => money.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".") + " ₫";

        private BelroZo.Server.Trip Trip(string bookId)
        {
            // The local BookId and the server BookCode are compared without regard to case.
            lock (_app.Server.State)
                return _app.Server.State.Trips.Single(t => string.Equals(t.BookCode, bookId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The customer's local orders start empty.</summary>
        private void ClearCart()
        {
            _app.SignedIn();
            // Deletes every local order of the fixture's phone on the app's main thread, where the
            // app itself uses the store.
            _app.OnMain(() => ScheduleOrderDao.RemoveArrange(ScheduleOrderDao.All(AppFixture.Phone)));
        }

        /// <summary>Home on the taxi route again, as the other jobs start.</summary>
        private void LeaveDelivery()
        {
            _app.SignedIn();
            // Switches the home page back to the taxi route after a delivery test.
            _app.Screen.Tap("image ic_route_taxi | Taxi");
            _app.Screen.Wait(300);
        }
    }
}
