// Stand-in for Xamarin.Forms.GoogleMaps (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Xamarin.Forms.GoogleMaps
{
    public readonly struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1}", Latitude, Longitude);
    }

    public sealed class CameraPosition
    {
        public CameraPosition(Position target, double zoom, double bearing)
        {
            Target = target;
            Zoom = zoom;
            Bearing = bearing;
        }

        public Position Target { get; }

        public double Zoom { get; }

        public double Bearing { get; }
    }

    /// <summary>Where a camera move goes, given the camera it starts from.</summary>
    public sealed class CameraUpdate
    {
        private readonly Func<CameraPosition, CameraPosition> _apply;

        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply)
        {
            _apply = apply;
        }

        internal CameraPosition ApplyTo(CameraPosition from) => _apply(from);
    }

    public sealed class Bounds
    {
        private Bounds(Position southWest, Position northEast)
        {
            SouthWest = southWest;
            NorthEast = northEast;
        }

        internal Position SouthWest { get; }

        internal Position NorthEast { get; }

        public static Bounds FromPositions(IEnumerable<Position> positions)
        {
            var all = positions.ToList();
            return new Bounds(
                new Position(all.Min(p => p.Latitude), all.Min(p => p.Longitude)),
                new Position(all.Max(p => p.Latitude), all.Max(p => p.Longitude)));
        }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewPositionZoom(Position position, double zoomLv) =>
            new CameraUpdate(from => new CameraPosition(position, zoomLv, from?.Bearing ?? 0));

        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(from => cameraPosition);

        /// <summary>Centres the bounds, with the largest zoom (whole levels) at which their larger span fits a tile-wide view.</summary>
        public static CameraUpdate NewBounds(Bounds bounds, int padding) => new CameraUpdate(from =>
        {
            var centre = new Position((bounds.SouthWest.Latitude + bounds.NorthEast.Latitude) / 2, (bounds.SouthWest.Longitude + bounds.NorthEast.Longitude) / 2);
            var span = Math.Max(bounds.NorthEast.Latitude - bounds.SouthWest.Latitude, bounds.NorthEast.Longitude - bounds.SouthWest.Longitude);
            // padding is unused and the zoom depends only on the span, not on the view's size as
            // on the real map: a 0.5° span gives 360 / 0.5 = 720, log2 ≈ 9.49, so zoom 9, and a
            // single point (span 0) gives 21.
            var zoom = span <= 0 ? 21 : Math.Max(0, Math.Min(21, Math.Floor(Math.Log(360 / span, 2))));
            return new CameraPosition(centre, zoom, from?.Bearing ?? 0);
        });
    }

    public enum AnimationStatus
    {
        Finished
    }

    public sealed class CameraIdledEventArgs : EventArgs
    {
        internal CameraIdledEventArgs(CameraPosition position)
        {
            Position = position;
        }

        public CameraPosition Position { get; }
    }

    public enum MapType
    {
        Street
    }

    public sealed class UiSettings : BindableObject
    {
        public bool CompassEnabled { get; set; }

        public bool ZoomControlsEnabled { get; set; }
    }

    /// <summary>
    /// A map without tiles: it keeps its pins, lines and camera. A camera move (AnimateCamera, or a drag by the user
    /// the host reports with MoveCameraByUser) sets CameraPosition and raises CameraIdled on the main thread.
    /// InitialCameraUpdate places the camera until the first move.
    /// </summary>
    public class Map : View
    {
        private CameraUpdate _initialCameraUpdate;
        private bool _moved;

        public event EventHandler<CameraIdledEventArgs> CameraIdled;

        public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public IList<Polyline> Polylines { get; } = new ObservableCollection<Polyline>();

        public IList<Polygon> Polygons { get; } = new ObservableCollection<Polygon>();

        public UiSettings UiSettings { get; } = new UiSettings();

        public CameraPosition CameraPosition { get; private set; }

        public CameraUpdate InitialCameraUpdate
        {
            get => _initialCameraUpdate;
            set
            {
                _initialCameraUpdate = value;
                if (!_moved && value != null) CameraPosition = value.ApplyTo(CameraPosition);
            }
        }

        public Thickness Padding { get; set; }

        public MapType MapType { get; set; }

        public bool MyLocationEnabled { get; set; }

        public Pin SelectedPin { get; set; }

        public Task<AnimationStatus> AnimateCamera(CameraUpdate cameraUpdate, TimeSpan? duration = null)
        {
            // The camera jumps at once and duration is ignored, while Xamarin.Forms.GoogleMaps
            // animates over it and finishes later.
            MoveTo(cameraUpdate.ApplyTo(CameraPosition));
            return Task.FromResult(AnimationStatus.Finished);
        }

        /// <summary>Host hook: the user dragged (and zoomed) the map to this centre.</summary>
        public void MoveCameraByUser(Position target, double? zoom = null)
        {
            MoveTo(new CameraPosition(target, zoom ?? CameraPosition?.Zoom ?? 15, CameraPosition?.Bearing ?? 0));
        }

        private void MoveTo(CameraPosition position)
        {
            _moved = true;
            CameraPosition = position;
            Device.BeginInvokeOnMainThread(() => CameraIdled?.Invoke(this, new CameraIdledEventArgs(position)));
        }
    }
}
