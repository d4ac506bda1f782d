/*
 * Wraps a Xamarin.Forms.GoogleMaps map view with helpers that draw markers and route polylines and
 * move or fit the camera. Across the class, a position with either coordinate exactly zero counts
 * as unset and is dropped by NotValid or IsOrigin before anything is drawn or animated. Start, end
 * and second-end markers live in lazily created PinViewModel fields that are removed and redrawn
 * on each call. Vehicle pins are created as PinType.SavedPin so that ClearVehicleMarkers can later
 * pick them out of the map's pins. The camera-fitting methods collect a source point, thinned
 * polyline points and destinations, then hand them to ZoomBoundCameraByLatLngs, which either fits
 * bounds or zooms on one point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Models.Extender;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Shared.Connect.Model;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;
using Image = Xamarin.Forms.Image;
using Location = Xamarin.Essentials.Location;
using Pin = Xamarin.Forms.GoogleMaps.Pin;
using Position = Xamarin.Forms.GoogleMaps.Position;
using JImage = Shared.Core.Widget.JImage;
using Map = Xamarin.Forms.GoogleMaps.Map;
using Shared.Core.Log;

namespace Shared.Business.Components.Home.Main.Maps
{
    public class MapManager
    {
        #region Field

        public bool IsMapLoaded { get; set; } = true;

        public IDictionary<String, MarkerAnimation> MarkerAnimations = new Dictionary<String, MarkerAnimation>();

        /// <summary>
        /// Threshold for ZoomBoundCameraByLatLngs: once the summed gaps between consecutive points
        /// exceed it, the camera fits bounds instead of a fixed zoom; the unit is whatever
        /// CalculateDistance returns.
        /// </summary>
        private const int MinDistancePossibleZoom = 100;

        private const float MaxPolylinePointNumber = 5000.0f;

        /// <summary>
        /// Target point count for GetZoomPositions, whose sampling step is round(count / 100).
        /// </summary>
        private const float MaxZoomPointNumber = 100.0f;

        public const int TimeAnimationMove = 2200;

        public const int TimeAnimationRotate = 600;

        /// <summary>
        /// Fallback zoom when the camera has no position yet or a caller passes zoom &lt;= 0, and
        /// the fixed zoom used when a point set is too tight to fit bounds.
        /// </summary>
        public const float CamaraDefaultZoom = 15f;

        /// <summary>
        /// Anchors are fractions of the icon size: (0.5, 0.77) is set on icons built by CreateIcon,
        /// while (0.5, 1) puts the bottom centre of start and end pins on their position.
        /// </summary>
        public const float MakerTaxiXAnchor = 0.5f;

        public const float MakerTaxiYAnchor = 0.77f;

        public const float MakerPinXAnchor = 0.5f;

        public const float MakerPinYAnchor = 1f;

        /// <summary>
        /// Vehicle pins pair this X with a literal Y of 0.5, so the icon is centred on the
        /// vehicle's position.
        /// </summary>
        public const float VehicleMakerPinXAnchor = 0.5f;

        public const float VehicleMakerPinYAnchor = 0.4f;

        /// <summary>
        /// Created on first use and then reused; RemoveStartMarker leaves the instance in place,
        /// unlike RemoveEndMarker, which resets _endPin.
        /// </summary>
        private PinViewModel _startPin;

        /// <summary>
        /// Set back to null by RemoveEndMarker, so every DrawEndMarker call builds a new
        /// PinViewModel and applies the marker icon passed on that call.
        /// </summary>
        private PinViewModel _endPin;

        private PinViewModel _endPin2;

        #endregion Field

        #region Property

        public Map MapView { get; }

        #endregion Property

        #region Constructor

        public MapManager(Map mapView)
        {
            // Zoom buttons and the compass are hidden from the start; the compass can be turned
            // back on through CompassEnabled.
            MapView = mapView;
            MapView.UiSettings.ZoomControlsEnabled = false;
            CompassEnabled = false;
        }

        #endregion Constructor

        #region [ Public Action ]

        public async void SetMyLocationEnabled(bool b)
        {
            // MyLocationEnabled is touched only when location permission is granted, so without
            // permission even a request to turn the layer off is ignored. Being async void,
            // callers cannot await the change.
            var enable = await PermissionUtils.IsLocationPermission();

            if (enable)
            {
                MapView.MyLocationEnabled = b;
            }
        }

        public bool CompassEnabled
        {
            get => MapView.UiSettings.CompassEnabled;
            set => MapView.UiSettings.CompassEnabled = value;
        }

        /// <summary>
        /// Falls back to 15 while the map has no camera position, so pans made before the first
        /// render still get a usable zoom.
        /// </summary>
        public double CurrentZoom => MapView.CameraPosition?.Zoom ?? CamaraDefaultZoom;

        public async Task MoveCameraAsync(Position position, TimeSpan? duration = null)
        {
            // An unset (zero-coordinate) target is ignored instead of panning the camera to
            // latitude or longitude 0.
            if (NotValid(position))
            {
                return;
            }

            try
            {
                // Keeps the current zoom, so the camera only pans. Animation exceptions are caught
                // here and do not reach the caller.
                await MapView.AnimateCamera(CameraUpdateFactory.NewPositionZoom(position, CurrentZoom), duration);
            }
            catch (Exception e)
            {
                Log("MoveCameraAsync =>>" + e);
            }
        }

        public async void MoveCameraByZoom(Position position, double zoom, TimeSpan? duration = null)
        {
            if (NotValid(position))
            {
                return;
            }
            try
            {
                // A zoom of 0 or less is replaced by 15; for example, MoveCameraByZoom(p, 0)
                // animates to p at zoom 15.
                await MapView.AnimateCamera(CameraUpdateFactory.NewPositionZoom(position, zoom <= 0 ? CamaraDefaultZoom : zoom), duration);
            }
            catch (Exception e)
            {
                Log("MoveCameraAsyncDefaultZoom =>>" + e);
            }
        }

        /// <summary>
        /// Marker
        /// </summary>
        public Pin DrawMarker(Pin pin)
        {
            // Null pins and pins at an unset position are not added, and null tells the caller
            // that nothing was drawn.
            if (pin == null || NotValid(pin.Position))
            {
                return null;
            }
            MapView?.Pins?.Add(pin);
            return pin;
        }

        public IList<Pin> DrawMarkers(IList<Pin> pins)
        {
            // Returns null for an empty list. Pins that DrawMarker rejects are skipped but still
            // appear in the returned list.
            if (pins.Empty())
            {
                return null;
            }
            foreach (var pin in pins)
            {
                DrawMarker(pin);
            }
            return pins;
        }

        public Pin RemoveMarker(Pin pin)
        {
            if (pin == null)
            {
                return null;
            }
            MapView?.Pins?.Remove(pin);
            return pin;
        }

        public void ClearPolyline()
        {
            Log("ClearPolyline>>>>>>>>>>>>>>>>>>>");
            MapView?.Polylines?.Clear();
        }

        public Pin DrawVehicleMarker(string iconName, Position position, string id = null, string tag = "")
        {
            if (NotValid(position))
            {
                return null;
            }

            // SavedPin is the type ClearVehicleMarkers matches on, so these pins can be removed
            // without touching start or end markers.
            var pin = CreatePin(iconName, position, id, PinType.SavedPin, tag);
            DrawMarker(pin);
            return pin;
        }

        public Pin DrawVehicleMarkerByResource(MarkerResource resource, Position position, string id = null, PinTag tag = null)
        {
            if (resource == null || NotValid(position))
            {
                return null;
            }
            // With no id, the label becomes "lat,lng", e.g. "10.77,106.7".
            id = id ?? $"{position.Latitude},{position.Longitude}";
            if (tag != null)
            {
                // Records on the tag whether the icon came from a byte stream or a local image.
                tag.IsStream = resource.Stream != null;
            }
            
            // A byte stream takes priority over LocalImage when both are set.
            var bitmapDescriptor = resource.Stream != null
                ? CreateIconByUrl(resource.Stream)
                : CreateIcon(resource.LocalImage);

            var pin = new Pin
            {
                Icon = bitmapDescriptor,
                Type = PinType.SavedPin,
                Label = id,
                Position = position,
                Anchor = new Xamarin.Forms.Point(VehicleMakerPinXAnchor, 0.5),
                ZIndex = 0,
                Tag = tag
            };
            DrawMarker(pin);
            return pin;
        }

        public void DrawStartMarker(Address address, string id = null)
        {
            if (address != null)
            {
                DrawStartMarker(new Position(address.Lat, address.Lng), id);
            }
        }

        public void DrawStartMarker(Position position, string id = null)
        {
            // The old start pin is removed before the validity check, so an unset position leaves
            // no start marker on the map.
            RemoveStartMarker();
            if (NotValid(position))
            {
                return;
            }
            if (_startPin == null)
            {
                _startPin = new PinViewModel
                {
                    Source = Images.IcMarkerStart,
                    TinColor = Constants.IsMarkerTintColor ? Core.Resources.Colors.Primary : Xamarin.Forms.Color.Transparent,
                    Anchor = new Xamarin.Forms.Point(MakerPinXAnchor, MakerPinYAnchor),
                };
            }

            // An empty or whitespace id falls back to the localized "from" label.
            _startPin.Label = string.IsNullOrWhiteSpace(id) ? Business.Resources.Strings.BookAddressFrom : id;
            _startPin.DrawMarker(MapView, position);
        }

        private Pin CreatePin(string iconName, Position position, string id = null, PinType type = PinType.Place, string tag = "")
        {
            // Same "lat,lng" default label as DrawVehicleMarkerByResource; the icon is always a
            // 32x32 image built by CreateIcon.
            id = id ?? $"{position.Latitude},{position.Longitude}";
            var pin = new Pin
            {
                Icon = CreateIcon(iconName),
                Type = type,
                Label = id,
                Position = position,
                Anchor = new Xamarin.Forms.Point(VehicleMakerPinXAnchor, 0.5),
                ZIndex = 0,
                Tag = tag
            };
            return pin;
        }

        public void DrawEndMarker(Address address, string id = null, string marker = null)
        {
            if (address != null)
            {
                DrawEndMarker(new Position(address.Lat, address.Lng), id, marker);
            }
        }

        public void DrawEndMarker2(Address address, string id = null)
        {
            if (address != null)
            {
                DrawEndMarker2(new Position(address.Lat, address.Lng), id);
            }
        }

        private void DrawEndMarker2(Position position, string id = null)
        {
            if (NotValid(position))
            {
                return;
            }
            // The previous second-end pin is removed before redrawing, so at most one is shown;
            // the instance is kept and reused.
            _endPin2?.RemoveMarker(MapView);
            if (_endPin2 == null)
            {
                _endPin2 = new PinViewModel
                {
                    Source = Images.IcMarkerEnd2,
                    TinColor = Constants.IsMarkerTintColor ? Core.Resources.Colors.Second : Xamarin.Forms.Color.Transparent,
                    Anchor = new Xamarin.Forms.Point(MakerPinXAnchor, MakerPinYAnchor),
                };
            }

            _endPin2.Label = string.IsNullOrWhiteSpace(id) ? Business.Resources.Strings.BookAddressTo : id;
            _endPin2.DrawMarker(MapView, position);
        }

        public void DrawEndMarker(Position position, string id = null, string marker = null)
        {
            if (NotValid(position))
            {
                return;
            }
            // Removal happens after the validity check, so an unset position keeps the previous
            // end pin; this is the reverse of DrawStartMarker.
            RemoveEndMarker();
            if (_endPin == null)
            {
                _endPin = new PinViewModel
                {
                    Source = string.IsNullOrWhiteSpace(marker) ? Images.IcMarkerEnd : marker,
                    TinColor = Constants.IsMarkerTintColor ? Core.Resources.Colors.Second : Xamarin.Forms.Color.Transparent,
                    Anchor = new Xamarin.Forms.Point(MakerPinXAnchor, MakerPinYAnchor),
                };
            }

            _endPin.Label = string.IsNullOrWhiteSpace(id) ? Business.Resources.Strings.BookAddressTo : id;
            _endPin.DrawMarker(MapView, position);
        }

        public void RemoveStartMarker()
        {
            _startPin?.RemoveMarker(MapView);
        }

        public void RemoveEndMarker()
        {
            _endPin?.RemoveMarker(MapView);
            _endPin = null;
        }

        public void ResetDstAddress2()
        {
            _endPin2?.RemoveMarker(MapView);
            // Clears every polyline on the map, not only the second leg's route.
            ClearPolyline();
        }

        public BitmapDescriptor CreateIcon(string iconName, Xamarin.Forms.Color tintColor)
        {
            // Renders a 32x32 image view, tinted with the given colour, into a bitmap for a pin
            // icon.
            var jImage = new JImage
            {
                Source = iconName,
                WidthRequest = 32,
                HeightRequest = 32,
                AnchorX = MakerTaxiXAnchor,
                AnchorY = MakerTaxiYAnchor,
                TintColor = tintColor
            };
            return BitmapDescriptorFactory.FromView(jImage);
        }

        public BitmapDescriptor CreateIcon(string iconName)
        {
            var jImage = new JImage
            {
                Source = iconName,
                WidthRequest = 32,
                HeightRequest = 32,
                AnchorX = MakerTaxiXAnchor,
                AnchorY = MakerTaxiYAnchor,
            };
            return BitmapDescriptorFactory.FromView(jImage);
        }

        public BitmapDescriptor CreateIconByUrl(byte[] stream)
        {
            var jImage = new JImage
            {
                Source = (Xamarin.Forms.ImageSource.FromStream(() =>
                {
                    // The factory runs each time the image source is loaded and wraps the same
                    // byte array in a new MemoryStream, so every load reads from the start.
                    return new System.IO.MemoryStream(stream);
                })),
                WidthRequest = 32,
                HeightRequest = 32,
                AnchorX = MakerTaxiXAnchor,
                AnchorY = MakerPinYAnchor,
            };
            return BitmapDescriptorFactory.FromView(jImage);
        }

        public static bool NotValid(Position position)
        {
            // Exact equality with zero on either axis marks a position as unset; for example,
            // (10.77, 0) is rejected even though only longitude is zero.
            return position.Latitude.Equals(0) || position.Longitude.Equals(0);
        }

        public async void MoveCameraToMyLocation(double lat, double lng, TimeSpan? duration = null)
        {
            try
            {
                // Resets the bearing first. A failure there is caught, so the pan below still
                // runs.
                await BearCamera(lat, lng, duration);
            }
            catch (Exception e)
            {
                Log("MoveCameraToMyLocation =>>" + e);
            }
            // Then pans to the same point at the current zoom; MoveCameraAsync does its own
            // validity check.
            await MoveCameraAsync(new Position(lat, lng), duration);
        }

        public async Task BearCamera(double lat, double lng, TimeSpan? duration = null)
        {
            var position = new Position(lat, lng);
            // Skipped when the camera already points north (bearing 0). When the camera position
            // is still null, the rotation animation runs.
            if (NotValid(position) || (MapView.CameraPosition != null && MapView.CameraPosition.Bearing == 0))
            {
                return;
            }
            // Keeps the current zoom and sets the rotation to 0, turning the map back to north-up.
            await MapView.AnimateCamera(CameraUpdateFactory.NewCameraPosition(new CameraPosition(position, CurrentZoom, 0)), duration);
        }

        public async void MoveCenterCamera(double lat, double lng, TimeSpan? duration = null)
        {
            await MoveCameraAsync(new Position(lat, lng), duration);
        }

        public async void MoveCenterCamera(Position position, TimeSpan? duration = null)
        {
            await MoveCameraAsync(position, duration);
        }

        public async void MoveCenterCamera(Location location, TimeSpan? duration = null)
        {
            // A null location becomes (0, 0), which MoveCameraAsync rejects, so the camera stays
            // where it is.
            await MoveCameraAsync(new Position(location?.Latitude ?? 0, location?.Longitude ?? 0), duration);
        }

        public async void MoveCenterCamera(Address address, TimeSpan? duration = null)
        {
            // A null address likewise becomes (0, 0) and is ignored.
            await MoveCameraAsync(new Position(address?.Lat ?? 0, address?.Lng ?? 0), duration);
        }

        public async Task MoveCameraAsync(double lat, double lng, TimeSpan? duration = null)
        {
            await MoveCameraAsync(new Position(lat, lng), duration);
        }

        public void SetPaddingMap(Xamarin.Forms.Thickness thickness)
        {
            MapView.Padding = thickness;
        }

        public void Clear()
        {
            Log("Clear>>>>>>>>>>>>>>>>>>>");
            // Removes pins, then polylines, then polygons, leaving the map empty of all three
            // overlay kinds.
            ClearMarkers();
            ClearPolyline();
            MapView.Polygons?.Clear();
        }

        public void ClearMarkers()
        {
            Log("ClearMarkers>>>>>>>>>>>>>>>>>>>");
            MapView.Pins?.Clear();
        }

        public void ClearVehicleMarkers()
        {
            // Markers is a ToList snapshot, so removing pins inside this loop does not change the
            // collection being enumerated.
            foreach (var pin in Markers)
            {
                if (pin != null && pin.Type == PinType.SavedPin)
                {
                    RemoveMarker(pin);
                }
            }
        }

        /// <summary>
        /// A new copy on every read; null when the map view or its pin collection is null.
        /// </summary>
        public List<Pin> Markers => MapView?.Pins?.ToList();

        /// <summary>
        /// camera animation
        /// </summary>
        public void ZoomBoundCameraByLatLngs(IList<Position> lst)
        {
            if (lst == null || lst.Count <= 0)
            {
                return;
            }

            try
            {
                // Points for which IsOrigin holds are dropped before measuring or fitting, so
                // unset coordinates cannot stretch the bounds.
                var list = lst.Where(position => !position.IsOrigin()).ToList();
                if (list.Count == 0)
                {
                    return;
                }

                if (list.Count > 1)
                {
                    // Sums gaps between neighbours and stops adding once the total reaches 100.
                    // For gaps of 80 then 50, the total goes 80, then 130, and later gaps are not
                    // measured.
                    double total = 0;
                    for (int i = 0; i < list.Count; i++)
                    {
                        Position latLng = list[i];
                        if (!(i == list.Count - 1) && !(total >= MinDistancePossibleZoom))
                        {
                            total += latLng.CalculateDistance(list[i + 1]);
                        }
                    }

                    // The total must be strictly above 100: a total of exactly 100 still falls
                    // through to the single-point zoom. Bounds are fitted with padding 60.
                    if (total > MinDistancePossibleZoom)
                    {
                        MapView.AnimateCamera(CameraUpdateFactory.NewBounds(Bounds.FromPositions(list), 60));
                        return;
                    }
                }

                // Covers one remaining point or a cluster too tight to fit, centring on the first
                // point at zoom 15.
                MapView.AnimateCamera(CameraUpdateFactory.NewPositionZoom(list[0], CamaraDefaultZoom));
            }
            catch (Exception e)
            {
                Log("ZoomBoundCameraByLatLngs =" + e.Message);
            }
        }

        public List<Position> FilterLocationByZoom(List<Position> lst, float max)
        {
            if (lst == null || lst.Count <= 0)
            {
                return null;
            }

            var list = lst.Where(position => !position.IsOrigin()).ToList();
            if (list.Count == 0)
            {
                return null;
            }

            // The step is round(count / max). For example, 6000 points with max 2500 gives
            // round(2.4) = 2, keeping every second point (3000). 3000 points gives round(1.2) = 1,
            // so nothing is thinned.
            int i = (int)Math.Round(list.Count / max);
            if (i > 1)
            {
                // Rebuilds the list produced by Where, so the caller's list is left unchanged.
                var newList = list.ToList();
                list.Clear();
                for (int j = 0; j < newList.Count; j += i)
                {
                    list.Add(newList[j]);
                }
            }
            return list;
        }

        public void ZoomBoundPolyline(Address src, Polyline polyline, Address dst)
        {
            var newList = new List<Position>();
            if (src != null && !src.IsOrigin())
            {
                newList.Add(new Position(src.Lat, src.Lng));
            }

            // Thins the polyline to about 100 points, which is enough to fit bounds without
            // passing every route vertex.
            var polylines = GetZoomPositions(polyline?.Positions);
            if (polylines != null && !polylines.Empty())
            {
                newList.AddRange(polylines);
            }

            if (dst != null && !dst.IsOrigin())
            {
                newList.Add(new Position(dst.Lat, dst.Lng));
            }

            ZoomBoundCameraByLatLngs(newList);
        }

        /// <summary>
        /// camera update by polyline, flight = round ck1 destination, ck2 location.
        /// </summary>
        /// <param name="src">Source address</param>
        /// <param name="polyline">Ck1 Location</param>
        /// <param name="dst">Ck1 || Flight Destination</param>
        /// <param name="polyline2">ck2 polyline</param>
        /// <param name="dst2">ck2 | flight destination</param>
        public void ZoomBoundPolylineV2(Address src, Polyline polyline, Address dst, Polyline polyline2 = null, Address dst2 = null)
        {
            var newList = new List<Position>();
            if (src != null && !src.IsOrigin())
            {
                newList.Add(new Position(src.Lat, src.Lng));
            }
            //ck1 location-polyline
            var polylines = GetZoomPositions(polyline?.Positions);
            if (polylines != null && !polylines.Empty())
            {
                // take a number of points
                newList.AddRange(FilterLocationByZoom(polylines, 2500f));
            }
            //ck1 || flight destination
            if (dst != null && !dst.IsOrigin())
            {
                newList.Add(new Position(dst.Lat, dst.Lng));
            }

            //ck2-location polyline
            polylines = GetZoomPositions(polyline2?.Positions);
            if (polylines != null && !polylines.Empty())
            {
                // take a number of points
                newList.AddRange(FilterLocationByZoom(polylines, 2500f));
            }
            //ck2 || flight destination
            if (dst2 != null && !dst2.IsOrigin())
            {
                newList.Add(new Position(dst2.Lat, dst2.Lng));
            }

            ZoomBoundCameraByLatLngs(newList);
        }

        private static List<Position> GetZoomPositions(IList<Position> polyline)
        {
            if (polyline == null || !polyline.Any())
            {
                return null;
            }
            // For example, 1000 points gives step 10: indices 0, 10 … 990 plus the last point, 101
            // in all. Math.Round rounds halves to even, so 250 points gives round(2.5) = 2.
            int i = (int)Math.Round(polyline.Count / MaxZoomPointNumber);
            if (i > 1)
            {
                var newList = new List<Position>();
                for (int j = 0; j < polyline.Count; j += i)
                {
                    newList.Add(polyline[j]);
                }
                // The last point is always appended, so the route end is covered. When the final
                // index is already sampled (e.g. 201 points with step 2), it appears twice, which
                // does not change the bounds.
                newList.Add(polyline.Last());
                return newList;
            }
            // With step 0 or 1 (fewer than 150 points), the whole polyline is copied.
            return polyline.ToList();
        }

        public void ZoomBoundPolyline(Position src, Polyline polyline, Position dst)
        {
            var newList = new List<Position>();
            // Position overload: there is no null case, so only the IsOrigin test decides whether
            // src and dst are included.
            if (!src.IsOrigin())
            {
                newList.Add(src);
            }

            var polylines = GetZoomPositions(polyline?.Positions);
            if (polylines != null && !polylines.Empty())
            {
                newList.AddRange(polylines);
            }

            if (!dst.IsOrigin())
            {
                newList.Add(dst);
            }

            ZoomBoundCameraByLatLngs(newList);
        }

        public Polyline DrawPolyline(List<Position> points)
        {
            if (points == null || points.Count == 0)
            {
                return null;
            }
            // Gray, 4-pixel line, shared with the encoded-string overload.
            var polyline = new Polyline
            {
                StrokeWidth = 4f,
                StrokeColor = Colors.ColorGray
            };

            foreach (var point in points)
            {
                // Unset points are skipped. An input made only of such points still adds a
                // polyline with no positions.
                if (!NotValid(point))
                {
                    polyline.Positions.Add(point);
                }
            }
            MapView.Polylines.Add(polyline);
            return polyline;
        }

        public Polyline DrawPolyline(string overviewPolyline)
        {
            if (overviewPolyline == null || string.IsNullOrWhiteSpace(overviewPolyline))
            {
                return null;
            }

            try
            {
                var polyline = new Polyline
                {
                    StrokeWidth = 4f,
                    StrokeColor = Colors.ColorGray
                };

                // Decoded by MapUtils.PolylineDecode. If decoding throws, nothing is added to the
                // map and null is returned.
                var points = MapUtils.PolylineDecode(overviewPolyline);
                foreach (var point in points)
                {
                    if (!NotValid(point))
                    {
                        polyline.Positions.Add(point);
                    }
                }

                MapView.Polylines.Add(polyline);
                return polyline;
            }
            catch (Exception e)
            {
                Log("DrawPolyline =" + e.Message);
            }

            return null;
        }

        public Polyline DrawPolyline(Position start, Position end, string overviewPolyline)
        {
            // Red, 2-pixel line, drawn thinner than the gray route lines.
            var polyline = new Polyline
            {
                StrokeWidth = 2f,
                StrokeColor = Colors.ColorRed
            };
            // The start and end points bracket the decoded path, so the line reaches both markers
            // even when the encoded route stops short of them.
            if (!start.IsOrigin())
            {
                polyline.Positions.Add(start);
            }

            try
            {
                if (!string.IsNullOrWhiteSpace(overviewPolyline))
                {
                    var points = MapUtils.PolylineDecode(overviewPolyline);
                    foreach (var point in points)
                    {
                        if (!NotValid(point))
                        {
                            polyline.Positions.Add(point);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A decode failure is written to the console and the line is still drawn, with
                // only the start and end points.
                Console.WriteLine(ex);
            }

            if (!end.IsOrigin())
            {
                polyline.Positions.Add(end);
            }

            MapView.Polylines.Add(polyline);
            return polyline;
        }

        public void AddPolyline(Polyline polyline)
        {
            if (polyline == null)
            {
                return;
            }

            MapView.Polylines.Add(polyline);
        }

        public Polyline DrawPolyline(Address start, Address end, string overviewPolyline)
        {
            // Null addresses are replaced by a fresh Address so the fields can be read; the
            // Position overload then drops that point if IsOrigin holds.
            start = start ?? new Address();
            end = end ?? new Address();
            return DrawPolyline(new Position(start.Lat, start.Lng), new Position(end.Lat, end.Lng), overviewPolyline);
        }

        public static string LocationToString(Location location)
        {
            var result = "";
            if (location != null)
            {
                // Formats as "lat, lng", e.g. "10.5, 106.7"; a null location gives an empty
                // string.
                result = location.Latitude + ", " + location.Longitude;
            }

            return result;
        }

        public void ShowInfoWindow(Pin pin, string s)
        {
            if (pin == null)
            {
                return;
            }
            Log("ShowInfoWindow =>>>>>>>>>>>>>>>>>>>>>>");
            // Only sets the pin's Address text; the pin is not selected here.
            pin.Address = s;
        }

        public void HideInfoWindow()
        {
            // Clearing the selected pin closes its info window.
            MapView.SelectedPin = null;
        }


        public static bool IsOrigin(Address address)
        {
            // Same zero-coordinate rule as NotValid, with a null address also counting as origin.
            return (address == null || address.Lat.Equals(0) || address.Lng.Equals(0));
        }

        private void Log(string s = "")
        {
        }

        public static double Distance(double lat1, double lng1, double lat2, double lng2)
        {
            try
            {
                // Returns 0 on failure, which callers cannot tell apart from two identical points.
                return SphericalUtil.ComputeDistanceBetween(lat1, lng1, lat2, lng2);
            }
            catch (Exception e)
            {
                Logger.WriteFile("Exception getDistanceToUserAddress :", e);
            }
            return 0;
        }
        #endregion [ Public Action ]
    }
}
