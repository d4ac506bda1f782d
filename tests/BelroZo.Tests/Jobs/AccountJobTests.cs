/*
 * Walks the account jobs through the app's screens against the fixture's server: registering a new
 * number, the SMS code with a wrong try and a resend, popup news, promotion codes and the special
 * routes. Tests change the server's Customers and Seed under lock(State), and seeded items are
 * taken out again in finally blocks so later tests in the shared collection find the seed as
 * before. Code reads the code from the server's customer record, and TypeCode types it one digit
 * per entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelroZo.Server;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Http.Sync.Model;
using Xamarin.Essentials;
using Xunit;

namespace BelroZo.Tests.Jobs
{
    /// <summary>Jobs of the account and the home page, against the stand-in server: register (J06), verify the SMS code
    /// (J07), the popup news (J29), my promotion codes (J31), the special routes (J55).</summary>
    [Collection(nameof(AppCollection))]
    public class AccountJobTests
    {
        private readonly AppFixture _app;

        public AccountJobTests(AppFixture app) => _app = app;

        private ServerState State => _app.Server.State;

        /// <summary>The code the server sent the number last (its log: the SMS it would send).</summary>
        private string Code(string phone)
        {
            // Reads SmsCode under the server state's lock, like the other accesses to State here.
            lock (State)
                return State.Find(phone).SmsCode;
        }

        private void TypeCode(string code)
        {
            // Types one digit per box, starting at entry 5; a four-digit code fills entries 5 to
            // 8.
            for (var i = 0; i < code.Length; i++)
                _app.Screen.Type(5 + i, code[i].ToString());
            _app.Screen.Tap("XÁC NHẬN");
        }

        [Fact]
        public void J06_ANewNumberRegistersThroughTheCodePageWithTheNameTyped()
        {
            const string phone = "0912060606";
            _app.SignedOut();
            // Entry 6 is the phone field of the sign-in page, as in the other sign-in jobs.
            _app.Screen.Type(6, phone);
            _app.Screen.Tap("Đăng ký");
            _app.See("== SignUpPageV2 ==");
            _app.Screen.Type(9, "Trần Thu Hà");
            _app.Screen.Tap("Đăng ký");

            _app.See("== ValidateSmsV2Page ==");
            // The customer now exists on the server but stays inactive until the code is
            // confirmed.
            Assert.False(State.Find(phone).Active);
            TypeCode(Code(phone));
            // The location page may not appear; when it does show within three seconds, it is
            // accepted.
            if (_app.Screen.WaitFor("== AlertLocationPermissionPage ==", 3000))
                _app.Screen.Tap("Cho phép");
            // the new customer's first home entry shows the seed's welcome (J29)
            _app.See("Chào mừng đến BelroZo");
            _app.Screen.Tap("BỎ QUA");
            _app.See("== BookingPage");
            var customer = State.Find(phone);
            // EndsWith allows any prefix before the name typed. On failure, the stored name is
            // shown as the message.
            Assert.True(customer.Active && customer.Name.EndsWith("Trần Thu Hà"), customer.Name);
            // The session's password must equal the one the server now holds for this customer.
            Assert.Equal(customer.Password, SessionStore.User.Password);
        }

        [Fact]
        public void J07_AWrongCodeIsRefusedAndAfterTheCountdownANewCodeSignsTheReferredCustomerIn()
        {
            const string phone = "0912070707";
            lock (State)
            {
                // The referrer has code BZ070000, and the customer signing in has a Reference
                // naming it; the session later carries that code and the name "Lan".
                State.Customers["0912070000"] = new Customer { Phone = "0912070000", Name = "Lan", Active = true, ReferCode = "BZ070000" };
                State.Customers[phone] = new Customer { Phone = phone, Name = "Bình", Active = true, ReferCode = "BZ070707", Reference = "BZ070000" };
            }
            // the operator sets a 2-second wait before a code may be sent again
            using (_app.Settings(("ACCOUNT", "{\"WaitSmsTime\": 2}")))
            {
                _app.SignedOut();
                _app.Screen.Type(6, phone);
                _app.Screen.Tap("Tiếp tục");
                _app.See("== ValidateSmsV2Page ==");
                var first = Code(phone);
                // Picks a code that differs from the one sent, so this try is always wrong.
                TypeCode(first == "0000" ? "1111" : "0000");
                _app.See("Bạn nhập sai mã OTP");
                // A wrong code leaves the customer with no password on the server.
                Assert.Null(State.Find(phone).Password);

                // after the countdown: a new code, and the countdown again
                var sent = State.Find(phone).SmsExpire;
                // Waits past the two-second WaitSmsTime so that "Gửi lại" is allowed again.
                _app.Screen.Wait(2500);
                _app.Screen.Tap("Gửi lại");
                _app.See("Gửi lại SMS sau");
                // A later SmsExpire shows the server issued a new code.
                Assert.True(State.Find(phone).SmsExpire > sent, "no new code");
                TypeCode(Code(phone));
                if (_app.Screen.WaitFor("== AlertLocationPermissionPage ==", 3000))
                    _app.Screen.Tap("Cho phép");
                _app.See("== BookingPage");
                Assert.Equal(("BZ070000", "Lan"), (SessionStore.User.ReferCode, SessionStore.User.ReferUser));
                Assert.Equal(State.Find(phone).Password, SessionStore.User.Password);
            }
        }

        [Fact]
        public void J29_ThePopupNewsTheOperatorPublishedShowsOnEnteringHome()
        {
            // The news is live from a minute ago for one day and may show once. Inserting it at
            // index 0 puts it ahead of the seed's popups.
            var news = new PopupNews
            {
                Id = "J29", Type = NewsType.Content, Title = "Giờ cao điểm / Rush hour", Content = "Đặt xe sớm 15 phút giờ cao điểm.", ExternalLink = _app.Server.Url + "/news/rush-hour",
                AllowedDisplayCount = 1, BeginTime = ServerState.Now - 60, EndTime = ServerState.Now + 86400, CreatedTime = ServerState.Now
            };
            _app.SignedIn();
            lock (State)
                State.Seed.PopupNews.Insert(0, news);
            try
            {
                // The restart enters home again, which is where the popup is expected.
                _app.Restart();
                _app.See("Đặt xe sớm 15 phút giờ cao điểm.");
                _app.Screen.Tap("BỎ QUA");
                _app.See("== BookingPage");
            }
            finally
            {
                lock (State)
                    State.Seed.PopupNews.Remove(news);
            }
        }

        [Fact]
        public void J31_MyCodesShowTheCompaniesACodeIsForAndApplyOne()
        {
            // A money-off code limited to companies 1 and 2. The list must name both companies and
            // must not show the all-companies text on the code's line.
            var code = new Promotion { Code = "HAIHANG", Name = "Hai hãng / Two companies", Type = PromoteType.ByMoney, Value = 25000, CompanyIds = new List<int> { 1, 2 } };
            lock (State)
                State.Seed.Promotions.Add(code);
            try
            {
                _app.SignedIn();
                _app.Screen.Tap("<f0c9>");
                _app.Screen.Tap("Khuyến mại");
                var list = _app.See("HAIHANG");
                // Only the line holding HAIHANG is checked for the all-companies text, while the
                // company names are searched in all the text after the code.
                var item = list.Split('\n').Single(l => l.Contains("HAIHANG"));
                Assert.Contains("BelroZo Taxi", list.Substring(list.IndexOf("HAIHANG", StringComparison.Ordinal)));
                Assert.Contains("BelroZo Express", list.Substring(list.IndexOf("HAIHANG", StringComparison.Ordinal)));
                Assert.DoesNotContain("Tất cả các hãng", item);

                _app.Screen.Tap("HAIHANG");
                _app.See("== PromotionDetail");
                _app.Screen.Tap("Sử dụng ngay");
                // Gives the app a second to store the promotion in the active booking before it is
                // read.
                _app.Screen.Wait(1000);
                Assert.Equal("HAIHANG", SessionStore.ActiveBooked.PromotionStore.Code);
                Assert.Equal(new[] { 1, 2 }, SessionStore.ActiveBooked.PromotionStore.CompanyIds);
            }
            finally
            {
                lock (State)
                    State.Seed.Promotions.Remove(code);
                // Resets the active booking's promotion on the main thread so the code does not
                // remain in the shared session.
                _app.OnMain(() => SessionStore.ActiveBooked.ResetPromotion());
            }
        }

        [Fact]
        public void J55_ASpecialRouteOpensItsWebPageOrItsBanner()
        {
            _app.SignedIn();
            _app.Screen.Tap("Limousine");
            // The limousine page holds a web view of the server's search URL, with the signed-in
            // phone as userName.
            Assert.Contains($"web \"{_app.Server.Url}/limousine/search?userName={AppFixture.Phone}\"", _app.See("== LimousinePage"));
            _app.Screen.Back();

            _app.See("Thuê xe có tài xế");
            _app.Screen.Tap("Thuê xe có tài xế");
            _app.See("Thuê xe 4-16 chỗ có tài xế theo ngày");
            _app.Screen.Tap("Gọi hãng");
            _app.Screen.Tap("Tìm hiểu thêm");
            // Both buttons hand off to the device, so the dialled number and the opened URI are
            // read from DeviceState's records.
            Assert.Equal("19001003", DeviceState.DialedNumbers.Last());
            Assert.Equal($"{_app.Server.Url}/thue-xe", DeviceState.OpenedUris.Last());
            _app.Screen.Back();
            _app.See("== BookingPage");
        }
    }
}
