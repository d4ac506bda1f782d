using System.Collections.Generic;
using System.Linq;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Http.Sync.Model;
using Shared.Data.RealmEntity;
using Xamarin.Essentials;
using Xunit;

namespace BelroZo.Tests.Jobs
{
    /// <summary>J04 (the location permission) and J33 (favourite places).</summary>
    [Collection(nameof(AppCollection))]
    public class PermissionAndPlacesTests
    {
        internal const string Location = "android.permission.ACCESS_FINE_LOCATION";

        private readonly AppFixture _app;

        public PermissionAndPlacesTests(AppFixture app) => _app = app;

        /// <summary>J04: the user allows the location when the app asks; the phone keeps the answer, so the next start
        /// goes straight to the home page.</summary>
        [Fact]
        public void AllowedLocationLeadsHomeNowAndAtTheNextStart()
        {
            _app.SignedIn();
            // Unknown makes the app ask again at the restart.
            DeviceState.SetPermission(PermissionStatus.Unknown, Location);
            _app.Restart();
            _app.See("== AlertLocationPermissionPage ==");

            _app.Screen.Tap("Cho phép");
            // The system's own question comes only after the app's page has been accepted.
            _app.See("Allow BelroZo to access this device's location?");
            _app.Screen.Tap("Allow");
            _app.See("== BookingPage");

            _app.Restart();
            _app.See("== BookingPage");
        }

        /// <summary>J04: a denied location is kept too: the app asks the user to allow it in the settings, and after a
        /// restart the system does not ask again; a location service switched off stops the start with its dialog, whose
        /// settings page, once the user switches it on there and comes back, lets the start go on.</summary>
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
                // The settings button opens the app's own settings page, keyed by its package
                // name.
                Assert.Equal("settings:" + DeviceState.PackageName, DeviceState.OpenedUris.Last());

                _app.Restart();
                _app.See("== AlertLocationPermissionPage ==");
                _app.Screen.Tap("Cho phép");
                // After a restart the denied answer is kept, so the settings alert shows without
                // the system question.
                Assert.DoesNotContain("Allow BelroZo", _app.See(Strings.PermissionSettingsAlert));

                DeviceState.SetPermission(PermissionStatus.Granted, Location);
                DeviceState.LocationServiceEnabled = false;
                _app.Restart();
                _app.See(Strings.GpsNotEnabled);
                _app.Screen.Tap(Shared.Core.Resources.Strings.BtnSetting);
                _app.See("== settings:android.settings.LOCATION_SOURCE_SETTINGS ==");
                _app.Screen.LocationService(true);
                _app.Screen.Back();
                _app.See("== BookingPage");
            }
            finally
            {
                // The permission and the location service are restored in finally for the jobs
                // that follow.
                DeviceState.SetPermission(PermissionStatus.Granted, Location);
                DeviceState.LocationServiceEnabled = true;
            }
        }

        /// <summary>J33 (the CynoVan home): a favourite place is found by its modal's search, renamed and deleted in the
        /// same visit through its swipe items; the app's saved places follow.</summary>
        [Fact]
        public void FavouritePlaceIsFoundRenamedAndDeleted()
        {
            _app.SignedIn();
            // Earlier favourites are cleared, so the Single calls below see only this visit's
            // place.
            _app.OnMain(() => AddressHistoryDao.Delete(AddressHistoryType.Favourite));
            using (_app.Settings(("APP_THEME", "{\"style\": 64}")))
            {
                _app.See("== BookingPage");
                _app.Screen.Tap("Điểm ưa thích");
                _app.Screen.Tap("Thêm địa điểm ưa thích");
                _app.See("== AddFavouriteLocationModal ==");
                _app.Screen.Tap("<f5a0>");
                // 11 is the modal's search entry and 8 its name entry. These are element numbers,
                // so they move if the modal's layout changes.
                _app.Screen.Type(11, "Times City");
                _app.See("item 1: ");
                _app.Screen.Item(1);
                _app.See("Số 458, Minh Khai, Hai Bà Trưng");
                _app.Screen.Type(8, "Siêu thị");
                _app.Screen.Tap("Lưu điểm");
                _app.See("Siêu thị | Số 458, Minh Khai");
                var place = Favourites().Single();
                // The saved coordinates are those of the place picked from the search, as floats.
                Assert.Equal(("Siêu thị", 20.9953f, 105.8686f), (place.AddressName, place.AddressLatitude, place.AddressLongitude));

                // the next visit lists the saved place; its swipe items come before it: edit, then delete
                _app.Screen.Back();
                _app.Screen.Tap("Điểm ưa thích");
                // The swipe items are rendered just before their row: the row's number minus 2 is
                // edit, and minus 1 is delete.
                _app.Screen.Tap(Numbered("Siêu thị") - 2);
                _app.Screen.Type(8, "Times City");
                _app.Screen.Tap("Lưu điểm");
                _app.See("Times City | Số 458");
                Assert.Equal("Times City", Favourites().Single().AddressName);

                _app.Screen.Tap(Numbered("Times City | Số 458") - 1);
                Assert.DoesNotContain("Times City | Số 458", _app.Screen.Render());
                Assert.Empty(Favourites());
                _app.Screen.Back();
                _app.Screen.Tap("Điểm ưa thích");
                Assert.DoesNotContain("Times City | Số 458", _app.See("== HighlightLocationPage"));
            }
        }

        private static List<AddressHistory> Favourites() =>
            AddressHistoryDao.GetFavoriteAddressHistory().Where(p => p.AddressType == AddressHistoryType.Favourite).ToList();

        // the number of the element on screen that shows the text
        private int Numbered(string text)
        {
            // Only the first line holding the text counts, so the text has to be unique on screen.
            var line = _app.Screen.Render().Split('\n').First(l => l.Contains(text));
            // This reads the number between the line's first [ and ].
            return int.Parse(line.Substring(line.IndexOf('[') + 1, line.IndexOf(']') - line.IndexOf('[') - 1));
        }
    }
}
