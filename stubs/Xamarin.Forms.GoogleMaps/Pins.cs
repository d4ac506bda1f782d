// Stand-in for Xamarin.Forms.GoogleMaps (not served here): only the members this project calls, written from its callers.
using System.Collections.Generic;

namespace Xamarin.Forms.GoogleMaps
{
    public enum PinType
    {
        Place,
        SavedPin,
        SearchResult,
        // the car marker of the GoogleMaps build the app was made on; in this API it is a saved pin
        VehicleMarker = SavedPin
    }

    /// <summary>A marker picture made from a view (kept, not drawn).</summary>
    public sealed class BitmapDescriptor
    {
        internal BitmapDescriptor(View view)
        {
            View = view;
        }

        /// <summary>Host hook: the view the marker picture was made from.</summary>
        public View View { get; }
    }

    public static class BitmapDescriptorFactory
    {
        /// <summary>
        /// The id argument is ignored here; every call makes a new descriptor that only keeps the
        /// view.
        /// </summary>
        public static BitmapDescriptor FromView(View view, string id = null) => new BitmapDescriptor(view);
    }

    public class Pin : BindableObject
    {
        /// <summary>
        /// Plain properties here: setting one raises no PropertyChanged, unlike the library's
        /// bindable Pin properties.
        /// </summary>
        public string Label { get; set; }

        public string Address { get; set; }

        public Position Position { get; set; }

        public PinType Type { get; set; }

        public Point Anchor { get; set; }

        public BitmapDescriptor Icon { get; set; }

        public object Tag { get; set; }

        public int ZIndex { get; set; }

        public float Rotation { get; set; }
    }

    public sealed class Polyline : BindableObject
    {
        public IList<Position> Positions { get; } = new List<Position>();

        public Color StrokeColor { get; set; }

        public float StrokeWidth { get; set; }
    }

    public sealed class Polygon : BindableObject
    {
    }
}
