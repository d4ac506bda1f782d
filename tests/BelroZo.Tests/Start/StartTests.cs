using BelroZo.Tests.Jobs;
using Shared.Business.Storage.Dao;
using Xunit;

namespace BelroZo.Tests.Start
{
    /// <summary>J01: the app starts as the phone starts it (launcher, SplashActivity first, MainActivity) against the
    /// stand-in server; the load screen syncs the master data, and a phone with no account goes on to sign in.</summary>
    [Collection(nameof(AppCollection))]
    public class StartTests
    {
        private readonly AppFixture _app;

        public StartTests(AppFixture app) => _app = app;

        [Fact]
        public void LoadScreenSyncsTheServersCompaniesThenAsksToSignIn()
        {
            _app.SignedOut();

            Assert.Equal(_app.Server.State.Seed.Companies.Count, CompanyDao.All().Count);
        }

        [Fact]
        public void OfflineTheDialogOpensTheWifiSettingsAndTheStartGoesOnOnceBackOnline()
        {
            _app.SignedIn();
            _app.Screen.Network(false);
            try
            {
                _app.Restart();
                _app.Screen.Tap("CÀI ĐẶT");
                _app.See("== settings:wifi");
            }
            finally
            {
                // The network is restored even if a step fails, so later tests sharing this
                // fixture do not run offline.
                _app.Screen.Network(true);
            }
            // Leaving the wifi settings only once the network is back lets the start go on to
            // BookingPage.
            _app.Screen.Back();
            _app.See("== BookingPage");
        }
    }
}
