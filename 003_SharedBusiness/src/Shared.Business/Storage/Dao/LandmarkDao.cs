/*
 * Keeps a local copy of landmark data received from sync and turns it back into Landmark models.
 * Sync clears the LandmarkRealm table and then adds one converted row per response, so each sync
 * fully replaces what was stored. All converts every stored row. Reading parses the stored
 * landmark JSON into a LandmarkOption and decodes the stored Polygone string into a list of
 * coordinates.
 */
using System;
using Newtonsoft.Json;
using Shared.Business.Utilities;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http.Sync.Model;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class LandmarkDao
    {
        /// <summary>
        /// A null responses list makes Select throw ArgumentNullException after the table has
        /// already been cleared.
        /// </summary>
        public static void Sync(List<LandmarkSync> responses)
        {
            BaseRepository.Instance.DeleteAll<LandmarkRealm>();
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        public static List<Landmark> All()
        {
            var result = BaseRepository.Instance.All<LandmarkRealm>();
            // Returns null, not an empty list, when the repository returns null.
            return result?.Select(DataToModel).ToList();
        }

        /// <summary>
        /// Id is not copied; the converted Landmark takes Id from the stored row. SubType is stored
        /// as its int value.
        /// </summary>
        private static LandmarkRealm ModelToData(LandmarkSync model)
        {
            return new LandmarkRealm()
            {
                LandmarkId = model.LandmarkId,
                Polygone = model.Polygone,
                AddressSource = model.AddressSource,
                AverageSpeed = model.AverageSpeed,
                DistanceMultiplier = model.DistanceMultiplier,
                AdditionTime = model.AdditionTime,
                SubType = (int)model.SubType,
                LandmarkJson = model.LandmarkJson
            };
        }

        private static Landmark DataToModel(LandmarkRealm model)
        {
            LandmarkOption landmarkOption;
            // Newtonsoft throws on malformed JSON and on a null string, and either case lands in
            // the fallback. Valid JSON of the literal null gives a null option without throwing.
            try
            {
                landmarkOption = JsonConvert.DeserializeObject<LandmarkOption>(model.LandmarkJson);
            }
            catch (Exception e)
            {
                landmarkOption = new LandmarkOption()
                {
                    GeoType = GeographicType.Normal
                };
            }
            
            return new Landmark()
            {
                Id = model.Id,
                LandmarkId = model.LandmarkId,
                Polygone = model.Polygone,
                AddressSource = model.AddressSource,
                AverageSpeed = model.AverageSpeed,
                DistanceMultiplier = model.DistanceMultiplier,
                AdditionTime = model.AdditionTime,
                SubType = model.SubType,
                LandmarkOption = landmarkOption,
                CoordinatePolys = MapUtils.PolylineDecode(model.Polygone).ToList()
            };
        }
    }
}
