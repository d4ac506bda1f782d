/*
 * Posts a request object to a server endpoint and turns the reply into a typed result, using
 * either HttpClient (PostAsync) or RestSharp (PostAsyncByRestSharp). Both wrap the request in the
 * Param field of a JSON body, serialized with or without encoding according to IsCrypt, and read
 * the reply back the same way. A 404 is rethrown at once as HttpStatusException, while other
 * failures are retried until the attempts run out and then surface as TimeoutException.
 * HttpAction.RequestObject picks the transport by IsTimeout and maps these exceptions to error
 * codes. Unless IsMultiRequest is set, each attempt is logged and recorded as an ApiLogModel in
 * NetStore.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using RestSharp;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;
using Shared.Core.Log;

namespace Shared.Connect.Http.Core
{
    public class HttpService
    {
        private readonly HttpParams _httpParams;

        /// <summary>
        /// Used to strip double quotes that wrap a reply body, so a body of "abc" in quotes is
        /// deserialized as abc.
        /// </summary>
        private static readonly char[] QuotationMarks = {'"'};
        /// <summary>
        /// Response header whose first value is parsed as a long and stored in
        /// NetStore.Current.RealServerTime.
        /// </summary>
        private static readonly string TimeNowKeyHeader = "TimeNow";
        public HttpService(HttpParams httpParams)
        {
            // A null argument falls back to the HttpParams defaults: 10000 ms timeout, 3 attempts,
            // IsCrypt and IsTimeout on, and a null Url.
            _httpParams = httpParams ?? new HttpParams();
        }

        public async Task<TResult> PostAsync<TResult>(object data)
            where TResult : class, new()
        {
            HttpRequest httpRequest = new HttpRequest();

            // With null data, Param stays null and the body is still sent, as {"Param":null}.
            if (data != null)
            {
                httpRequest.Param = _httpParams.IsCrypt
                    ? data.SerializeToString()
                    : data.SerializeToStringNotEncoding(); // mã hóa response trả về từ server sang json
            }

            // The body is built once, outside the loop, so every retry sends the same JSON.
            string jsonData = JsonConvert.SerializeObject(httpRequest);

            // Retry counts total attempts, not extra ones. With Retry = 3 the loop runs at most
            // three times. With 0 or less it never runs, and the method throws at once.
            int retry = _httpParams.Retry;
            while (retry > 0)
            {
                // Each attempt gets its own log model, so every retry appears as a separate entry
                // in NetStore.
                ApiLogModel apiLogModel = new ApiLogModel();
                if (!_httpParams.IsMultiRequest)
                {
                    apiLogModel.Url = _httpParams.Url;
                    apiLogModel.Key = _httpParams.RequestUri;
                    NetStore.AddApiLog(apiLogModel);
                }

                try
                {
                    // Content and client are created and disposed on each attempt, so the headers
                    // added below never pile up across retries. Timeout is read as milliseconds.
                    using (StringContent content = new StringContent(jsonData, Encoding.UTF8))
                    using (HttpClient httpClient = new HttpClient() {BaseAddress = new Uri(_httpParams.Url),
                        Timeout = TimeSpan.FromMilliseconds(_httpParams.Timeout)
                    })
                    {
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                    httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json")); //ACCEPT header
                    httpClient.DefaultRequestHeaders.AcceptCharset.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("UTF-8"));
                    // Xử lý Headers trên request (cách viết mới)
                    StringBuilder sbHeader = null;
                    // Headers are applied to the client and also copied into sbHeader, which only
                    // feeds the log.
                    if (_httpParams.RequestHeaders != null && _httpParams.RequestHeaders.Count > 0)
                    {
                        sbHeader = new StringBuilder("Header:[");
                        foreach (var kv in _httpParams.RequestHeaders)
                        {
                            httpClient.DefaultRequestHeaders.Add(kv.Key, kv.Value);
                            sbHeader.Append("{" + kv.Key + ":" + kv.Value + "}");
                        }

                        sbHeader.Append("]");
                    }

                    // Xử lý log
                    if (!_httpParams.IsMultiRequest)
                    {
                        apiLogModel.RequestJson = JsonConvert.SerializeObject(data);
                        apiLogModel.RequestHeaders = sbHeader?.ToString();

                        // Logs the JSON of the raw data object, not the encoded Param that is
                        // actually sent.
                        Log("API-Request", $"{httpClient.BaseAddress}/{_httpParams.RequestUri}?{apiLogModel.RequestJson}{apiLogModel.RequestHeaders}");
                    }


                    // RequestUri is relative and is resolved against BaseAddress by Uri rules.
                    // Only NotFound is checked below, so any other status still has its body read
                    // and deserialized.
                    using (HttpResponseMessage message = await httpClient.PostAsync(_httpParams.RequestUri, content))
                    {

                    // Một số API mất kết nối hoặc mất qua Internet thì trả về Not Found
                    // Lí do sẽ bị lỗi khi ng dùng mạng public để connect về server (bị chặn theo urls)
                    if (message.StatusCode == HttpStatusCode.NotFound)
                        throw new HttpStatusException(HttpStatusCode.NotFound, "Api Not Found 404");

                    // Kiểm tra serveruTime trả về
                    if (message.Headers?.Contains(TimeNowKeyHeader) == true)
                    {
                        // A non-numeric TimeNow value makes Convert.ToInt64 throw. That lands in
                        // the general catch and uses up an attempt.
                        NetStore.Current.RealServerTime = Convert.ToInt64(message.Headers.GetValues(TimeNowKeyHeader).First());
                    }

                    string response = await message.Content.ReadAsStringAsync();
                    response = response.TrimStart(QuotationMarks).TrimEnd(QuotationMarks); // Fix lỗi dấu (") ở đầu và cuối chuỗi

                    TResult result = default(TResult);


                    // An empty or whitespace body leaves result null, which RequestObject reports
                    // as InvalidData.
                    if (!string.IsNullOrWhiteSpace(response))
                        result = _httpParams.IsCrypt ? response.Deserialize<TResult>() : response.DeserializeNotEncoding<TResult>();

                    // Xử lý log (Request đã được thực hiện ở khối lệnh trên - tránh thực hiện 2 lần.)
                    if (!_httpParams.IsMultiRequest)
                    {
                        apiLogModel.ResponseJson = JsonConvert.SerializeObject(result);
                        Log(
                            "API Response",
                            $"{_httpParams.RequestUri} = {apiLogModel.ResponseJson}");
                    }

                   
                    // Returning from inside the using blocks disposes the message, the client and
                    // the content.
                    return result; //Or do some process on result 
                    }
                    }
                }
                catch (HttpStatusException ex) //API Not found 404
                {
                    if (!_httpParams.IsMultiRequest)
                    {
                        apiLogModel.ResponseJson = ex.Message;
                        Log("API-Response Exception", ex.Message);
                    }

                    // A 404 is rethrown without decrementing retry, so no further attempts are
                    // made.
                    throw;
                }
                catch (Exception ex) //Any other exception from the Get (containing also the Deserialize) will be catched here
                {
                    if (!_httpParams.IsMultiRequest)
                    {
                        apiLogModel.ResponseJson = ex.Message;
                        Log("API-Response Exception", ex.Message);
                    }

                    // Pre-decrement: with Retry = 3, the third failure brings retry to 0 and
                    // throws. The caller gets a fixed message, and the cause appears only in the
                    // log.
                    if (--retry == 0) // Check to see if this was the last retry and throw.
                    {
                        throw new TimeoutException("Request nhiều lần không có giá trị");
                    }
                }
            }

            // Reached only when Retry starts at 0 or below, because the last failed attempt
            // already throws inside the loop.
            Log("API-Response", "Request nhiều lần không có giá trị");
            throw new TimeoutException("Request nhiều lần không có giá trị");
        }

        public async Task<TResult> PostAsyncByRestSharp<TResult>(object data)
            where TResult : class, new()
        {
            var httpRequest = new HttpRequest();

            if (data != null)
            {
                httpRequest.Param = _httpParams.IsCrypt
                    ? data.SerializeToString()
                    : data.SerializeToStringNotEncoding();
            }

            string jsonData = JsonConvert.SerializeObject(httpRequest);

            int retry = _httpParams.Retry;
            while (retry > 0)
            {
                ApiLogModel apiLogModel = new ApiLogModel();
                if (!_httpParams.IsMultiRequest)
                {
                    apiLogModel.Url = _httpParams.Url;
                    apiLogModel.Key = _httpParams.RequestUri;
                    NetStore.AddApiLog(apiLogModel);
                }

                try
                {
                    // The full address is built by joining Url and RequestUri with "/", so a Url
                    // that already ends in "/" yields a double slash.
                    var client = new RestClient(_httpParams.Url + "/" + _httpParams.RequestUri);
                    // Takes the same millisecond value that PostAsync gives to HttpClient.Timeout.
                    client.Timeout = _httpParams.Timeout;

                    var request = new RestRequest(Method.POST);
                    request.AddJsonBody(jsonData);
                
                    // Xử lý Headers trên request (cách viết mới)
                    StringBuilder sbHeader = null;
                    if (_httpParams.RequestHeaders != null && _httpParams.RequestHeaders.Count > 0)
                    {
                        sbHeader = new StringBuilder("Header:[");
                        foreach (var kv in _httpParams.RequestHeaders)
                        {
                            request.AddHeader(kv.Key, kv.Value);
                            sbHeader.Append("{" + kv.Key + ":" + kv.Value + "}");
                        }

                        sbHeader.Append("]");
                    }

                    // Xử lý log
                    if (!_httpParams.IsMultiRequest)
                    {
                        apiLogModel.RequestHeaders = sbHeader?.ToString();
                        apiLogModel.RequestJson = JsonConvert.SerializeObject(data);
                        Log(
                            "API-Request",
                            $"{client.BaseUrl}?{apiLogModel.RequestJson}{apiLogModel.RequestHeaders}");
                    }

                    // ExecuteAsync reports transport failures through the response instead of
                    // throwing, which is why IsSuccessful is checked next.
                    var response = await client.ExecuteAsync(request);
                    // Unlike PostAsync, any non-success status counts as a failure. A 404 becomes
                    // HttpStatusException with no retry. Otherwise ErrorException is rethrown if
                    // set, or else the body text is thrown as an Exception, and both go to the
                    // retrying catch.
                    if (!response.IsSuccessful)
                    {
                        if (response.StatusCode == HttpStatusCode.NotFound)
                            throw new HttpStatusException(HttpStatusCode.NotFound, "Api Not Found 404");

                        if (response.ErrorException != null)
                            throw response.ErrorException;
                        else
                            throw new Exception(response.Content);
                    }
                    // Fix lỗi dấu " ở đầu & cuối chuỗi.
                    string content = response.Content.TrimStart(QuotationMarks).TrimEnd(QuotationMarks);

                    TResult result = default(TResult);

                    // An empty or whitespace body yields a null result here too.
                    if (!string.IsNullOrWhiteSpace(content))
                        result = _httpParams.IsCrypt ? content.Deserialize<TResult>() : content.DeserializeNotEncoding<TResult>();

                    // Xử lý log
                    if (!_httpParams.IsMultiRequest)
                    {
                        apiLogModel.ResponseJson = JsonConvert.SerializeObject(result);
                        Log("TAG-API", _httpParams.RequestUri + " Response = " + apiLogModel.ResponseJson);
                    }
                    return result;
                }
                catch (HttpStatusException e) //API Not found 404
                {
                    if (!_httpParams.IsMultiRequest)
                    {
                        apiLogModel.ResponseJson = e.Message;
                        Log("API-Response","Exception: " + e.Message);
                    }

                    throw;
                }
                catch (Exception ex) //Any other exception from the Get (containing also the Deserialize) will be catched here
                {
                    if (!_httpParams.IsMultiRequest)
                    {
                        apiLogModel.ResponseJson = ex.Message;
                        Log("API-Response", "RestSharp Exception: " + ex.Message);
                    }

                    if (--retry == 0) // Check to see if this was the last retry and throw.
                    {
                        // Unlike PostAsync, the last attempt's error message is carried into the
                        // TimeoutException.
                        throw new TimeoutException(ex.Message);
                    }
                }
            }
            // As in PostAsync, reached only when Retry starts at 0 or below.
            Log("API-Response RestSharp Exception", "Request nhiều lần không có giá trị");
            throw new TimeoutException("Request nhiều lần không có giá trị");
        }

        /// <summary>
        /// Writes to the log file when NetStore.Current.IsWriteLogApi is set, otherwise to the
        /// debug log, matching HttpAction.Log.
        /// </summary>
        public static void Log(string tag, object log, Exception e = null)
        {
            if (NetStore.Current.IsWriteLogApi)
            {
                Logger.WriteFile(tag, log, e);
            }
            else
            {
                Logger.Debug(tag, log, e);
            }
        }
    }

}
