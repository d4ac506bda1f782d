using System.Linq;
using Shared.Business.Resources;
using Shared.Business.Storage.Dao;
using Shared.Data.RealmEntity;
using Xamarin.Essentials;
using Xunit;

namespace BelroZo.Tests.Jobs
{
    /// <summary>J04 (the location permission) and J33 (favourite places).</summary>
    [Collection(nameof(AppCollection))]
    public class PermissionAndPlacesTests
    {
        private const string Location = "android.permission.ACCESS_FINE_LOCATION";

        private readonly AppFixture _app;

        public PermissionAndPlacesTests(AppFixture app) => _app = app;

        /// <summary>J04: the user allows the location when the app asks; the phone keeps the answer, so the next start
        /// goes straight to the home page.</summary>
        [Fact]
        public void AllowedLocationLeadsHomeNowAndAtTheNextStart()
        {
            _app.SignedIn();
            DeviceState.SetPermission(PermissionStatus.Unknown, Location);
            _app.Restart();
            _app.See("== AlertLocationPermissionPage ==");

            _app.Screen.Tap("Cho phép");
            _app.See("Allow BelroZo to access this device's location?");
            _app.Screen.Tap("Allow");
            _app.See("== BookingPage");

            _app.Restart();
            _app.See("== BookingPage");
        }

        /// <summary>J04: a denied location is kept too: the app asks the user to allow it in the settings, and after a
        /// restart the system does not ask again; a location service switched off stops the start with its dialog.</summary>
        [Fact]
        public void DeniedLocationIsKeptAndTheSettingsAreOffered()
        {
            _app.SignedIn();
            try
            {
                DeviceState.SetPermission(PermissionStatus.Unknown, Location);
                _app.Restart();
                _app.See("== AlertLocationPermissionPage ==");
                _app.Screen.Tap("Cho phép");
                _app.Screen.Tap("Deny");
                _app.See(Strings.PermissionSettingsAlert);
                _app.Screen.Tap(Shared.Core.Resources.Strings.BtnSetting);
                Assert.Equal("settings:" + DeviceState.PackageName, DeviceState.OpenedUris.Last());

                _app.Restart();
                _app.See("== AlertLocationPermissionPage ==");
                _app.Screen.Tap("Cho phép");
                Assert.DoesNotContain("Allow BelroZo", _app.See(Strings.PermissionSettingsAlert));

                DeviceState.SetPermission(PermissionStatus.Granted, Location);
                DeviceState.LocationServiceEnabled = false;
                _app.Restart();
                _app.See(Strings.GpsNotEnabled);
            }
            finally
            {
                DeviceState.SetPermission(PermissionStatus.Granted, Location);
                DeviceState.LocationServiceEnabled = true;
            }
        }

        /// <summary>J33: the home place is set on the map, changed and deleted through its swipe items; the app's saved
        /// places follow.</summary>
        [Fact]
        public void HomePlaceIsSetOnTheMapChangedAndDeleted()
        {
            _app.SignedIn();
            _app.OnMain(() => AddressHistoryDao.Delete(AddressHistoryType.Home));
            var mall = _app.Server.State.Seed.Places.First(p => p.Name == "Times City");

            _app.Screen.Tap("Chọn điểm đến");
            _app.Screen.Tap("Nhà riêng");
            _app.Screen.Tap("<f276>");
            _app.See("== SearchAddressOnMapModal ==");
            _app.Screen.Map(21.0245, 105.8412);
            _app.See("Lê Duẩn");
            _app.Screen.Tap("Xác nhận");
            _app.See("== BookingPage");
            var home = AddressHistoryDao.GetHomeAddress();
            Assert.Equal((21.0245f, 105.8412f), (home.AddressLatitude, home.AddressLongitude));

            _app.Screen.Tap("Lê Duẩn");
            _app.Screen.Tap("<f044>");
            _app.Screen.Type(3, mall.Name);
            _app.See("item 1: \"" + mall.Name);
            _app.Screen.Item(1);
            _app.See("== BookingPage");
            home = AddressHistoryDao.GetHomeAddress();
            Assert.Equal(((float)mall.Lat, (float)mall.Lng), (home.AddressLatitude, home.AddressLongitude));

            _app.Screen.Tap(mall.Address);
            _app.Screen.Tap("<f2ed>");
            _app.See("Nhà riêng | Thêm địa chỉ");
            Assert.Null(AddressHistoryDao.GetHomeAddress());
            _app.Screen.Back();
        }
    }
}
