/*
 * Plain data for a service area: its polygon both as stored text (Polygone) and as a list of map
 * positions (CoordinatePolys). It also holds an address source, average speed, distance
 * multiplier, added time, a subtype and JSON-backed options. Nothing here keeps the two polygon
 * forms in step.
 */
using System.Collections.Generic;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Vùng phục vụ (LandmarkDao maps it from LandmarkRealm)
    /// </summary>
    public class Landmark
    {
        public int Id { get; set; }
        public int LandmarkId { get; set; }
        public string Polygone { get; set; }
        public List<Position> CoordinatePolys { get; set; }
        public int AddressSource { get; set; }
        public int AverageSpeed { get; set; }
        public float DistanceMultiplier { get; set; }
        public int AdditionTime { get; set; }
        public int SubType { get; set; }
        public LandmarkOption LandmarkOption { get; set; }
    }
}
