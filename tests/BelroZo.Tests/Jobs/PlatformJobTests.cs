using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelroZo.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Business.GetWay;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Connect.Http.Sync.Model;
using Shared.Core;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Xunit;

namespace BelroZo.Tests.Jobs
{
    /// <summary>The platform's part of the jobs: pushes and the notification bar, the developer menu, the app's id in the
    /// store, the gateway's company list.</summary>
    [Collection(nameof(AppCollection))]
    public class PlatformJobTests
    {
        private readonly AppFixture _app;

        public PlatformJobTests(AppFixture app) => _app = app;

        /// <summary>The developer password, from the settings the server syncs (DEBUG).</summary>
        private string DeveloperPassword =>
            (string)JObject.Parse(_app.Server.State.Seed.Settings.First(s => s.Key == "DEBUG").Value)["password"];

        /// <summary>From the home page: the drawer's about page.</summary>
        private void About()
        {
            _app.Screen.Tap("<f0c9>");
            _app.Screen.Tap("Giới thiệu / Chia sẻ");
            _app.See("== AboutPage ==");
        }

        /// <summary>Taps the version line (on the sign-in or about page) and answers the password popup.</summary>
        private void Developer(string password)
        {
            _app.Screen.Tap("Phiên bản");
            _app.See("== popup EntryPopupPage ==");
            _app.Screen.Type(3, password);
            _app.Screen.Tap("Xác nhận");
        }

        [Fact]
        public void J28_PushedNewsAndFinishedTripShowInTheBarAndOpenTheirPages()
        {
            _app.SignedIn();
            _app.Restart(); // the home page starts the push listener again: a push is still opened once
            _app.See("== BookingPage");

            var link = _app.Server.Url + "/news/6";
            // The news push carries its link inside datas, which is itself a JSON string.
            _app.Screen.Push(JsonConvert.SerializeObject(new
            {
                title = "Ưu đãi tháng 6", body = "Giảm 20%", type = "3", datas = JsonConvert.SerializeObject(new { title = "Ưu đãi tháng 6", linkNotify = link })
            }));
            _app.See("notification \"Ưu đãi tháng 6\" Giảm 20%");
            _app.Screen.Tap("Ưu đãi tháng 6");
            Assert.Contains("web \"" + link + "\"", _app.See("== WebViewPage =="));
            Assert.DoesNotContain("notification \"Ưu đãi tháng 6\"", _app.Screen.Text);
            _app.Screen.Back();
            _app.See("== BookingPage");

            // The finished trip goes straight into the server's state so that the push's bookId
            // resolves. It is removed in finally, and its book time lies TotalSecond before now.
            var done = new Trip
            {
                BookCode = Guid.NewGuid().ToString(), Phone = AppFixture.Phone, CompanyId = 1, CarTypeId = 1, DriverCode = "D001",
                From = _app.Server.State.Seed.Trips[0].From, To = _app.Server.State.Seed.Trips[0].To, BookTime = ServerState.Now - 600,
                Status = Shared.Connect.Http.ApiHistory.HistoryStatus.SUCCESS, Fee = 45000, Distance = 2400, TotalSecond = 600
            };
            // The server's threads read the trip list, so it is changed only under the state's
            // lock.
            lock (_app.Server.State)
                _app.Server.State.Trips.Add(done);
            try
            {
                _app.Screen.Push(JsonConvert.SerializeObject(new
                {
                    title = "Chuyến đi đã hoàn thành", type = "4", datas = JsonConvert.SerializeObject(new { bookId = done.BookCode })
                }));
                _app.Screen.Tap("Chuyến đi đã hoàn thành");
                _app.See("== NotificationDetailPage ==");
                _app.See(_app.Server.State.Driver("D001").Name);
                Assert.Contains(done.To.FormattedAddress, _app.Screen.Text);
                _app.Screen.Back();
            }
            finally
            {
                lock (_app.Server.State)
                    _app.Server.State.Trips.Remove(done);
            }
        }

        [Fact]
        public void J57_DeveloperTestPushGoesToThePhonesTokenAndArrives()
        {
            _app.SignedIn();
            var token = CoreStore.Current.TokenFirebase;
            Assert.False(string.IsNullOrEmpty(token));
            // The developer push is addressed to the token the server holds, so this waits up to 5
            // s for the phone's token to reach it.
            Assert.True(SpinWait.SpinUntil(() => _app.Server.State.Find(AppFixture.Phone).DeviceToken == token, 5000));

            About();
            Developer(DeveloperPassword);
            _app.See("== DeveloperPage ==");
            _app.Screen.Tap("Chức năng tiện ích");
            _app.Screen.Tap("Hiện thị thông báo qua notification từ server");
            _app.Screen.Tap("HIỆN THÔNG BÁO");
            _app.See("Gửi thông báo thành công");

            // The last push the server queued is handed to the screen here, after its token is
            // checked to be the phone's.
            var push = _app.Server.State.Pushes.Last();
            Assert.Equal(token, push.Token);
            _app.Screen.Push(push.Json);
            _app.Screen.Tap("Test notification");
            Assert.Contains("web \"" + _app.Server.Url + "\"", _app.See("== WebViewPage =="));
            _app.SignedIn();
        }

