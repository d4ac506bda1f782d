// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Shared.Connect.BASearch;
using Shared.Connect.Controller;
using Shared.Connect.Http;

namespace BelroZo.Server
{
    /// <summary>Places: reverse geocoding to the nearest seed place, address search and place detail over the seed
    /// places, highlight places, and the customer's own saved places.</summary>
    public static class Places
    {
        /// <summary>Reverse geocoding answers no place farther than this (metres).</summary>
        private const double GeocodeReach = 20000;

        public static void Register(Api api, ServerState s)
        {
            api.On(Api.Route<GetAddressController>(), (BaGeocodingRequest r) =>
            {
                var place = s.Seed.Places.OrderBy(p => Geo.Distance(p.Lat, p.Lng, r.Lat, r.Lng)).FirstOrDefault();
                if (place == null || Geo.Distance(place.Lat, place.Lng, r.Lat, r.Lng) > GeocodeReach)
                {
                    throw new Refused("No address known here");
                }

                return new BaAddressSerialize
                {
                    Number = place.Number, RoadName = place.Road, CommueName = place.Commune, District = place.District,
                    Province = place.Province
                };
            });

            // the search paths: AUTO_SEARCH_PNC (api/v1/internal/...) and AUTO_SEARCH_TYPE (Search, Add2Geo) both point here
            api.OnSearch("api/v1/internal/search", r => Search(s, r));
            api.OnSearch("Search", r => Search(s, r));
            api.OnSearch("api/v1/internal/add2geo", r => Add2Geo(s, r));
            api.OnSearch("Add2Geo", r => Add2Geo(s, r));

            api.On(Api.Route<GetHighLightAddressByTypeController>(), (GetHighLightAddressByTypeRequest r) =>
            {
                // the type is the kind of list the app shows (Home: "more places"), not a group: every highlight place
                return new GetHighLightAddressByTypeResponse
                {
                    HighlightAddressList = Page(s.Seed.HighLights.OrderBy(h => h.Sort), r.PageNumber, r.PageSize).Select(h => new HighLightAddressItem
                    {
                        Id = h.Id, Name = h.Name, Address = h.Address, Description = h.Description, Lat = h.Lat, Lng = h.Lng,
                        Saleoff = h.SaleOff, Imagelink = h.ImageLink, IsActive = true, CompanyId = r.CompanyId,
                        AddressType = r.AddressType
                    }).ToList()
                };
            });
            api.On(Api.Route<GetHighlightLocationController>(), (HighlightLocationRequest r) =>
            {
                var list = s.Seed.HighLights.Where(h => r.GroupId == 0 || h.Group?.GroupId == r.GroupId).OrderBy(h => h.Sort).ToList();
                return new HighlightLocationResponse
                {
                    MaxItem = list.Count,
                    HighlightAddressList = Page(list, r.PageNumber, r.PageSize).Select(h => new DashboardHighLightModel
                    {
                        Id = h.Id, Name = h.Name, Address = h.Address, Description = h.Description, Lat = h.Lat, Lng = h.Lng,
                        SaleOff = h.SaleOff, ImageLink = h.ImageLink, Sort = h.Sort, Group = h.Group, ExtendJson = h.ExtendJson
                    }).ToList()
                };
            });

            api.On(Api.Route<UpsertCustAddressController>(), (UpsertCustAddressCRequest r) =>
            {
                var c = s.Find(r.Mobile) ?? throw new Refused("Unknown customer");
                var item = c.Addresses.FirstOrDefault(a => a.Id == r.Id);
                switch (r.ActionCommandType)
                {
                    case ActionCommandType.Add:
                        c.Addresses.Add(item = new CustAddressItem
                        {
                            Id = c.Addresses.Select(a => a.Id).DefaultIfEmpty(0).Max() + 1, CreatedDate = ServerState.Now, Mobile = c.Phone
                        });
                        break;
                    case ActionCommandType.Edit:
                    case ActionCommandType.Delete:
                        if (item == null)
                        {
                            throw new Refused("No such saved place");
                        }

                        if (r.ActionCommandType == ActionCommandType.Delete)
                        {
                            c.Addresses.Remove(item);
                            item = null;
                        }

                        break;
                    default:
                        item = null;
                        break;
                }

                if (item != null)
                {
                    item.Sort = r.Sort;
                    item.Name = r.Name;
                    item.Address = r.Address;
                    item.AddressName = r.AddressName;
                    item.Lat = r.Lat;
                    item.Lng = r.Lng;
                    item.AddressType = r.AddressType;
                }

                return new UpsertCustAddressCReponse { CustAddresses = c.Addresses.OrderBy(a => a.Sort).ToList() };
            });
        }

        /// <summary>Places whose name or address holds every word typed, nearest first, within the distance asked
        /// when a position is given (body of either search: lat/lng or location{lat,lng}).</summary>
        private static List<SearchAddressModel> Search(ServerState s, JObject body)
        {
            var request = body.ToObject<SearchViewRequest>();
            var lat = request.Lat != 0 ? request.Lat : (double?)(body["location"] as JObject)?["lat"] ?? 0;
            var lng = request.Lng != 0 ? request.Lng : (double?)(body["location"] as JObject)?["lng"] ?? 0;
            var words = Geo.Fold(request.Keys).Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            var found = s.Seed.Places
                .Where(p => words.All(w => Geo.Fold(p.Name + " " + p.Address).Contains(w)))
                .Select(p => (Place: p, Distance: lat == 0 && lng == 0 ? 0 : Geo.Distance(lat, lng, p.Lat, p.Lng)))
                .Where(p => request.Distance <= 0 || p.Distance <= request.Distance)
                .OrderBy(p => p.Distance);
            return found.Take(request.Size > 0 ? request.Size : 5).Select(p => Model(p.Place)).ToList();
        }

        /// <summary>Place detail: the place a search result named (its searchstr), else the first search match.</summary>
        private static List<SearchAddressModel> Add2Geo(ServerState s, JObject body)
        {
            var keys = (string)body["keys"];
            var place = s.Seed.Places.FirstOrDefault(p => p.SearchStr == keys);
            return place != null ? new List<SearchAddressModel> { Model(place) } : Search(s, new JObject { ["keys"] = keys, ["size"] = 1 });
        }

        private static SearchAddressModel Model(Place p)
        {
            return new SearchAddressModel
            {
                Name = p.Name, Address = p.Address, Kindname = p.Kind, Searchstr = p.SearchStr, ShapeId = (int)ShapeIdType.Place,
                Coords = new List<LatLng> { new LatLng { Lat = p.Lat, Lng = p.Lng } }
            };
        }

        public static IEnumerable<T> Page<T>(IEnumerable<T> items, int page, int size)
        {
            return size <= 0 ? items : items.Skip((System.Math.Max(page, 1) - 1) * size).Take(size);
        }
    }
}
