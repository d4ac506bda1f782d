using System;
using System.Threading.Tasks;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;

namespace Shared.Core.JLocation
{
    /// <summary>
    /// The device location: one position on demand, or continuous updates through Current.
    /// </summary>
    public static class FuseLocationService
    {
        private const string LocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        private static readonly TimeSpan MaxWaitingGpsTime = TimeSpan.FromSeconds(10);
        private static readonly TimeSpan RepeatGpsTime = TimeSpan.FromMilliseconds(500);

        private static readonly Lazy<IFuseLocation> Singleton = new Lazy<IFuseLocation>(() => new FuseLocation());

        public static IFuseLocation Current => Singleton.Value;

        /// <summary>
        /// True when the app may use the location (the user allowed it while in use) and the phone's location
        /// service is on.
        /// </summary>
        public static async Task<bool> EnableGps()
        {
            return DeviceState.LocationServiceEnabled && await Current.IsLocationWhenInUse();
        }

        public static void OpenLocationSettings()
        {
            NativeHelperService.Current.OpenAppSetting(LocationSourceSettings, RequestCodeSetting.RequestGpsSettings);
        }

        /// <summary>
        /// The position of the location service, asking again until it has one or the timeout (none: ask once)
        /// has passed; null when there is none.
        /// </summary>
        public static async Task<Location> GetLocationAsync(TimeSpan? timeout = null)
        {
            var end = DateTime.UtcNow + (timeout ?? TimeSpan.Zero);
            while (true)
            {
                try
                {
                    var location = await Geolocation.GetLastKnownLocationAsync();
                    if (location != null || DateTime.UtcNow >= end)
                    {
                        return location;
                    }
                }
                catch (Exception e)
                {
                    Logger.Debug(nameof(GetLocationAsync), e.Message, e);
                    return null;
                }

                await Task.Delay(RepeatGpsTime);
            }
        }

        /// <summary>
        /// GetLocationAsync waiting up to the timeout (10 s by default) while a dialog tells the user the position
        /// is being found.
        /// </summary>
        public static async Task<Location> GetLocationWaitingAsync(TimeSpan? timeout = null)
        {
            await WaitDialog.Show(Strings.SWaitingConnectedGps);
            try
            {
                return await GetLocationAsync(timeout ?? MaxWaitingGpsTime);
            }
            finally
            {
                await WaitDialog.Dismiss();
            }
        }
    }
}
