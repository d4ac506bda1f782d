/*
 * Provides the default load-screen behaviour that LoadScreenByG7 overrides: moving to the next
 * page, the gateway flag, reading version data and filling the booked trip's source address. Each
 * step works on the LoadScreenViewModel passed to the constructor and on shared state in
 * SessionStore and SharedCache.
 */
using System.Threading.Tasks;
using Shared.Business.Models.Extender;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Extender;
using Shared.Core.JLocation;
using Xamarin.Essentials;

namespace Shared.Business.Components.LoadApp
{
    public class LoadScreenByRalririx
    {
        protected LoadScreenViewModel _viewModel;

        public LoadScreenByRalririx(LoadScreenViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public virtual void ShowNextPage( User user)
        {
            _viewModel.ShowNextPage();
        }

        public virtual bool IsEnableGateWay => true;
        
        /// <summary>
        /// On the first launch of the current build, all stored version records are deleted and an
        /// empty VersionData is returned. Otherwise the last stored record is returned, or a new
        /// one if none exists.
        /// </summary>
        public virtual VersionData GetVersionData()
        {
            if (VersionTracking.IsFirstLaunchForCurrentBuild)
            {
                VersionDataDao.DeleteAll();
                return new VersionData();
            }
            else
            {
                return VersionDataDao.GetLastOrDefault() ?? new VersionData();
            }
        }

        /// <summary>
        /// When the position still reports IsOrigin and location permission is granted, this tries
        /// FuseLocationService first. It then sets SrcAddress to the cached last location if the
        /// position is still origin; otherwise it uses the current coordinates plus a geocoded
        /// formatted address.
        /// </summary>
        public virtual async Task UpdateSrcAddress()
        {
            ActiveBookedStore active = SessionStore.ActiveBooked;
            if (SessionStore.CurrentLocation.IsOrigin() && await PermissionUtils.IsLocationPermission())
            {
                var location = await FuseLocationService.GetLocationAsync(null);
                if (location != null)
                {
                    SessionStore.CurrentLocation = new Xamarin.Forms.GoogleMaps.Position(location.Latitude, location.Longitude);
                }
            }

            if (SessionStore.CurrentLocation.IsOrigin())
            {
                active.SrcAddress = new Models.BaAddress(SharedCache.LastLocation);
            }
            else
            {
                var o = await new GetAddressController()
                    .Post(new BaGeocodingRequest()
                    {
                        Lat = SessionStore.CurrentLat.Float(),
                        Lng = SessionStore.CurrentLng.Float(),
                    });
                // A null geocoding result falls back to the cached last location instead of
                // storing bare coordinates.
                if (o != null)
                {
                    active.SrcAddress = new Models.BaAddress()
                    {
                        Lat = SessionStore.CurrentLat.Float(),
                        Lng = SessionStore.CurrentLng.Float(),
                        FormattedAddress = UiUtils.GetAddress(o)
                    };
                }
                else
                {
                    active.SrcAddress = new Models.BaAddress(SharedCache.LastLocation);
                }
            }
        }
    }
}
