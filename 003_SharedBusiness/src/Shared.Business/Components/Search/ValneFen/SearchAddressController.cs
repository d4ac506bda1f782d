/*
 * Posts address-search queries to a configurable HTTP endpoint and maps the JSON replies into the
 * app's address models. Instances come only from the static factories Get or GetBySearchStr, which
 * set the base URL, a "keys" header and the method name ("Search" or "Add2Geo"). The public lookup
 * methods fill the instance's SearchViewRequest and hand it to Request, which serializes it, posts
 * it, records request and response through NetStore.AddApiLog and deserializes the reply. Request,
 * retry count and log model live on the instance, so values left by one call carry into the next,
 * and lookup failures reach callers as null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Connect;
using Shared.Connect.Model;
using Shared.Core.Log;


namespace Shared.Business.Components.Search.ValneFen
{
    public class SearchAddressController
    {
        /// <summary>
        /// Endpoint settings shared by every call on this instance; Retry in it is consumed by
        /// failures.
        /// </summary>
        private readonly HttpParams _httpParams;
        private readonly SearchViewRequest _request;
        private readonly JsonSerializerSettings _defaultSettings;
        /// <summary>
        /// One log model reused and overwritten on each request before it is passed to
        /// NetStore.AddApiLog.
        /// </summary>
        private readonly ApiLogModel _apiLogModelValue;

        /// <summary>
        /// Private so that callers must go through Get or GetBySearchStr, which supply URL, header
        /// and method name.
        /// </summary>
        private SearchAddressController()
        {
            _httpParams = new HttpParams();
            _request = new SearchViewRequest();

            // Applied only when deserializing responses; the request body is serialized without
            // these settings.
            _defaultSettings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                DateTimeZoneHandling = DateTimeZoneHandling.Local,
                NullValueHandling = NullValueHandling.Ignore,
            };

            _apiLogModelValue = new ApiLogModel();
        }

        public async Task<SearchViewResponse> GetSearchAddress(string data, SearchAddressPageParams param, AutoSearchType type, long requestId = 0)
        {
            try
            {
                _request.Keys = data;
                // Example: with Source From the radius is type.Distance, otherwise
                // type.ToDistance.
                _request.Distance = param.Source == SourceSearch.From ? type.Distance : type.ToDistance;
                _request.Size = type.Size;
                _httpParams.RequestId = requestId;

                // Location is sent for From searches, and for To searches only when the search
                // type uses the current location; other To searches keep whatever Location the
                // request already holds.
                if (param.Source == SourceSearch.From ||
                    (param.Source == SourceSearch.To && type.IsCurrentLocation))
                {
                    var currentAddress = param.CurrentAddress;
                    // Falls back to DefaultAddress when there is no current address or it
                    // IsOrigin(); if DefaultAddress is null too, the point becomes 0,0.
                    if (currentAddress == null || currentAddress.IsOrigin())
                        currentAddress = param.DefaultAddress;
                    _request.Location = new LatLng
                    {
                        Lat = currentAddress?.Lat ?? 0,
                        Lng = currentAddress?.Lng ?? 0
                    };
                }

                var obj = await Request<SearchViewResponse>(_request);

                var response = obj;
                if (response != null)
                {
                    // Copies the caller's requestId onto the reply so the caller can tell which
                    // request a reply belongs to.
                    response.RequestId = _httpParams.RequestId;
                }

                return response;
            }
            catch (Exception)
            {
                // Any failure, including a rethrown network error or a TimeoutException from
                // Request, is reported as null.
                return null;
            }
        }


        public async Task<SearchViewResponse> GetAddressBySearchStr(string data)
        {
            try
            {
                // Only Keys is set here; Size, Distance and Location keep their earlier values on
                // this instance, or their defaults (0, 0, null) on a fresh one.
                _request.Keys = data;

                var obj = await Request<SearchViewResponse>(_request);

                var response = obj;

                return response;

            }
            catch (Exception )
            {
                return null;
            }
        }


        private async Task<TResult> Request<TResult>(object data)
        {
            // Retry starts at 1, so one attempt is made; it is decremented on failure and never
            // restored, so once it reaches zero later calls on this instance skip the loop.
            while (_httpParams.Retry > 0)
            {
                try
                {
                    _apiLogModelValue.RequestJson = JsonConvert.SerializeObject(data);

                    var stringContent = new StringContent(_apiLogModelValue.RequestJson, Encoding.UTF8);
                    stringContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                    // A new client per attempt carries this instance's base URL, timeout in
                    // milliseconds and headers.
                    var httpClient = new HttpClient
                    {
                        BaseAddress = new Uri(_httpParams.Url),
                        Timeout = TimeSpan.FromMilliseconds(_httpParams.Timeout),
                    };

                    StringBuilder headerKeyValue = null;
                    if (_httpParams.RequestHeaders != null && _httpParams.RequestHeaders.Count > 0)
                    {
                        headerKeyValue = new StringBuilder("Header:[");
                        foreach (var headerKey in _httpParams.RequestHeaders)
                        {
                            httpClient.DefaultRequestHeaders.Add(headerKey.Key, headerKey.Value);
                            // Header values are masked as *** in the logged text, which keeps only
                            // the keys.
                            headerKeyValue.Append("{" + headerKey.Key + ":***}");
                        }
                        headerKeyValue.Append("]");
                    }

                    _apiLogModelValue.RequestHeaders = headerKeyValue?.ToString();

                    Logger.Debug($"Http Search Request = {httpClient.BaseAddress}/{_httpParams.MethodName}?{_apiLogModelValue.RequestJson ?? ""}{_apiLogModelValue.RequestHeaders}", "TAG-API");

                    // The relative path starts with a slash, so it replaces any path part of Url
                    // instead of being appended to it.
                    var response = await httpClient.PostAsync($"/{_httpParams.MethodName}", stringContent);

                    var responseString = await response.Content.ReadAsStringAsync();

                    
                    _apiLogModelValue.ResponseJson = responseString;

                    Logger.Debug("Http Search Response = " + responseString, "TAG-API");

                    _apiLogModelValue.Url = _httpParams.Url;
                    _apiLogModelValue.Key = _httpParams.MethodName;

                    NetStore.AddApiLog(_apiLogModelValue);
                    
                    // The body is parsed without checking the HTTP status code, so an error reply
                    // is deserialized like any other.
                    return JsonConvert.DeserializeObject<TResult>(responseString, _defaultSettings);
                }
                catch (Exception)
                {
                    // When the last attempt fails the original exception is rethrown rather than
                    // wrapped.
                    if (--_httpParams.Retry == 0) throw;
                }
            }

            // Reached only when Retry is already zero or below on entry.
            throw new TimeoutException($"API- SearchAddress TimeOut {_httpParams.MethodName} => Request nhiều lần mà ko lấy được giá trị");
        }


        /// <summary>
        /// Builds a controller for the "Search" method, used by GetSearchAddress.
        /// </summary>
        public static SearchAddressController Get(AutoSearchType autoSearchType)
        {
            var valneFenHttpHelper = new SearchAddressController();
            valneFenHttpHelper.AddUrl(autoSearchType.Url);
            valneFenHttpHelper.AddHeaderKey("keys", autoSearchType.Keys);
            valneFenHttpHelper.AddMethodName("Search");
            return valneFenHttpHelper;
        }

        /// <summary>
        /// Builds a controller for the "Add2Geo" method, used by GetAddressBySearchStr.
        /// </summary>
        public static SearchAddressController GetBySearchStr(AutoSearchType autoSearchType)
        {
            var valneFenHttpHelper = new SearchAddressController();
            valneFenHttpHelper.AddUrl(autoSearchType.Url);
            valneFenHttpHelper.AddHeaderKey("keys", autoSearchType.Keys);
            valneFenHttpHelper.AddMethodName("Add2Geo");
            return valneFenHttpHelper;
        }

        private void AddUrl(string baseUrl)
        {
            _httpParams.Url = baseUrl;
        }

        public void AddMethodName(string methodName)
        {
            _httpParams.MethodName = methodName;
        }

        /// <summary>
        /// Thêm Api key vào Params Header
        /// </summary>
        /// <param name="key">KeyCode</param>
        /// <param name="value">Giá trị Api-Key</param>
        private void AddHeaderKey(string key, string value)
        {
            AddHeader(key, value);
        }

        /// <summary>
        /// Thêm Api key vào Params Header
        /// </summary>
        /// <param name="key">KeyCode</param>
        /// <param name="value">Giá trị Api-Key</param>
        private void AddHeader(string key, string value)
        {
            // Creates the header dictionary on first use; both factories add a single "keys"
            // entry.
            _httpParams.RequestHeaders =
                _httpParams.RequestHeaders ?? new Dictionary<string, string>(1);
            if (_httpParams.RequestHeaders.ContainsKey(key))
            {
                _httpParams.RequestHeaders[key] = key;
            }
            else
                _httpParams.RequestHeaders.Add(key, value);
        }
    }
    public class SearchViewRequest
    {
        [JsonProperty("keys")]
        public string Keys { get; set; }
        [JsonProperty("size")]
        public int Size { get; set; }
        [JsonProperty("distance")]
        public int Distance { get; set; }
        [JsonProperty("location")]
        public LatLng Location { get; set; }
    }

    public class SearchViewResponse
    {
        [JsonProperty("Errorcode")]
        public int Errorcode { get; set; }

        [JsonProperty("State")]
        public bool State { get; set; }

        [JsonProperty("RequestId")]
        public long RequestId { get; set; }

        [JsonProperty("Data")]
        public List<AddressItem> Data { get; set; }
    }

    public class AddressItem
    {
        [JsonProperty("Address")]
        public string Address { get; set; }

        [JsonProperty("Coords")]
        public List<LatLng> Coords { get; set; }

        [JsonProperty("Kindname")]
        public string Kindname { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Searchstr")]
        public string Searchstr { get; set; }

        [JsonProperty("Shapeid")]
        public int Shapeid { get; set; }

        /// <summary>
        /// Returns null when Coords is null or empty; the conversions below read Lat and Lng from
        /// it directly.
        /// </summary>
        private LatLng GetFirstCoords()
        {
            if (Coords == null || Coords.Count <= 0) return null;
            return Coords[0];
        }
        public Address ToAddress()
        {
            // Coordinates are narrowed from double to float.
            return new Address
            {
                Lat = (float) GetFirstCoords().Lat,
                Lng = (float) GetFirstCoords().Lng,
                Name = Name,
                FormattedAddress = Address,
            };
        }

        public BaAddress ToBaAddress()
        {
            // Name and address fall back to each other: Name "" with Address "12 Main St" gives
            // both fields "12 Main St".
            return new BaAddress
            {
                Lat = (float)GetFirstCoords().Lat,
                Lng = (float)GetFirstCoords().Lng,
                Name = string.IsNullOrEmpty(Name)? Address : Name,
                FormattedAddress = string.IsNullOrEmpty(Address) ? Name : Address,
                KindName = Searchstr
            };
        }

        /// <summary>
        /// Coordinates come from the reply, while the text fields prefer the caller's searchStr as
        /// shown.
        /// </summary>
        public BaAddress ToBaAddressBySearchStr(string searchStr)
        {
            // The GET_BY_SEARCHSTR config flag picks searchStr or Address as the name;
            // FormattedAddress falls back to searchStr only when Address is empty.
            return new BaAddress
            {
                Lat = (float)GetFirstCoords().Lat,
                Lng = (float)GetFirstCoords().Lng,
                Name = ConfigParam.GetBoolean("GET_BY_SEARCHSTR") ? searchStr : Address,
                FormattedAddress = string.IsNullOrEmpty(Address) ? searchStr : Address,
                KindName = searchStr
            };
        }
    }

    public class LatLng
    {
        [JsonProperty("lat")]
        public double Lat { get; set; }

        [JsonProperty("lng")]
        public double Lng { get; set; }
    }
    public class HttpParams
    {
        public HttpParams()
        {
            // Defaults are a 6000 ms timeout, a single attempt and no URL until a factory sets
            // one.
            Timeout = 6000; //Thời gian timeout tối thiểu 1100, tối đa 15000
            Retry = 1;
            Url = null;
        }
        /// <summary>
        /// //Thời gian timeout tối thiểu 1100, tối đa 15000
        /// </summary>
        public int Timeout { get; set; }
        public string MethodName { get; set;  }
        public string Url { get; set; }
        public int Retry { get; set; }

        public long RequestId { get; set; }

        public Dictionary<string, string> RequestHeaders { get; set; }
    }

}
