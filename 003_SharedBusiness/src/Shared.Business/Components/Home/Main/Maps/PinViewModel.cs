/*
 * Holds at most one search-result pin on a map. DrawMarker builds it from Source, TinColor, Label
 * and Anchor, and RemoveMarker takes it off the map and clears the reference.
 */
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Main.Maps
{
    public partial class PinViewModel
    {
        public Pin Pin { get; set; }

        public string Source { get; set; }

        public Point Anchor { get; set; }

        public string Label { get; set; }

        public Color TinColor { get; set; }

        public void RemoveMarker(Map mapView)
        {

            // Nothing is removed when no pin is held, the map is null or the map has no pins; in
            // those cases Pin keeps its value.
            if (Pin == null || mapView?.Pins == null || mapView.Pins.Count == 0)
            {
                return;
            }

            mapView.Pins?.Remove(Pin);

            Pin = null;
        }

        public void DrawMarker(Map mapView, Position position)
        {

            if (mapView == null || MapManager.NotValid(position))
            {
                return;
            }

            // An earlier Pin is not removed here, so call RemoveMarker first when replacing it.
            Pin = new Pin
            {
                Icon = CreateIcon(Source, TinColor),
                Type = PinType.SearchResult,
                Label = Label,
                Position = position,
                Anchor = Anchor,
                ZIndex = 0
            };

            mapView.Pins?.Add(Pin);
        }

        private static BitmapDescriptor CreateIcon(string iconName, Color tintColor)
        {

            // Renders a 32x32 tinted image to a bitmap, with the anchor values at its bottom
            // centre.
            var image = new JImage
            {
                Source = iconName,
                WidthRequest = 32,
                HeightRequest = 32,
                AnchorX = 0.5,
                AnchorY = 1,
                TintColor = tintColor
            };

            return BitmapDescriptorFactory.FromView(image);
        }
    }
}
