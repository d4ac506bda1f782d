/*
 * Owns the nearby-car poller and the marker mover for the booking page's map, and pauses or
 * resumes polling as the network or the view changes. RequestNearCar creates or resets the
 * NearCarRealtime, resumes it and starts it with the companies of the active route. Each batch of
 * nearby cars can first give a minimum travel time to the pickup, then moves the car markers.
 * Pickup and destination come from the static SessionStore.ActiveBooked, which every instance
 * shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.Home.Confirm;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Connect.Http;
using Shared.Core.Widget;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Core.Network;
using Shared.Core.Utilities;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Business.Storage;
using Shared.Connect.Http.Core;
using Shared.Core.Extender;
using Xamarin.Essentials;
using Xamarin.Forms;
using Location = Xamarin.Essentials.Location;
using VehicleType = Shared.Business.Storage.Bo.VehicleType;
using Shared.Business.Components.Home.Main.Maps;

namespace Shared.Business.Components.Home.Book
{
    public class BookingSuperProcess : INetworkConnectionState
    {
        readonly VehicleMarkerProcess _vehicleMarkerProcess;
        /// <summary>
        /// This is static and read from SessionStore on every access, so all processes read and
        /// write the same booking.
        /// </summary>
        protected static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        private BookingPageViewModel BookingPageViewModel { get; set; }
        protected MapManager MapManager => BookingPageViewModel.MapManager;
        /// <summary>
        /// This stays null until the first RequestNearCar call, which is why the other members call
        /// it with ?.
        /// </summary>
        public NearCarRealtime NearCarRealtime { get; set; }

        public BookingSuperProcess(BookingPageViewModel bookingPageViewModel)
        {
            BookingPageViewModel = bookingPageViewModel;
            _vehicleMarkerProcess = new VehicleMarkerProcess(BookingPageViewModel.MapManager);
        }

        /// <summary>
        /// Khởi tạo luồng cập nhật xe xung quanh
        /// </summary>
        protected void RequestNearCar(Action<int> callback = null)
        {
            if (NearCarRealtime == null)
            {
                NearCarRealtime = new NearCarRealtime();
            }
            else
            {
                // An existing poller is reused: Destroy ends the previous run, then Resume and
                // Start begin a new one with the new callback.
                NearCarRealtime.Destroy();
            }

            NearCarRealtime.Resume();
            RetryNearCarRealtime(callback);
        }

        /// <summary>
        /// Tạm dừng gọi API lấy xe realtime
        /// </summary>
        public void StopNearCarRealtime()
        {
            NearCarRealtime?.Destroy();
        }

        /// <summary>
        /// Gọi API cập nhật thông tin xe
        /// </summary>
        private void RetryNearCarRealtime(Action<int> calcMinTime = null)
        {
            // CompaniesByActiveRoute is evaluated when Start is called, so a route change takes
            // effect through the next RequestNearCar.
            NearCarRealtime?.Start(carNears =>
            {
                CalcMinTimeNearCar(carNears, calcMinTime);
            }, BookingPageViewModel.NextFragment.CompaniesByActiveRoute);
        }

        private void CalcMinTimeNearCar(List<CarNear> carNears, Action<int> callback = null)
        {
            // The time is computed before the markers move. With no callback, only the markers are
            // updated.
            if (callback != null)
            {
                CalcNearestTimeToCar(carNears, callback);
            }
            _vehicleMarkerProcess.MoveNearCar(carNears);
        }

        private void CalcNearestTimeToCar(List<CarNear> carNears, Action<int> callback)
        {
            // An empty list reports 0. A car at the origin also counts as 0, and because the
            // minimum is taken, one such car makes the whole result 0.
            int time = 0;
            if (!carNears.Empty())
            {
                time = carNears.Min(near =>
                {
                    if (Utils.IsOrigin(near.Lat, near.Lng))
                    {
                        return 0;
                    }

                    //Kilomet
                    double position = Location.CalculateDistance(
                        ActiveBooked.SrcAddress.Lat,
                        ActiveBooked.SrcAddress.Lng,
                        near.Lat,
                        near.Lng,
                        DistanceUnits.Kilometers
                    ) * 1000;

                    // The distance is converted from kilometres to metres before CalcMovingTime,
                    // so a car 1.5 km away passes 1500.
                    return position.CalcMovingTime();
                });
            }

            callback.Invoke(time);
        }

        public void ClearDstAddress(Action action = null)
        {
            // The end marker is removed before the store's destination is reset, and the caller's
            // action runs last.
            MapManager.RemoveEndMarker();
            ActiveBooked.ResetDstAddress();

            action?.Invoke();
        }

        public void OnEnableNetState()
        {
            // The network and appearance hooks only pause or resume an existing poller. They never
            // create one.
            NearCarRealtime?.Resume();
        }

        public void OnDisableNetState()
        {
            NearCarRealtime?.Pause();
        }

        public void OnAppearView()
        {
            NearCarRealtime?.Resume();
        }

        public void OnDisappearView()
        {
            NearCarRealtime?.Pause();
        }
    }
}
