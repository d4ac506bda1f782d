/*
 * Hosts a Google map inside a Grid and animates vehicle markers on it. MapView builds the initial
 * camera from two bindable properties and hands the map to a MapManager, which the other classes
 * use to add, find and remove pins. VehicleMarkerProcess takes each list of nearby cars and
 * removes vehicle pins whose plate is gone. It animates the pins that remain and draws pins for
 * new plates, keeping one MarkerAnimation per plate in MapManager.MarkerAnimations. In stream
 * mode, icons come from a static per-car-type cache of MarkerResource entries that downloads
 * remote images.
 */
using Shared.Business.Config;
using Shared.Core.Log;
using Shared.Core.Extender;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using System.Collections.Generic;
using FFImageLoading;
using System.Threading.Tasks;
using Shared.Connect.Controller.Core;
using static Shared.Business.Components.Home.Main.BookingUtils;
using Xamarin.Essentials;
using Shared.Business.Components.Home.Main.Maps.AndroidMap;
using Map = Xamarin.Forms.GoogleMaps.Map;

namespace Shared.Business.Components.Home.Main.Maps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MapView : Grid
    {
        public static readonly BindableProperty InitialPositionProperty =
            BindableProperty.Create(nameof(InitialPosition),
                typeof(Position),
                typeof(MapView),
                Constants.DefaultLocation,
                BindingMode.TwoWay);

        /// <summary>
        /// Default zoom is 13. Together with InitialPosition it forms the map's
        /// InitialCameraUpdate.
        /// </summary>
        public static readonly BindableProperty InitialZoomProperty =
            BindableProperty.Create(nameof(InitialZoom),
                typeof(double),
                typeof(MapView),
                13.0D,
                BindingMode.OneWay);

        public MapManager MapManager { get; private set; }

        public MapView()
        {
            InitializeComponent();

            // Built from the default property values at this point, because values set in XAML
            // arrive after the constructor; OnPropertyChanged rebuilds it when they do.
            Map.InitialCameraUpdate =
                CameraUpdateFactory.NewPositionZoom(InitialPosition, InitialZoom);

            // VehicleMarkerProcess receives this MapManager to draw, find and remove pins on the
            // XAML map.
            MapManager = new MapManager(Map);

            MapManager.SetMyLocationEnabled(true);
        }

        /// <summary>
        /// XMap is the map element named in the XAML.
        /// </summary>
        public Map Map => XMap; 

        /// <summary>
        /// Lets XAML give the position as text such as "10.5, 106.7", which PositionConverter
        /// parses.
        /// </summary>
        [TypeConverter(typeof(PositionConverter))]
        public Position InitialPosition
        {
            get => (Position)GetValue(InitialPositionProperty);
            set => SetValue(InitialPositionProperty, value);
        }

        public double InitialZoom
        {
            get => (double)GetValue(InitialZoomProperty);
            set => SetValue(InitialZoomProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // A change to either property alone moves the camera, so both are read again and the
            // update is rebuilt from the current pair.
            if (propertyName == InitialPositionProperty.PropertyName ||
                propertyName == InitialZoomProperty.PropertyName)
            {
                Map.InitialCameraUpdate =
                        CameraUpdateFactory.NewPositionZoom(InitialPosition, InitialZoom);
            }
        }
    }

    public sealed class PositionConverter : TypeConverter
    {
        /// <summary>
        /// Reports convertibility only from the Position type itself; text input goes through
        /// ConvertFromInvariantString.
        /// </summary>
        public override bool CanConvertFrom(System.Type sourceType)
        {
            return sourceType == typeof(Position);
        }

        public override object ConvertFromInvariantString(string value)
        {
            var exeptionText = value + " is invalid format. Expects are \"lat, lon\"";

            // Needs at least two comma-separated parts, and every part must parse as a double in
            // invariant culture; NumberStyles.Any allows the space after the comma. Parts beyond
            // the second are parsed but ignored, so "10.5, 106.7, 3" gives Position(10.5, 106.7),
            // while "10.5" or "10.5, x" throws ArgumentException.
            var args = value.Split(',');

            if (args.Length < 2)
            {
                throw new System.ArgumentException(exeptionText);
            }

            var doubles = new List<double>();

            foreach (var arg in args)
            {
                if (!double.TryParse(arg, System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out double result))
                {
                    throw new System.ArgumentException(exeptionText);
                }

                doubles.Add(result);
            }

            return new Position(doubles[0], doubles[1]);
        }
    }

    /// <summary>
    /// Fixes the model type to int so MapManager.MarkerAnimations and VehicleMarkerProcess can use
    /// the non-generic name.
    /// </summary>
    public class MarkerAnimation : MarkerAnimation<int>
    {
        public MarkerAnimation(Pin pin) : base(pin)
        {

        }
    }

    /// <summary>
    /// Animates one pin toward new coordinates. RotateAndMove filters updates, turns the pin toward
    /// the target in timer steps, then slides it there, adding trail points to Polyline when one is
    /// set. StopMove halts both timers at their next tick.
    /// </summary>
    public class MarkerAnimation<T>
    {
        private DateTime LastAnimTime { get; set; }

        #region Paremeters
        private const double MaxRotateStep = 10.0D;
        private const int MarkerRotateTimeStep = 100;

        private const int MaxMoveStep = 30;
        private const int MarkerMoveTimeStep = 100;
        private const int MarkerMoveTime = 3000;

        private const int TotalAnimationTime = 4000;
        private const int MinDistanceToMove = 5;

        /// <summary>
        /// Accumulated latitude and longitude change that CanMove requires before an update is
        /// animated; the totals carry over between rejected calls.
        /// </summary>
        private const float MinDeltaLatLngCanMove = 0.0001f;
        private double _deltaLat;
        private double _deltaLng;
        #endregion

        /// <summary>
        /// Checked on every timer tick; StopMove sets it and each accepted RotateAndMove clears it.
        /// </summary>
        private bool _isStopMove;

        /// <summary>
        /// Counts consecutive updates rejected by CanMove; HasMoveCenterMap reads and resets it.
        /// </summary>
        private int _countNotMove;

        private Pin Pin { get; }

        public T Model { get; set; }

        public Polyline Polyline { get; set; }

        public MarkerAnimation(Pin pin)
        {
            Pin = pin;
        }

        /// <summary>
        /// Returns true once ten consecutive updates have been too small to move the pin, and
        /// resets the count so the next true needs ten more. CanMove resets the counter itself
        /// after it passes 10, so true is only seen between the 10th and 11th rejected update.
        /// </summary>
        public bool HasMoveCenterMap()
        {
            if (_countNotMove < 10)
            {
                return false;
            }

            _countNotMove = 0;
            return true;
        }

        /// <summary>
        /// Same as the parameterless overload with a caller-chosen threshold. A max above 10 is
        /// never reached, because CanMove resets the counter as soon as it hits 11.
        /// </summary>
        public bool HasMoveCenterMap(int max)
        {
            if (_countNotMove < max)
            {
                return false;
            }

            _countNotMove = 0;

            return true;
        }

        public void RotateAndMove(double latitude, double longitude,
            Action finishAction = null, bool isEnableRotate = true)
        {
            // A zero latitude or longitude is treated as no position, and a missing pin leaves
            // nothing to animate.
            if (Pin == null || latitude == 0 || longitude == 0)
            {
                return;
            }

            // Any call less than TotalAnimationTime (4000 ms) after LastAnimTime is dropped
            // without touching the pin.
            var diff = DateTime.Now.Subtract(LastAnimTime);

            if (diff.TotalMilliseconds < TotalAnimationTime)
            {
                return;
            }

            // CanMove also updates the accumulated deltas and the no-move counter, so it runs only
            // after the cheaper checks pass.
            if (!CanMove(latitude, longitude))
            {
                return;
            }

            _isStopMove = false;

            // With rotation enabled, Move starts only from Rotate's completion callback, so the
            // pin turns first and then slides. Rotate skips that callback only when the pin
            // already sits at the target, where Move would do nothing anyway.
            if (isEnableRotate)
            {

                Rotate(latitude, longitude, () =>
                {
                    Move(latitude, longitude, finishAction);
                });

                return;
            };

            Move(latitude, longitude, finishAction);
        }

        public void Rotate(double latitude, double longitude, Action callback = null)
        {
            // If the pin is already at the target, this returns without invoking callback.
            if (Pin == null || Pin.Position.Latitude == latitude && Pin.Position.Longitude == longitude)
            {
                return;
            }

            var mRotateIndex = 0;
            // Heading from the pin's current position to the target. A heading of exactly 0 skips
            // the turn and goes straight to the callback.
            var bearing = GeoHelper.ComputeHeading(Pin.Position.Latitude, Pin.Position.Longitude, latitude, longitude);

            if (bearing == 0)
            {
                callback?.Invoke();
                return;
            }

            // deltaAngle and startRotation are fixed before the timer starts, so every tick
            // computes from the same starting point rather than from the pin's rotation at that
            // moment.
            var deltaAngle = GeoHelper.GetRotaion(Pin.Rotation, bearing);
            var startRotation = Pin.Rotation;

            Device.StartTimer(TimeSpan.FromMilliseconds(MarkerRotateTimeStep), () =>
            {
                if (_isStopMove)
                {
                    return false;
                }

                // The step fraction goes 0/10, 1/10 up to 10/10 over eleven 100 ms ticks. After
                // the tick that applies 1.0 the index becomes 11 and exceeds MaxRotateStep, so the
                // callback fires about 1.1 s after the start.
                var v = GeoHelper.ComputeRotation(mRotateIndex * 1.0f / MaxRotateStep, startRotation, deltaAngle);

                mRotateIndex++;

                try
                {
                    // A failure setting the rotation is only logged; the sequence continues and
                    // the callback still runs.
                    Pin.Rotation = (float)v;
                }
                catch (Exception x)
                {
                    Logger.Debug(x);
                }

                // Returning true makes Device.StartTimer schedule another tick; returning false
                // ends the timer.
                if (mRotateIndex <= MaxRotateStep)
                {
                    return true;
                }

                callback?.Invoke();

                return false;
            });
        }

        private void Move(double latitude, double longitude, Action finishAction)
        {
            // A pin already at the target returns at once, and finishAction is not called.
            if (Pin.Position.Latitude == latitude)
            {
                if (Pin.Position.Longitude == longitude)
                {
                    return;
                }
            }

            var mMoveIndex = 0.0D;

            double t;
            double v;

            var elapsed = 0.0D;

            // Remembers where the polyline ended so the per-tick points added below can be
            // stripped afterwards.
            var indexPolyline = Polyline?.Positions.Count ?? 0;

            Device.StartTimer(TimeSpan.FromMilliseconds(MarkerMoveTimeStep), () =>
            {
                if (_isStopMove)
                {
                    return false;
                }

                elapsed += MarkerMoveTimeStep;

                // t = elapsed / 3000 ms, so tick n gives t = n/30. t reaches 1.0 on tick 30, and
                // the final tick 31 uses 31/30 before the timer stops.
                t = elapsed / MarkerMoveTime;
                v = GeoHelper.GetInterpolation(t);

                mMoveIndex++;

                try
                {
                    // Interpolates from the pin's current position, which earlier ticks have
                    // already moved, rather than from where the move began.
                    var position = GeoHelper.Interpolate(v, new Position(Pin.Position.Latitude, Pin.Position.Longitude), latitude, longitude);

                    Pin.Position = new Position(position.Latitude, position.Longitude);

                    Polyline?.Positions.Add(Pin.Position);
                }
                catch (Exception x)
                {
                    Logger.Debug(x);
                }

                if (mMoveIndex <= MaxMoveStep)
                {
                    return true;
                }

                // Replaces the intermediate trail points with one point at the final position. For
                // example, a 5-point polyline grows to 36 over 31 ticks, is trimmed back to 5, and
                // ends at 6.
                if (Polyline != null)
                {
                    for (var i = Polyline.Positions.Count - 1; i >= indexPolyline; i--)
                    {
                        Polyline.Positions.RemoveAt(i);
                    }

                    Polyline.Positions.Add(Pin.Position);
                }

                finishAction?.Invoke();

                return false;
            });
        }

        /// <summary>
        /// Accepts an update in one of three cases: the accumulated latitude change passes 0.0001,
        /// the accumulated longitude change does, or the update is the 11th consecutive rejection.
        /// For example, three updates each 0.00004 away in latitude add up to 0.00012, so the third
        /// one moves the pin. Only the axis that passed is reset, and longitude is not accumulated
        /// on calls where latitude passes.
        /// </summary>
        private bool CanMove(double latitude, double longitude)
        {
            _deltaLat += Math.Abs(Pin.Position.Latitude - latitude);

            if (_deltaLat > MinDeltaLatLngCanMove)
            {
                _countNotMove = 0;
                _deltaLat = 0;

                return true;
            }

            _deltaLng += Math.Abs(Pin.Position.Longitude - longitude);

            if (_deltaLng > MinDeltaLatLngCanMove)
            {
                _countNotMove = 0;
                _deltaLng = 0;

                return true;
            }

            _countNotMove++;

            if (_countNotMove > 10)
            {
                _countNotMove = 0;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes effect at the next timer tick; the callbacks of a stopped rotation or move never
        /// run.
        /// </summary>
        public void StopMove()
        {
            _isStopMove = true;
        }
    }

    /// <summary>
    /// Icon cache entry for one car type. LocalImage is the bundled image, UrlImage and Stream hold
    /// the remote icon, and RetryNumber and Requesting control whether a new download starts.
    /// </summary>
    public class MarkerResource
    {
        public CarTypeIconIndex Id { get; set; }

        public byte[] Stream { get; set; }

        public string LocalImage { get; set; }

        public string UrlImage { get; set; }

        public int RetryNumber { get; set; }

        public bool Requesting { get; set; }

        /// <summary>
        /// True once downloaded bytes exist or a URL has been assigned; RequestIcon uses this to
        /// decide whether to build a URL.
        /// </summary>
        public bool IsUrlImage() => Stream != null || !string.IsNullOrWhiteSpace(UrlImage);
    }

    /// <summary>
    /// Tag object placed on pins in stream mode; MoveNearCarByStream reads it back with CastObject
    /// to match pins to plates.
    /// </summary>
    public class PinTag {

        public CarTypeIconIndex IconIndex { get; set; }

        public string VehiclePlate { get; set; }

        public bool IsStream { get; set; }
    }

    public class VehicleMarkerProcess
    {
        /// <summary>
        /// Static, so the cache and its download state are shared by every VehicleMarkerProcess and
        /// by the static InitMarkerResource overload.
        /// </summary>
        static IDictionary<CarTypeIconIndex, MarkerResource> _markerResources;

        private MapManager MapManager { get; }

        BookingPageConfig BookingConfig { get; set; }

        public VehicleMarkerProcess(MapManager mapManager)
        {
            MapManager = mapManager;

            BookingConfig = ConfigParam.GetBookingPageConfig();

            InitMarkerResource();
        }

        /// <summary>
        /// Fetches the remote icon for one car type ahead of time. It does nothing unless the
        /// booking config enables stream icons, and it skips the download when IconLink is blank.
        /// The URL is IconOnMapUrl formatted with IconLink and the numeric index.
        /// </summary>
        public static async Task InitMarkerResource(CarTypeIconIndex index)
        {
            var bookingConfig = ConfigParam.GetBookingPageConfig();

            if (!bookingConfig.IsIconStream)
            {
                return;
            }

            InitMarkerResource();

            if (!string.IsNullOrWhiteSpace(bookingConfig.IconLink))
            {
                var markerResource = _markerResources.TryGet(index);

                markerResource.UrlImage = string.Format(ConfigSystem.IconOnMapUrl, bookingConfig.IconLink, (int)index);

                await DownloadIcon(markerResource);
            }
        }
        /// <summary>
        /// Creates the cache on first use and fills it from MapCarIcon only while it is empty, so
        /// later calls keep existing entries and their download state.
        /// </summary>
        static void InitMarkerResource()
        {
            if (_markerResources == null)
            {
                _markerResources = new Dictionary<CarTypeIconIndex, MarkerResource>();

            }

            if (!_markerResources.Empty())
            {
                return;
            }

            foreach (var markerResource in MapCarIcon)
            {
                _markerResources.Put(markerResource.Key, new MarkerResource
                {
                    Id = markerResource.Key,
                    LocalImage = markerResource.Value
                });
            }
        }

        /// <summary>
        /// Out-of-range types fall back to 1: 0, -2 and 10 all become type 1, while 1 to 9 are used
        /// as given.
        /// </summary>
        MarkerResource RequestIcon(int type)
        {
            if (type <= 0 || type > 9)
            {
                type = 1;
            }

            var markerResource = _markerResources.TryGet((CarTypeIconIndex)type);

            // Builds the remote URL only when the entry has neither bytes nor a URL yet.
            if (!markerResource.IsUrlImage())
            {
                markerResource.UrlImage = string.Format(ConfigSystem.IconOnMapUrl, BookingConfig.IconLink, type);

            }

            // No new download starts once bytes are cached, while one is in flight, or after three
            // failed attempts. RetryNumber resets to 0 only after a success.
            if (markerResource.Stream != null || markerResource.Requesting || markerResource.RetryNumber >= 3)
            {
                return markerResource;
            }

            // Set before dispatching, so a second call for the same type before the download ends
            // returns without starting another.
            markerResource.Requesting = true;

            // The download runs later on the main thread, so the caller gets the entry
            // immediately, possibly before Stream is set.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await DownloadIcon(markerResource);
            });

            return markerResource;
        }

        static async Task DownloadIcon(MarkerResource markerResource)
        {
            // Uses a 5000 ms timeout. Errors count toward the three-attempt limit in RequestIcon,
            // and the finish callback clears Requesting so a later call can retry.
            await new Connect.Controller.Core.HttpDownloadAction()
                .SetUrl(markerResource.UrlImage)
                .SetTimeout(5000)
                .OnError((code, response) =>
                {
                    markerResource.RetryNumber++;
                })
                .OnFinish(() =>
                {
                    markerResource.Requesting = false;
                })
                .OnComplete(response =>
                {
                    markerResource.RetryNumber = 0;

                    markerResource.Stream = response.Stream;
                });
        }

        /// <summary>
        /// The config flag selects the mode. Resource mode tags pins with the plate string and uses
        /// named icons; stream mode tags them with PinTag and uses cached icon resources.
        /// </summary>
        public void MoveNearCar(List<Connect.Http.CarNear> carNears)
        {
            if (BookingConfig.IsIconStream)
            {
                MoveNearCarByStream(carNears);

                return;
            }

            MoveNearCarByResource(carNears);
        }

        void MoveNearCarByResource(List<Connect.Http.CarNear> carNears)
        {
            // An empty list removes every vehicle pin and starts a fresh animation map.
            if (carNears.Empty())
            {
                MapManager.ClearVehicleMarkers();

                MapManager.MarkerAnimations = new Dictionary<string, MarkerAnimation>();
            }
            else
            {
                // The first pass removes vehicle pins whose plate is no longer in the list;
                // vehicle pins with a blank tag are left in place.
                foreach (var pin in MapManager.Markers)
                {
                    if (pin.Type != PinType.VehicleMarker)
                    {
                        continue;
                    }

                    var vehiclePlate = pin.Tag?.ToString();

                    if (string.IsNullOrWhiteSpace(vehiclePlate))
                    {
                        continue;
                    }

                    var vehicleIndex = carNears.FindIndex(carNear =>
                    {
                        return carNear.VehiclePlate == vehiclePlate;
                    });

                    if (vehicleIndex != -1)
                    {
                        continue;
                    }

                    MapManager.RemoveMarker(pin);

                    MapManager.MarkerAnimations.Remove(vehiclePlate);
                }

                // The second pass animates a pin already tagged with this plate to the new
                // coordinates on the main thread; otherwise it draws a new pin.
                foreach (var carNear in carNears)
                {
                    { //update vehicle
                        var pin = MapManager.Markers.FirstOrDefault(pin =>
                        {
                            return !string.IsNullOrWhiteSpace(pin.Tag?.ToString())
                            && carNear.VehiclePlate == pin.Tag.ToString()
                            && pin.Type == PinType.VehicleMarker;
                        });

                        if (pin != null)
                        {

                            Device.BeginInvokeOnMainThread(() =>
                            {
                                var markerAnimation = MapManager.MarkerAnimations.TryGet(pin.Tag.ToString());

                                // If the plate has no animation entry, the pin stays where it is.
                                markerAnimation?.RotateAndMove(carNear.Lat, carNear.Lng, () => { });
                            });

                            continue;
                        }
                    }

                    { //new vehicle
                        // The pin id carries the plate only when the config enables the plate info
                        // window. The tag always carries it and becomes the key of the new
                        // animation entry.
                        var vehiclePin = MapManager.DrawVehicleMarker(
                            iconName: IcOnMap(carNear.CarType),
                            position: new Position(carNear.Lat, carNear.Lng),
                            id: BookingConfig.IsInfoWindowPlate ? carNear.VehiclePlate : string.Empty,
                            tag: carNear.VehiclePlate);

                        if (vehiclePin != null)
                        {
                            MapManager.MarkerAnimations.Put(vehiclePin.Tag.ToString(), new MarkerAnimation(vehiclePin));
                        }
                    }
                }
            }
        }
        void MoveNearCarByStream(List<Connect.Http.CarNear> carNears)
        {
            // A null or empty list clears all vehicle pins and animations, as in resource mode.
            if (carNears == null || carNears.Count == 0)
            {
                MapManager.ClearVehicleMarkers();

                MapManager.MarkerAnimations = new Dictionary<string, MarkerAnimation>();
            }
            else
            {
                foreach (var pin in MapManager.Markers)
                {
                    if (pin.Type != PinType.VehicleMarker)
                    {
                        continue;
                    }

                    var pinTag = pin.Tag?.CastObject<PinTag>();

                    if (string.IsNullOrWhiteSpace(pinTag?.VehiclePlate))
                    {
                        continue;
                    }

                    var vehicleIndex = carNears.FindIndex(carNear =>
                    {
                        return carNear.VehiclePlate == pinTag.VehiclePlate;
                    });

                    if (vehicleIndex != -1)
                    {
                        continue;
                    }

                    RemoveVehicleMarkerByResource(pin);
                }

                foreach (var carNear in carNears)
                {
                    // Each tag is read as a PinTag for matching; a pin with a null tag is skipped.
                    var pin = MapManager.Markers.FirstOrDefault(pin =>

                        pin.Tag != null &&
                        carNear.VehiclePlate == pin.Tag.CastObject<PinTag>().VehiclePlate &&
                        pin.Type == PinType.VehicleMarker);

                    if (pin != null)
                    {
                        var pinTag = pin.Tag.CastObject<PinTag>();

                        // Only pins whose tag has IsStream set are animated. Any other matching
                        // pin is removed and drawn again through DrawVehicleMarkerByResource,
                        // which asks RequestIcon for the icon again.
                        if (pinTag.IsStream)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                var markerAnimation = MapManager.MarkerAnimations.TryGet(pinTag.VehiclePlate);

                                markerAnimation?.RotateAndMove(carNear.Lat, carNear.Lng, () => { });
                            });
                        }
                        else
                        {
                            RemoveVehicleMarkerByResource(pin);

                            DrawVehicleMarkerByResource(carNear);
                        }
                    }
                    else
                    {
                        DrawVehicleMarkerByResource(carNear);
                    }
                }
            }
        }

        void DrawVehicleMarkerByResource(Connect.Http.CarNear carNear)
        {
            // IconIndex takes CarType unchanged, while RequestIcon maps values outside 1 to 9 to
            // 1.
            var pinTag = new PinTag
            {
                VehiclePlate = carNear.VehiclePlate,
                IconIndex = (CarTypeIconIndex)carNear.CarType,
            };

            var vehiclePin = MapManager.DrawVehicleMarkerByResource(
                resource: RequestIcon(carNear.CarType),
                position: new Position(carNear.Lat, carNear.Lng),
                id: BookingConfig.IsInfoWindowPlate ? carNear.VehiclePlate : string.Empty,
                tag: pinTag);

            if (vehiclePin != null)
            {
                // Keyed by plate, which matches the PinTag lookups in MoveNearCarByStream and
                // RemoveVehicleMarkerByResource.
                MapManager.MarkerAnimations.Put(carNear.VehiclePlate, new MarkerAnimation(vehiclePin));
            }
        }
        /// <summary>
        /// Removes the pin and its animation entry together, so a later update for that plate draws
        /// a new pin.
        /// </summary>
        void RemoveVehicleMarkerByResource(Pin pin)
        {
            MapManager.RemoveMarker(pin);

            var pinTag = pin.Tag?.CastObject<PinTag>();

            if (pinTag != null && !string.IsNullOrWhiteSpace(pinTag.VehiclePlate))
            {
                MapManager.MarkerAnimations.Remove(pinTag.VehiclePlate);
            }
        }
    }
}