        [Fact]
        public void J56_DeveloperMenuRefusesAWrongPasswordAndOpensWithTheServersOne()
        {
            _app.SignedIn();
            About();

            Developer(DeveloperPassword + "x");
            // See waits for the error and returns the screen, which must not have moved to the
            // developer page.
            Assert.DoesNotContain("== DeveloperPage ==", _app.See("Mật khẩu không đúng"));

            Developer(DeveloperPassword);
            _app.See("== DeveloperPage ==");
            _app.SignedIn();
        }

        [Fact]
        public void J46_RateTheAppOpensTheStorePageOfTheAppsId()
        {
            _app.SignedIn();
            About();

            _app.Screen.Tap("ĐÁNH GIÁ");

            Assert.Equal("market://details?id=" + DeviceState.PackageName, DeviceState.OpenedUris.Last());
            _app.Screen.Back();
        }

        [Fact]
        public void J58_TheTestServersCompaniesLoadAndChoosingOneRestartsAgainstIt()
        {
            // The version line is tapped on the sign-in page, so the job starts signed out.
            _app.SignedOut();
            try
            {
                Developer(DeveloperPassword);
                _app.Screen.Tap("Sử dụng server test");
                _app.Screen.Tap("KHỞI ĐỘNG LẠI");
                _app.See("== SignInPageV2 ==");
                // The restart drops back to the sign-in page, so the password is given again to
                // reach the domain list.
                Developer(DeveloperPassword);
                _app.Screen.Tap("Thay đổi domain");

                var test = _app.Server.State.Seed.Apps.Single(a => a.IsTest);
                _app.See("item 1: \"" + test.CompanyName + " | AppId: " + test.AndroidPackage);
                _app.Screen.Item(1);
                _app.See("== SignInPageV2 ==");

                Assert.Equal(test.AndroidPackage, SharedCache.AppId);
                Assert.Equal(test.CompanyName, HostRealmDao.GetDictionary()[HostRealmKey.CompanyMinor].CompanyName);
            }
            finally
            {
                // The test-server flag, the chosen app id and the Primary and Second resources are
                // reset on the main thread, so later jobs run against the normal server.
                _app.OnMain(() =>
                {
                    SharedCache.IsUseServerTest = false;
                    SharedCache.AppId = null;
                    ResValue.Remove("Primary");
                    ResValue.Remove("Second");
                });
                _app.SignedOut();
            }
        }

        [Fact]
        public void J35_TopUpGivesTheServersBillAndTheQrIsSavedOnThePhone()
        {
            _app.SignedIn();
            var state = _app.Server.State;
            var customer = state.Find(AppFixture.Phone);
            // The balance and payment count are kept, so finally can undo the top-up on the
            // server.
            var (balance, payments) = (customer.Balance, customer.Payments.Count);
            // the dashboard, whose account page has the member card
            try
            {
                // The theme is disposed at the end of the try block, before finally restores the
                // customer.
                using var dashboard = _app.Settings(("APP_THEME", "{\"style\": 4}"));
                _app.See("== HomeDashboardTabPage ==");
                _app.Screen.Tap(2); // the avatar
                _app.Screen.Tap("Thẻ thành viên");
                _app.Screen.Tap("Nạp tiền vào thẻ");
                _app.See("== WalletRechargePage ==");
                _app.Screen.Type(9, "120000");
                _app.Screen.Tap("THANH TOÁN QRPAY");

                // The bill is the note of the payment the top-up added, and the QR image and the
                // saved file are both named after it.
                var bill = customer.Payments.Last().Note;
                Assert.Contains("image \"" + _app.Server.Url + "/qr/" + bill + ".png\"", _app.See("120.000 ₫"));
                _app.Screen.Tap("LƯU ẢNH");
                var saved = _app.See("Lưu tại: ").Split('\n').First(l => l.Contains("Lưu tại: "));
                // 9 is the length of "Lưu tại: ", so the rest is the saved file's path.
                var path = saved.Substring(saved.IndexOf("Lưu tại: ") + 9).TrimEnd('"');
                Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), path);
                Assert.Contains(bill, File.ReadAllText(path));
            }
            finally
            {
                lock (state)
                {
                    customer.Balance = balance;
                    // Only the payments past the kept count are removed, which leaves earlier ones
                    // in place.
                    customer.Payments.RemoveRange(payments, customer.Payments.Count - payments);
                }
            }
        }

        [Theory]
        [InlineData("com.belrozo.customer.test", false, "BelroZo (test)")]
        [InlineData("BelroZo.Droid", true, "BelroZo (test)")]
        public async Task GatewayAnswersTheChosenPackageBeforeTheCompany(string package, bool useServerTest, string company)
        {
            var done = new TaskCompletionSource<string>();
            // One retry keeps a failed call short. TrySetResult lets only the first answer, error
            // or company, settle the task.
            await new CustomerSyncDomainController().SetUrl(_app.Server.Url).SetRetry(1)
                .OnSubscribe(new CustomerSyncDomainRequest { PackageName = package, CompanyId = 1, UseServerTest = useServerTest })
                .OnError((code, r) => done.TrySetResult("error " + code)).OnComplete(r => done.TrySetResult(r.CompanyName));

            // WaitAsync throws after 10 s if neither callback runs.
            Assert.Equal(company, await done.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        }
    }
}
