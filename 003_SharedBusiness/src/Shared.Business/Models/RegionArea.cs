/*
 * A Landmark extended with its routes and company, built by copying an existing landmark's fields
 * into a new instance.
 */
using Shared.Business.Storage.Bo;
using System.Collections.Generic;

namespace Shared.Business.Models
{
    public class RegionArea : Landmark
    {
        public List<Route> Routes { get; set; }
        public Company Company { get; set; }

        public RegionArea(Landmark landmark)
        {
            Id = landmark.Id;
            LandmarkId = landmark.LandmarkId;
            Polygone = landmark.Polygone;
            CoordinatePolys = landmark.CoordinatePolys;
            AddressSource = landmark.AddressSource;
            AverageSpeed = landmark.AverageSpeed;
            DistanceMultiplier = landmark.DistanceMultiplier;
            AdditionTime = landmark.AdditionTime;
            SubType = landmark.SubType;
            // Builds a fresh option that holds only GeoType, using Normal when the source has no
            // option. Other option values are not carried over, and the constructor leaves Routes
            // and Company null.
            LandmarkOption = new LandmarkOption { GeoType = landmark.LandmarkOption?.GeoType ?? GeographicType.Normal };
        }
    }
}
