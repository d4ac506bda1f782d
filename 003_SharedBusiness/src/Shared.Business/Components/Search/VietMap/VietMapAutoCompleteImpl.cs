/*
 * Provides address autocomplete from a remote map autocomplete endpoint. GetPlaceAutocomplete
 * creates a controller through Get, which sets the base URL and method name. GetSearchAddress then
 * picks the search radius, and Request builds a GET query, retries attempts that throw, records
 * the call in NetStore and deserializes the JSON into VietMapSearchViewResponse. The returned
 * features become BaAddress items in an AutoCompleteCache tagged with the caller's request id. Any
 * failure or empty result reaches the caller as null.
 */
using Newtonsoft.Json;
using Shared.Business.Components.Search.ValneFen;
using Shared.Business.Interfaces;
using Shared.Business.Models;
using Shared.Connect;
using Shared.Connect.Model;
using Shared.Core.Log;
using Syncfusion.DataSource.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Shared.Business.Components.Search.VietMap
{
	public class VietMapAutoCompleteImpl : IAutoComplete
    {

        /// <summary>
        /// Returns null on an exception, a null response, a Code other than "OK", missing Data, or
        /// zero features. requestId is copied unchanged into the result.
        /// </summary>
        public async Task<AutoCompleteCache> GetPlaceAutocomplete(string searchText,
            Config.AutoSearchType type,
            SearchAddressPageParams addressPageParams,
            long requestId = 0)
        {
            try
            {
                var response = await VietMapSearchAddressController.Get().GetSearchAddress(searchText, type, addressPageParams);
                // The property pattern requires a non-null response, Code exactly "OK" and
                // non-null Data. A null Features list throws and is caught below.
                if (response is { Code: "OK", Data: { } } && response.Data.Features.Count > 0)
                {
                    return new AutoCompleteCache
                    {
                        DataSet = response.Data.Features.Select(item => item.ToBaAddress()).ToObservableCollection(),
                        RequestId = requestId
                    };
                }
            }
            catch (Exception e)
            {
                Logger.Debug("BACHK_SearchAddress_Error: ", e);
            }

            return null;
        }

        public Task<BaAddress> GetPlaceDetail(string key, Config.AutoSearchType type)
        {
            return null;
        }

        /// <summary>
        /// Minimum query length reported through IAutoComplete. This class does not enforce it
        /// itself.
        /// </summary>
        public int GetRequestMinLength()
        {
            return 3;
        }
    }
    
    public class VietMapSearchAddressController
    {
        /// <summary>
        /// Carries Url, MethodName, Retry and Timeout. Request decrements Retry in place. Because
        /// Get builds a new controller for each search, every search starts with HttpParams'
        /// default retry count.
        /// </summary>
        private readonly HttpParams _httpParams;
        /// <summary>
        /// Camel-case names, with nulls ignored. Explicit JsonProperty names on the response types
        /// take precedence over the resolver.
        /// </summary>
        private readonly JsonSerializerSettings _defaultSettings;

        public VietMapSearchAddressController()
        {
            _httpParams = new HttpParams();
            _defaultSettings = new JsonSerializerSettings
            {
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver(),
                DateTimeZoneHandling = DateTimeZoneHandling.Local,
                NullValueHandling = NullValueHandling.Ignore
            };
        }

        public async Task<VietMapSearchViewResponse> GetSearchAddress(string data, 
            Config.AutoSearchType type,
            SearchAddressPageParams pageParams)
        {
            try
            {
                // A PlaceDrop source uses type.Distance and every other source uses
                // type.ToDistance. The value is written into the caller's pageParams, which
                // Request then reads.
                pageParams.Distance = pageParams.Source == AddressSource.PlaceDrop ? type.Distance : type.ToDistance;
                var response = await Request<VietMapSearchViewResponse>(data, type, pageParams);
                
                return response;
            }
            catch (Exception e)
            {
                // Exceptions from Request, including the rethrown last failure and the
                // TimeoutException, become a null result here.
                Logger.Debug("VietMapSearchAddress = ", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Retry is decremented only when an attempt throws, and a successful attempt breaks out.
        /// For example, with Retry 3, two failures leave 1; a third success returns, while a third
        /// failure drops it to 0 and rethrows. With Retry 0 or below, no attempt runs.
        /// </summary>
        private async Task<TResult> Request<TResult>(string data,
            Config.AutoSearchType type,
            SearchAddressPageParams pageParams)
        {
            TResult result = default;
            while (_httpParams.Retry > 0)
            {
                try
                {
                    var model = new ApiLogModel()
                    {
                        Url = _httpParams.Url,
                        Key = _httpParams.MethodName,
                    };
                    // The log model is registered first, and its RequestJson and ResponseJson are
                    // filled in later on the same instance.
                    NetStore.AddApiLog(model);

                    // The current address is preferred, then the default address, skipping any for
                    // which IsOrigin is true. If neither qualifies, lat and lng stay 0.
                    double lat = 0;
                    double lng = 0;
                    
                    if (pageParams.CurrentAddress != null && !pageParams.CurrentAddress.IsOrigin())
                    {
                        lat = pageParams.CurrentAddress.Lat;
                        lng = pageParams.CurrentAddress.Lng;
                    }
                    else if (pageParams.DefaultAddress != null && !pageParams.DefaultAddress.IsOrigin())
                    {
                        lat = pageParams.DefaultAddress.Lat;
                        lng = pageParams.DefaultAddress.Lng;
                    }
                    
                    var queryParams = $"text={Uri.EscapeDataString(data ?? string.Empty)}" +
                                      $"&size={type.Size} " +
                                      $"&api-version={type.ApiVietMapVersion}" +
                                      $"&apikey={type.KeyVietMap}";
                    // Location parameters are sent only for a positive latitude. For example, lat
                    // 10.77 adds focus parameters, while 0 or any negative latitude sends the text
                    // query alone.
                    if (lat > 0)
                    {
                        // Invariant culture always formats with a dot, so 10.7769 is sent as
                        // "10.7769" whatever the device locale.
                        queryParams += $"&focus.point.lat={lat.ToString(CultureInfo.InvariantCulture).Replace(",", ".")}" +
                                       $"&focus.point.lon={lng.ToString(CultureInfo.InvariantCulture).Replace(",", ".")}";
                        // The boundary circle is centered on the focus point and added only when
                        // the chosen distance is positive.
                        if (pageParams.Distance > 0)
                        {
                            queryParams += $"&boundary.circle.radius={pageParams.Distance}" +
                                           $"&boundary.circle.lat={lat.ToString(CultureInfo.InvariantCulture).Replace(",", ".")}" +
                                           $"&boundary.circle.lon={lng.ToString(CultureInfo.InvariantCulture).Replace(",", ".")}";
                        }
                    }
                    
                    var content = new StringContent("", System.Text.Encoding.UTF8);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                    var client = new HttpClient { BaseAddress = new Uri(_httpParams.Url), Timeout = TimeSpan.FromMilliseconds(_httpParams.Timeout) };
                    
                    // The API key is replaced by "***" in the log line and in RequestJson. The
                    // actual request still uses the unmasked queryParams.
                    var logQueryParams = string.IsNullOrEmpty(type.KeyVietMap)
                        ? queryParams
                        : queryParams.Replace(type.KeyVietMap, "***");
                    Logger.Debug("TAG-API map", $"Http Request = {client.BaseAddress}/{_httpParams.MethodName}?{logQueryParams}");
                    model.RequestJson = $"{client.BaseAddress}/{_httpParams.MethodName}?{logQueryParams}";
                    // GetAsync does not throw on a non-success status, so an error body is still
                    // read and deserialized.
                    var response = await client.GetAsync($"{client.BaseAddress}/{_httpParams.MethodName}?{queryParams}");
                    var result1 = await response.Content.ReadAsStringAsync();
                    model.ResponseJson = result1;
                    Logger.Debug("TAG-API map", "Http Response = " + result1);
                    // A deserialization exception counts as a failed attempt and triggers a retry.
                    result = JsonConvert.DeserializeObject<TResult>(result1, _defaultSettings);
                }
                catch (Exception e)
                {
                    Logger.Debug("VietMapRequest map exception", e.Message + e.StackTrace);
                    if (--_httpParams.Retry == 0)
                    {
                        throw;
                    }
                    continue;
                }

                break;
            }

            // After a success Retry is still positive, so this throw happens only when the loop
            // never ran.
            if (_httpParams.Retry <= 0)
            {
                throw new TimeoutException("Request nhiều lần không có giá trị");
            }

            return result;
        }

        /// <summary>
        /// The nested initializer sets Url and MethodName on the HttpParams instance the
        /// constructor created. Timeout and Retry keep their HttpParams defaults.
        /// </summary>
        public static VietMapSearchAddressController Get()
        {
            var controller = new VietMapSearchAddressController()
            {
                _httpParams =
                {
                    Url = "https://maps.vietmap.vn/api",
                    MethodName = "autocomplete",
                }
            };
            return controller;
        }
    }

    public class VietMapSearchViewResponse
    {
        [JsonProperty("code")] 
        public string Code { get; set; }
        
        [JsonProperty("message")] 
        public string Message { get; set; }
        
        [JsonProperty("data")]
        public VietMapData Data { get; set; }
    }

    public class VietMapData
    {
        [JsonProperty("features")] 
        public List<VietMapItem> Features { get; set; }
    }

    public class VietMapItem
    {
        [JsonProperty("Id")]
        public string  Id { get; set; }
        
        [JsonProperty("geometry")]
        public VietMapGeometry  Geometry { get; set; }
        
        [JsonProperty("properties")]
        public VietMapProperty  Properties { get; set; }

        /// <summary>
        /// Coordinates are in longitude, latitude order and are narrowed to float. For example,
        /// [106.7, 10.77] gives Lat 10.77 and Lng 106.7. Missing Properties or Geometry, or fewer
        /// than two coordinates, throws, and the catch in GetPlaceAutocomplete turns that into
        /// null.
        /// </summary>
        public BaAddress ToBaAddress()
        {
            return new BaAddress
            {
                Name = this.Properties.Name,
                FormattedAddress = this.Properties.Label,
                Lat = (float) this.Geometry.Coordinates[1],
                Lng = (float) this.Geometry.Coordinates[0],
            };
        }
    }

    public class VietMapGeometry
    {
        [JsonProperty("coordinates")]
        public double[]  Coordinates { get; set; }
    }

    public class VietMapProperty
    {
        [JsonProperty("name")] 
        public string  Name { get; set; }
        
        [JsonProperty("label")] 
        public string  Label { get; set; }
    }
}
