using System;
using System.Linq;
using BelroZo.Server;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.Model;
using Shared.Core.Constant;
using Shared.Core.StoragePreference;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace BelroZo.Tests.Jobs
{
    /// <summary>The jobs of the sign-in page, the drawer and the account pages: sign in, onboarding, language, log out,
    /// delete the account, refer friends, feedback, call the operator, the terms of use.</summary>
    [Collection(nameof(AppCollection))]
    public class AccountMenuJobTests
    {
        private readonly AppFixture _app;

        public AccountMenuJobTests(AppFixture app) => _app = app;

        private ServerState Server => _app.Server.State;

        private Screen Screen => _app.Screen;

        // J05: an unknown number is sent to registration with the number kept; a known one gets a code, and the code
        // opens the home page with the session the server now holds.
        [Fact]
        public void J05_SignInSendsAnUnknownNumberToRegistrationAndAKnownOneThroughItsCodeHome()
        {
            _app.SignedOut();
            Screen.Type(6, "0912000599");
            Screen.Tap("Tiếp tục");
            // The number typed is kept in the sign-up entry, and the server creates no customer
            // until registration.
            Assert.Contains("[entry] \"0912000599\"", _app.See("== SignUpPageV2 =="));
            Assert.Null(Server.Find("0912000599"));

            // Leaves the sign-up page for a fresh sign-in page.
            _app.SignedOut();
            Known("0912000501");
            Screen.Type(6, "0912000501");
            Screen.Tap("Tiếp tục");
            // The code page shows the number masked, keeping its last 7 digits.
            _app.See("***2000501");
            EnterCode("0912000501");
            Home();
            Assert.Equal("0912000501", SessionStore.User.Phone);
            Assert.Equal(Server.Find("0912000501").Password, SessionStore.User.Password);
        }

        // J03: the default partner has no slides (the overview goes straight on); GalteTix's, with the overview on,
        // follow the first code check, move to the dot tapped, and do not come back at the next sign-in.
        [Fact]
        public void J03_OnboardingSlidesShowOnceAfterTheFirstCode()
        {
            // Style 20 selects GalteTix's pages, and isOverView turns the slides on. Settings
            // restarts the app with both.
            WithSettings(() =>
            {
                try
                {
                    SignInOnGalteTix();
                    _app.See("== OverviewPage ==");
                    // The third dot moves to the third slide.
                    Screen.Item(3);
                    _app.See("image \"OnBoarding_03.png\"");
                    Screen.Tap("Bỏ qua");
                    Home("== HomeDashboardSfTabPageGalteTix ==");

                    // The second sign-in goes straight home: the slides show only once.
                    SignInOnGalteTix();
                    Home("== HomeDashboardSfTabPageGalteTix ==");
                }
                finally
                {
                    // the overview is no navigation page: the app cannot restart from it
                    if (Screen.Render().Contains("== OverviewPage =="))
                        Screen.Tap("Bỏ qua");
                }
            }, ("APP_THEME", "{\"style\": 20}"), (ConfigParam.AccountConfig, "{\"isOverView\": true}"));
        }

        // J08: the chosen language is kept and the app starts again in it.
        [Fact]
        public void J08_ChangingTheLanguageRestartsTheAppInIt()
        {
            _app.SignedIn();
            try
            {
                Screen.Tap("<f0c9>");
                Screen.Tap("Tiếng Việt");
                Screen.Tap("English");
                Screen.Tap("ĐỒNG Ý");
                // English home text: the app has started again in the new language.
                _app.See("Set end point");
                Assert.Equal(LocaleLanguage.English, SharedPreference.Language);
            }
            finally
            {
                // The fixture is shared and the other tests look for Vietnamese text, so the
                // language is set back even on failure.
                SharedPreference.Language = LocaleLanguage.Vietnamese;
                _app.Restart();
            }

            // Proves the app starts again in Vietnamese.
            _app.See("Chọn điểm đến");
        }

        // J41: logging out ends the session on the server, wipes the user and the places of past trips, and asks to sign in.
        [Fact]
        public void J41_LogOutEndsTheSessionAndWipesTheLocalData()
        {
            _app.SignedIn();
            // A place of a past trip, so the wipe has something to remove. The store is used on
            // the main thread.
            _app.OnMain(() => AddressHistoryDao.InsertAddressHistory(new Address
            {
                Lat = 21.0245f, Lng = 105.8412f, Name = "Ga Hà Nội", FormattedAddress = "120 Lê Duẩn, Văn Miếu, Đống Đa, Hà Nội"
            }));
            Screen.Tap("<f0c9>");
            Screen.Tap(AppFixture.Phone);
            Screen.Tap("Đăng xuất");
            Screen.Tap("ĐỒNG Ý");
            _app.See("== SignInPageV2 ==");

            // No password on the server means the session has ended there.
            Assert.Null(Server.Find(AppFixture.Phone).Password);
            _app.OnMain(() =>
            {
                Assert.Null(UserDao.GetLastOrDefault());
                Assert.Empty(AddressHistoryDao.GetAddressHistory());
            });
        }

        // J42: the store-review account (the one the delete button is offered to) deletes itself on the server.
        [Fact]
        public void J42_DeletingTheAccountRemovesItFromTheServer()
        {
            // Only this number is offered the delete button. It goes through the password setup
            // after its code.
            const string phone = DebugConfig.PhoneReview;
            Known(phone);
            _app.SignedOut();
            Screen.Type(6, phone);
            Screen.Tap("Tiếp tục");
            _app.See("== ValidateSmsV2Page ==");
            EnterCode(phone);
            _app.See("== SetupPasswordPage ==");
            Screen.Type(6, "matkhau9");
            Screen.Tap("XÁC NHẬN");
            Home();

            Screen.Tap("<f0c9>");
            Screen.Tap(phone);
            Screen.Tap("Xóa tài khoản");
            Screen.Tap("ĐỒNG Ý");
            _app.See("== SignInPageV2 ==");
            // The account is gone entirely, not just signed out.
            Assert.Null(Server.Find(phone));
        }

        // J43: with the account hub in the menu, "drive with us" opens the recruitment page and the profile shares the
        // customer's own referral code.
        [Fact]
        public void J43_ReferFriendsSharesTheOwnCodeAndDriverSignUpOpensItsPage()
        {
            WithSettings(() =>
            {
                _app.SignedIn();
                Screen.Tap("<f0c9>");
                Screen.Tap(AppFixture.Phone);
                _app.See("== AccountPage ==");
                Screen.Tap("Lái xe cùng");
                Assert.Equal(_app.Server.Url + "/Home/JoinDriver", DeviceState.OpenedUris.Last());

                // The first item opens the account's details.
                Screen.Item(1);
                _app.See("== AccountDetailPage ==");
                Screen.Tap("Mã giới thiệu");
                // The app adds to this list from its own thread.
                lock (DeviceState.Shared)
                    Assert.Equal(Server.Find(AppFixture.Phone).ReferCode, DeviceState.Shared.Last().Text);
            }, (ConfigParam.MenuConfig, "{\"IsSupportInMenu\": false}"));
        }

        // J45: the title and text typed reach the server.
        [Fact]
        public void J45_FeedbackSendsTheTitleAndTextTyped()
        {
            _app.SignedIn();
            Screen.Tap("<f0c9>");
            Screen.Tap("Góp ý");
            _app.See("== FeedBackPage ==");
            Screen.Type(2, "Xe sạch sẽ");
            Screen.Type(3, "Tài xế lịch sự, đón đúng giờ");
            Screen.Tap("GỬI GÓP Ý");
            _app.See("== BookingPage");

            // The server keeps a feedback as "title: text".
            Assert.Contains("Xe sạch sẽ: Tài xế lịch sự, đón đúng giờ", Server.Find(AppFixture.Phone).Feedbacks);
        }

        // J47: the drawer's switchboard dials the operator's hotline that the server's settings give.
        [Fact]
        public void J47_TheSwitchboardDialsTheHotlineOfTheServersSettings()
        {
            _app.SignedIn();
            Screen.Tap("<f0c9>");
            Screen.Tap("Tổng đài");

            // The number is whatever the seed's FEEDBACK_HOTLINE setting holds.
            Assert.Equal(Server.Seed.Settings.Single(c => c.Key == "FEEDBACK_HOTLINE").Value, DeviceState.DialedNumbers.Last());
        }

        // J48: the terms link of the sign-up page opens the policy page of the company's server.
        [Fact]
        public void J48_TermsOfUseOpensThePolicyPageOfTheServer()
        {
            _app.SignedOut();
            Screen.Tap("Đăng ký");
            _app.See("== SignUpPageV2 ==");
            // The label is matched with its leading space, as rendered.
            Screen.Tap(" Điều khoản sử dụng");

            Assert.Equal(_app.Server.Url + "/home/policy", DeviceState.OpenedUris.Last());
        }

        /// <summary>The server knows this number as an active customer.</summary>
        private void Known(string phone)
        {
            // Adds the customer only if missing, so a known one keeps its password. For
            // "0912000501": name "Khách 501", code "BZ000501".
            lock (Server)
                if (Server.Find(phone) == null)
                    Server.Customers[phone] = new Customer { Phone = phone, Name = "Khách " + phone.Substring(7), Active = true, ReferCode = "BZ" + phone.Substring(4) };
        }

        /// <summary>Signs out and in again on GalteTix's sign-in page (its overview follows the code).</summary>
        private void SignInOnGalteTix()
        {
            Known(AppFixture.Phone);
            // With no local user the restart lands on the sign-in page. Known makes the number go
            // to the code page, not registration.
            _app.OnMain(() => UserDao.DeleteAll());
            _app.Restart();
            _app.See("== SignInJalbeTorPage ==");
            // GalteTix's sign-in page has the number entry at 5, the default one at 6.
            Screen.Type(5, AppFixture.Phone);
            Screen.Tap("Đăng nhập");
            _app.See("== ValidateSmsV2Page ==");
            EnterCode(AppFixture.Phone);
        }

        /// <summary>Types the code the server sent to this number and confirms it.</summary>
        private void EnterCode(string phone)
        {
            var code = Server.Find(phone).SmsCode;
            for (var i = 0; i < code.Length; i++)
                Screen.Type(5 + i, code[i].ToString());
            Screen.Tap("XÁC NHẬN");
        }

        /// <summary>After a sign-in: allows the location if asked (the app's page, then the phone's), and waits for the home page.</summary>
        private void Home(string home = "== BookingPage")
        {
            // For up to 10 s, takes whichever location prompt shows, the phone's or the app's, in
            // any order. If home never comes, See fails with the screen shown.
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (DateTime.UtcNow < deadline && !Screen.Render().Contains(home))
                if (Screen.Text.Contains("[button] \"Allow\""))
                    Screen.Tap("Allow");
                else if (Screen.Text.Contains("== AlertLocationPermissionPage =="))
                    Screen.Tap("Cho phép");
                else
                    Screen.Wait(100);
            _app.See(home);
        }

        /// <summary>Runs the action with the server's settings at these values (AppFixture.Settings).</summary>
        private void WithSettings(Action action, params (string Key, string Value)[] settings)
        {
            // Disposing brings the old settings back and restarts the app, even when the action
            // throws.
            using (_app.Settings(settings))
                action();
        }
    }
}
