/*
 * Drives the account hub, member card, points, profile, help and developer pages through the
 * rendered screen text, against the fixture's server, tapping as a user would. Each test seeds the
 * server's customer under a lock on Server.State, opens the page from the booking page or the
 * dashboard, and checks the screen and then the server's state, again under the lock. Settings
 * wraps AppFixture.Settings inside using blocks. EntryAfter finds an entry's number from the label
 * before it, so typing does not rest on fixed indexes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BelroZo.Server;
using Newtonsoft.Json.Linq;
using Shared.Business.Storage.Dao;
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Connect.Http.Sync.Model;
using Xunit;

namespace BelroZo.Tests.Jobs
{
    /// <summary>The account hub, member card and points, the profile, help, and the developer's pages (J32, J34, J36,
    /// J37, J38, J39, J40, J44, J59, J60), from the home page as a user goes.</summary>
    [Collection(nameof(AppCollection))]
    public class AccountHubJobTests
    {
        /// <summary>
        /// Value for the MENU setting. With IsSupportInMenu off, tapping the phone number in the
        /// drawer opens AccountPage (see OpenAccountHub).
        /// </summary>
        private const string AccountHub = "{\"IsSupportInMenu\":false}";
        /// <summary>
        /// Value for APP_THEME under which the home page renders as HomeDashboardSfTabPageGalteTix
        /// in J32 and J38.
        /// </summary>
        private const string GalteTixDashboard = "{\"style\":20}";

        private readonly AppFixture _app;

        public AccountHubJobTests(AppFixture app) => _app = app;

        /// <summary>
        /// Looked up again on each use. The tests read and write its fields under lock on
        /// Server.State, like every other access to the server's state here.
        /// </summary>
        private Customer Me => _app.Server.State.Find(AppFixture.Phone);

        [Fact]
        public void J37_PointsAreExchangedForWalletMoneyAndANumberAboveTheBalanceIsRefused()
        {
            using (Settings(("MENU", AccountHub)))
            {
                lock (_app.Server.State)
                {
                    // These numbers give what follows: 300 points show as 30.000 in the entry,
                    // leaving 1000 − 300 = 700 points and a balance of 20000 + 30000 = 50000.
                    Me.Points = 1000;
                    Me.Balance = 20000;
                }

                OpenAccountHub();
                _app.Screen.Tap("Đổi điểm");
                _app.See("You have <b>1000</b> points");
                _app.Screen.Type(EntryAfter("Số điểm"), "300");
                // The converted amount appears in an entry, with a dot as the thousands separator,
                // before the exchange is confirmed.
                Assert.Contains("[entry] \"30.000\"", _app.Screen.Render());
                _app.Screen.Tap("Xác nhận");
                _app.See("Quy đổi điểm ra cước thành công.");
                _app.See("== AccountPage");
                Assert.Contains("\"700\"", _app.Screen.Text);
                lock (_app.Server.State)
                {
                    // Points and balance after the exchange, read under the lock. The last payment
                    // having type Exchange shows it was recorded as this exchange.
                    Assert.Equal((700, 50000d), (Me.Points, Me.Balance));
                    Assert.Equal(TransactionType.Exchange, Me.Payments.Last().Type);
                }

                _app.Screen.Tap("Lịch sử");
                _app.See("Điểm tích lũy: -300");
                _app.Screen.Back();

                // The second attempt asks for 701, one more than the 700 left, so the app refuses
                // it and the asserts below show the server unchanged.
                _app.Screen.Tap("Đổi điểm");
                _app.See("You have <b>700</b> points");
                _app.Screen.Type(EntryAfter("Số điểm"), "701");
                _app.Screen.Tap("Xác nhận");
                _app.See("Số điểm của bạn nhỏ hơn số điểm cần quy đổi.");
                lock (_app.Server.State)
                    Assert.Equal((700, 50000d), (Me.Points, Me.Balance));
            }
        }

        [Fact]
        public void J34_MemberCardShowsTheWalletBalanceAndItsHistory()
        {
            using (Settings(("MENU", AccountHub)))
            {
                lock (_app.Server.State)
                {
                    Me.Balance = 85000;
                    Me.Payments.Add(new Payment { Money = 85000, Balance = 85000, Time = ServerState.Now, Type = TransactionType.Topup, Note = "BILL-J34" });
                }

                OpenAccountHub();
                _app.Screen.Tap("Thẻ thành viên");
                _app.See("== MemberCardPage");
                // The balance is not shown when the card page opens; it appears only after the
                // "<f070>" item is tapped.
                Assert.DoesNotContain("85.000", _app.Screen.Text);
                _app.Screen.Tap("<f070>");
                _app.See("85.000");
                _app.Screen.Tap("Lịch sử thẻ");
                // The card history lists the topup seeded above, found by its note.
                _app.See("BILL-J34");
            }
        }

        [Fact]
        public void J36_PointsHistoryShowsWhatAFinishedTripEarned()
        {
            using (Settings(("MENU", AccountHub)))
            {
                lock (_app.Server.State)
                {
                    // Points and history are cleared so that the finished trip's entry is the one
                    // the page shows.
                    Me.Points = 0;
                    Me.PointHistory.Clear();
                    // Finish gets a 57000 fee, so the expected total is 57 (thousands of fee)
                    // times the seed's PointsPer1000.
                    _app.Server.State.Finish(new Trip { BookCode = "J36", Phone = AppFixture.Phone, Fee = 57000 });
                }

                OpenAccountHub();
                _app.Screen.Tap("Lịch sử");
                _app.See("== BonusPointDetailPage");
                _app.See("Điểm tích lũy: " + 57 * _app.Server.State.Seed.PointsPer1000);
                Assert.Contains("Trip J36", _app.Screen.Text);
            }
        }

        [Fact]
        public void J39_AccountHubShowsTheServersPointsAndOpensItsMenu()
        {
            using (Settings(("MENU", AccountHub)))
            {
                lock (_app.Server.State)
                    Me.Points = 4321;

                OpenAccountHub();
                // The hub shows the server's points as a quoted value.
                _app.See("\"4321\"");
                _app.Screen.Tap("Tài khoản");
                _app.See("== AccountDetailPage");
                Assert.Contains(Me.ReferCode, _app.Screen.Text);
            }
        }

        [Fact]
        public void J40_ProfileEditIsSavedOnTheServerAndThePickedAvatarOnThePhone()
        {
            // Photo file in the temp folder, given to Screen.Photo for the picker to return. Its 8
            // bytes are what the avatar line later reports.
            var photo = Path.Combine(Path.GetTempPath(), "j40-avatar.jpg");
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 4, 0, 4, 0 });
            using (Settings(("MENU", AccountHub)))
            {
                OpenAccountHub();
                _app.Screen.Tap("Tài khoản");
                _app.See("== AccountDetailPage");
                _app.Screen.Photo(photo);
                _app.Screen.Tap("<f303>");
                _app.Screen.Type(EntryAfter("Email"), "j40@example.com");
                _app.Screen.Tap("<f030>");
                // Taps each "Allow" prompt that shows within two seconds, however many come,
                // before the image editor is expected.
                while (_app.Screen.WaitFor("\"Allow\"", 2000))
                    _app.Screen.Tap("Allow");
                _app.See("== EditImagePage");
                _app.Screen.Tap("Xác nhận");
                _app.See("image \"(8 bytes)\""); // the avatar is the picked photo
                _app.Screen.Tap("<f00c>");
                _app.See("Cập nhật thông tin thành công");

                // The email typed is read from the server's customer under the lock.
                lock (_app.Server.State)
                    Assert.Equal("j40@example.com", Me.Email);
                string saved = null;
                // The avatar is checked in the phone's last stored user, read on the main thread,
                // as the Base64 of the photo file's bytes.
                _app.OnMain(() => saved = UserDao.GetLastOrDefault().ProfileImageBase64);
                Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(photo)), saved);
            }
        }

        [Fact]
        public void J44_RetryReloadsTheHelpListOnceTheServerAnswersAgain()
        {
            _app.SignedIn();
            var route = Api.Route<GetCustomerHelperController>();
            // Replaces the help route's handler with one that throws, so the help page shows its
            // failure message.
            _app.Server.Api.On<GetCustomerHelperRequest>(route, r => throw new InvalidOperationException("down"));
            try
            {
                _app.Screen.Tap("<f0c9>");
                _app.Screen.Tap("Trợ giúp");
                _app.See("Chưa cập nhật được trợ giúp!");
            }
            finally
            {
                // Runs in finally, so News.Register is called again on the server's Api even if a
                // step above fails. The retry below then expects every seed helper's TitleVi.
                BelroZo.Server.News.Register(_app.Server.Api, _app.Server.State);
            }

            _app.Screen.Tap("Thử lại");
            foreach (var helper in _app.Server.State.Seed.Helpers)
                _app.See(helper.TitleVi);
        }

        [Fact]
        public void J59_TableSearchFindsASettingByItsValue()
        {
            _app.SignedIn();
            OpenDeveloperPage();
            _app.Screen.Tap("Kiểm tra dữ liệu database");
            _app.Screen.Tap("(ConfigParam)");
            _app.See("Nhập ký tự tìm kiếm");
            // The search term is the FEEDBACK_HOTLINE setting's value, and exactly one row must
            // match it.
            var hotline = _app.Server.State.Seed.Settings.First(s => s.Key == "FEEDBACK_HOTLINE");
            _app.Screen.Type(EntryAfter("=="), hotline.Value);
            // Rows are counted by their "item N:" markers in the rendered screen.
            var rows = Regex.Matches(_app.Screen.Render(), @"item \d+:").Count;
            Assert.Equal(1, rows);
            _app.Screen.Item(1);
            _app.See("Key | FEEDBACK_HOTLINE");
        }

        [Fact]
        public void J60_ApiPageShowsThePriceAnswer()
        {
            _app.SignedIn();
            OpenDeveloperPage();
            _app.Screen.Tap("Kiểm tra giao diện theo api");
            _app.Screen.Tap("CheckPriceAndSaleOffCode");
            _app.See("== PromotionPage");
            _app.Screen.Type(EntryAfter("=="), "BELROZO10");
            _app.Screen.Tap("<f00c>");
            _app.See("Thông tin trả về");
            // The asserts look only at text from "Thông tin trả về" onward, so matches earlier on
            // the page do not count.
            var answer = _app.Screen.Text.Substring(_app.Screen.Text.IndexOf("Thông tin trả về", StringComparison.Ordinal));
            Assert.Contains("\"SaleCodeStatus\"", answer);
            Assert.Contains("\"Valid\"", answer);
            Assert.Contains("\"BELROZO10\"", answer);
            // Expects a tappable value of at least five digits with no leading zero, which means
            // 10000 or more.
            Assert.Matches("\\(tap\\) \"[1-9][0-9]{4,}\"", answer);
        }

        [Fact]
        public void J32_GalteTixDashboardRouteTilesShowTheirImagesAndASlideTapOpensItsPage()
        {
            _app.SignedIn();
            using (Settings(("APP_THEME", GalteTixDashboard)))
            {
                _app.See("== HomeDashboardSfTabPageGalteTix");
                _app.See("Ưu đãi nổi bật");
                // The text before the "Ưu đãi nổi bật" heading holds the route tiles and the
                // slide.
                var before = _app.Screen.Text.Substring(0, _app.Screen.Text.IndexOf("Ưu đãi nổi bật", StringComparison.Ordinal));
                // each route tile shows the icon its route names, the slide its banner's image
                var icons = _app.Server.State.Seed.Routes.Select(r => Regex.Match(r.RouteJson, "ic_route_[a-z]+").Value);
                // The tiles must show, in seed order, the ic_route_ name found in each route's
                // RouteJson.
                Assert.Equal(icons, Regex.Matches(before, "item \\d+: \"image (ic_route_[a-z]+)\"").Select(m => m.Groups[1].Value));
                // The last item number before the heading is taken to be the slide.
                var slide = int.Parse(Regex.Matches(before, @"item (\d+):").Last().Groups[1].Value);
                // The banner's image and link pass through State.Expand before comparison, since
                // the screen shows the expanded form.
                Assert.Contains($"item {slide}: \"image {_app.Server.State.Expand(_app.Server.State.Seed.Advertises.Single().Image)}\"", before);
                _app.Screen.Item(slide);
                _app.See("== WebViewPage");
                Assert.Contains(_app.Server.State.Expand(_app.Server.State.Seed.Advertises.Single().LinkWeb), _app.Screen.Text);
                _app.Screen.Back();
            }
        }

        [Fact]
        public void J38_GalteTixMeTabShowsTheMemberQrAndThePerksOfItsRank()
        {
            _app.SignedIn();
            lock (_app.Server.State)
                Me.Points = 1500;
            using (Settings(("APP_THEME", GalteTixDashboard)))
            {
                _app.See("== HomeDashboardSfTabPageGalteTix");
                _app.Screen.Tap("Tôi");
                // With 1500 points, the Me tab shows "Bạc"; the perks checked below are those of
                // MemberRankEnum.Silver.
                _app.See("Bạc");
                // The member QR renders as an image whose text is "BZ" followed by the phone
                // number.
                Assert.Contains("image BZ" + AppFixture.Phone, _app.Screen.Text);
                _app.Screen.Tap("Quyền lợi hạng thẻ");
                var perks = _app.Server.State.Seed.Perks;
                _app.See(perks.First(p => p.Rank == MemberRankEnum.Silver).Text);
                // Perks of Silver and Bronze are listed and those of Gold are not.
                Assert.Contains(perks.First(p => p.Rank == MemberRankEnum.Bronze).Text, _app.Screen.Text);
                Assert.DoesNotContain(perks.First(p => p.Rank == MemberRankEnum.Gold).Text, _app.Screen.Text);
                _app.Screen.Back();
                // Leaves the dashboard on its "Trang chủ" tab.
                _app.Screen.Tap("Trang chủ");
            }
        }

        /// <summary>Signed in, the server's settings with these values (AppFixture.Settings).</summary>
        private IDisposable Settings(params (string Key, string Value)[] settings)
        {
            // Signs in before the settings change. The settings keep these values until the
            // returned object is disposed, as the using blocks here do.
            _app.SignedIn();
            return _app.Settings(settings);
        }

        /// <summary>The drawer's header opens the account hub when the menu holds no support items.</summary>
        private void OpenAccountHub()
        {
            // Expects the booking page first, so this helper fits the default home and not the
            // GalteTix dashboard.
            _app.See("== BookingPage");
            _app.Screen.Tap("<f0c9>");
            _app.Screen.Tap(AppFixture.Phone);
            _app.See("== AccountPage");
        }

        /// <summary>The developer's page, from About's version line and the developer password the server syncs (DEBUG).</summary>
        private void OpenDeveloperPage()
        {
            _app.Screen.Tap("<f0c9>");
            _app.Screen.Tap("Giới thiệu / Chia sẻ");
            _app.Screen.Tap("Phiên bản");
            _app.See("Nhập mật khẩu");
            // The password is the "password" field of the DEBUG setting's JSON in the server's
            // seed.
            _app.Screen.Type(EntryAfter("=="), (string)JObject.Parse(_app.Server.State.Seed.Settings.First(s => s.Key == "DEBUG").Value)["password"]);
            _app.Screen.Tap("Xác nhận");
            _app.See("== DeveloperPage");
        }

        /// <summary>The number of the first entry shown after the line holding this text.</summary>
        private int EntryAfter(string text)
        {
            var screen = _app.Screen.Render();
            // Searches from the first occurrence of the text. A text missing from the screen makes
            // IndexOf return −1, and Substring then throws.
            var rest = screen.Substring(screen.IndexOf(text, StringComparison.Ordinal));
            // Entries render as "[N] [entry]", and N of the first one after the text is returned;
            // for example, "[7] [entry]" gives 7.
            return int.Parse(Regex.Match(rest, @"\[(\d+)\] \[entry\]").Groups[1].Value);
        }
    }
}
