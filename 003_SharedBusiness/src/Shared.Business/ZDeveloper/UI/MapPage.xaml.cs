/*
 * A developer test page for the map. On appearing, it clears the map and places a start marker at
 * the session's current location, a fixed end marker and eight vehicle markers at hardcoded
 * coordinates, then centres the camera on the current location. One tap handler re-centres the
 * camera. The other clears the map and moves a single car marker along a fixed route, one step
 * every five seconds, and _isStart keeps a second run from starting while one is active. All
 * drawing goes through the one MapManager built around the page's map view in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Model;
using Shared.Core.Extender;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.ZDeveloper.UI
{
    public partial class MapPage
    {
        /// <summary>
        /// Set when a route animation starts and cleared in the last step's callback; while true,
        /// Move_OnTapped returns at once.
        /// </summary>
        bool _isStart;
        public MapManager MapManager { get; set; }

        public MapPage()
        {
            InitializeComponent();

            // MapManager is created after InitializeComponent because XMapView exists only once
            // the XAML has loaded.
            MapManager = new MapManager(XMapView.Map);
            MapManager.SetMyLocationEnabled(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Clearing first lets each appearance start from an empty map before the markers below
            // are drawn again.
            MapManager.Clear();

            MapManager.DrawStartMarker(new Address()
            {
                Lat = SessionStore.CurrentLat.Float(),
                Lng = SessionStore.CurrentLng.Float(),
            }, "StartMarker");
            MapManager.DrawEndMarker(new Address()
            {
                Lat = 20.970865.Float(),
                Lng = 105.827190.Float(),
            }, "EndMarker", null);

            // Each vehicle marker takes an icon, a position whose coordinates pass through
            // Float(), a name string and an empty final argument.
            MapManager.DrawVehicleMarker(Images.IcBikeNear, new Position(20.975132.Float(), 105.827426.Float()), "IcBikeNear", "");
            MapManager.DrawVehicleMarker(Images.IcCarSevenSeat, new Position(20.981985.Float(), 105.833734.Float()), "IcCarSevenSeat", "");
            MapManager.DrawVehicleMarker(Images.IcCarTracking, new Position(20.979180.Float(), 105.843476.Float()), "IcCarTraking", "");
            MapManager.DrawVehicleMarker(Images.IcContractCar, new Position(20.967511.Float(), 105.843218.Float()), "IcContractCar", "");
            MapManager.DrawVehicleMarker(Images.IcSmartCar, new Position(20.972838.Float(), 105.832476.Float()), "IcSmartCar", "");
            MapManager.DrawVehicleMarker(Images.IcTramCar, new Position(20.978335.Float(), 105.828652.Float()), "IcTramCar", "");
            MapManager.DrawVehicleMarker(Images.IcTruckCar, new Position(20.975105.Float(), 105.837149.Float()), "IcTruckCar", "");
            MapManager.DrawVehicleMarker(Images.IcVipCar, new Position(20.975105.Float(), 105.837149.Float()), "IcVipCar", "");

            MapManager.MoveCenterCamera(SessionStore.CurrentLat, SessionStore.CurrentLng);
        }

        void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            MapManager.MoveCenterCamera(SessionStore.CurrentLat, SessionStore.CurrentLng);
        }

        void Move_OnTapped(object sender, EventArgs e)
        {
            if (_isStart) return;
            _isStart = true;
            // Clearing here also removes the markers drawn in OnAppearing, so the moving car is
            // drawn on its own.
            MapManager.Clear();
            var locations = new List<Position>
            {
                new Position(20.974216, 105.846301),
                new Position(20.974466, 105.845453),
                new Position(20.975277, 105.845689),
                new Position(20.975958, 105.845914),
                new Position(20.976769, 105.843709),
                new Position(20.977445, 105.841923),
                new Position(20.976884, 105.841258),
                new Position(20.976994, 105.840952),
                new Position(20.978657, 105.840995),
                new Position(20.980630, 105.841043),
                new Position(20.982548, 105.841102),
                new Position(20.984152, 105.841130),
                new Position(20.985523, 105.841153),
                new Position(20.984560, 105.838867),
                new Position(20.983548, 105.836582),
                new Position(20.983007, 105.834844),
                new Position(20.984570, 105.834651),
                new Position(20.986153, 105.835112),
                new Position(20.987005, 105.835848),
                new Position(20.989449, 105.834367),
                new Position(20.991833, 105.832876),
                new Position(20.990771, 105.830870),
                new Position(20.989248, 105.830183),
                new Position(20.988006, 105.828477),
                new Position(20.986714, 105.829518),
                new Position(20.985402, 105.830602),
                new Position(20.984140, 105.830033),
                new Position(20.983727, 105.832129),
                new Position(20.983897, 105.834376),
                new Position(20.982861, 105.834591),
                new Position(20.982184, 105.832638),
                new Position(20.981673, 105.831249),
                new Position(20.981252, 105.830766),
                new Position(20.982068, 105.829403)
            };
            // The car starts at route point 0, so the timer's first step goes to index 1.
            var marker = MapManager.DrawVehicleMarker(Images.IcCarTracking, new Position(locations[0].Latitude.Float(), locations[0].Longitude.Float()),
                "IcCarTraking", "");
            // Without a marker there is nothing to animate, so no timer is created.
            if (marker == null) return;
            var tracking = new MarkerAnimation(marker);
            var iPosition = 1;
            // With AutoReset true, Elapsed fires every 5000 ms until the timer is closed; with 34
            // route points, a run takes 33 steps, about 165 seconds.
            var counter = new Timer()
            {
                AutoReset = true,
                Interval = 5000
            };
            counter.Elapsed += (o, args) =>
            {
                var newPosition = locations[iPosition];
                // The completion callback advances iPosition after each move. On the move to index
                // 33, ++iPosition gives 34, which equals locations.Count, so _isStart is reset and
                // the timer is closed.
                tracking.RotateAndMove(newPosition.Latitude, newPosition.Longitude, () =>
                {
                    if (++iPosition == locations.Count)
                    {
                        _isStart = false;
                        counter.Close();
                    }
                }, true);
            };
            counter.Start();
        }
    }
}
