/*
 * Runs one JSON call to a search HTTP service through a fluent builder: setters fill the shared
 * HttpParams and the callbacks, then an OnComplete overload or Post sends the request.
 * RequestObject wraps RequestSharpByJson, which builds a RestSharp request, adds headers found by
 * reflection, logs the exchange and deserializes the reply into HttpResponse. GET sends query
 * parameters; other methods send a JSON body. RequestObject then sorts the reply into success,
 * no-result or error and runs the matching callback and the finish callback on the main thread.
 * Post returns the response object instead. When waiting is on, a wait dialog or circle is shown
 * for the duration of the call.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp;
using Shared.Connect.Common;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Essentials;
using HttpStatusException = Shared.Connect.Http.Core.HttpStatusException;

namespace Shared.Connect.BASearch
{
    /// <summary>
    /// Subclasses fix TRequest as the request body type and TResult as the Data type of the reply,
    /// and both need a public parameterless constructor. Setters change instance fields that the
    /// send methods read, so all configuration must be done before OnComplete or Post is awaited.
    /// </summary>
    public abstract class AbstractSearchServiceAction<TRequest, TResult>
        where TRequest : class, new()
        where TResult : class, new()
    {
        /// <summary>
        /// Logger tag for every Debug line written by Log.
        /// </summary>
        private const string Tag = "BaSearchHttpJsonAction";
        /// <summary>
        /// Quote characters stripped from both ends of the raw reply body before it is parsed.
        /// </summary>
        private static readonly char[] QuotationMarks = {'"'};

        private System.Action<HttpResponse<TResult>> _noResultAction;
        private Predicate<HttpResponse<TResult>> _isFail;
        /// <summary>
        /// Used only when _noResultAction is also set; otherwise a matching response falls through
        /// to the error-code check.
        /// </summary>
        private Predicate<HttpResponse<TResult>> _isNoResult;
        private System.Action _finishAction;
        private HttpParams _httpParams;
        private HttpRequest<TRequest, HttpHeader> _request;
        /// <summary>
        /// When true, RequestObject and Post show WaitDialog (if _waitingMessage is non-blank) or
        /// WaitCircle before sending, then close it with LfPopupPage.DismissAsync once the call
        /// returns or fails.
        /// </summary>
        private bool _isWaiting;
        private string _waitingMessage;

        /// <summary>
        /// Used only to deserialize replies: camel-case contract, dates converted to local time,
        /// and null JSON values leave properties at their defaults. Request bodies are serialized
        /// with JsonConvert defaults instead.
        /// </summary>
        private readonly JsonSerializerSettings _defaultSettings;

        public HttpParams HttpParams
        {
            // Creates the params on first read and refills a blank Url from NetStore.Current.Http
            // on every read, so a value given to SetUrl only holds while it is non-blank.
            get
            {
                if (_httpParams == null) {
                    _httpParams = new HttpParams();
                }

                if (string.IsNullOrWhiteSpace(_httpParams.Url))
                {
                    _httpParams.Url = NetStore.Current.Http;
                }

                return _httpParams;
            }
            set
            {
                _httpParams = value;
            }
        }

        protected AbstractSearchServiceAction()
        {
            _defaultSettings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                DateTimeZoneHandling = DateTimeZoneHandling.Local,
                NullValueHandling = NullValueHandling.Ignore
            };
            // Calls the virtual GetRequestUri from the base constructor, before any subclass
            // constructor body runs, so an override must not rely on subclass fields. The call
            // also creates _httpParams, which RequestObject, RequestSharpByJson and Post read
            // directly without the getter's null guard.
            InitMethodName();
        }

        private void InitMethodName()
        {
            SetRequestUri(GetRequestUri());
        }

        /// <summary>
        /// Defaults to the class's Route template, or else its name up to "Controller". For
        /// example, Add2GeoController yields "api/v1/internal/add2geo", so requests go to
        /// {Url}/api/v1/internal/add2geo.
        /// </summary>
        protected virtual string GetRequestUri()
        {
            return HttpUtils.GetRouteName(GetType());
        }

        public AbstractSearchServiceAction<TRequest, TResult> SetRequestUri(string requestUri)
        {
            HttpParams.RequestUri = requestUri;
            // MethodName is kept equal to RequestUri.
            HttpParams.MethodName = requestUri;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> AddHeader(string key, string value)
        {
            if (HttpParams.RequestHeaders == null)
            {
                HttpParams.RequestHeaders = new Dictionary<string, string>(3);
            }

            // A repeated key replaces the earlier value instead of throwing, as Dictionary.Add
            // would.
            if (HttpParams.RequestHeaders.ContainsKey(key))
            {
                HttpParams.RequestHeaders[key] = value;
            }
            else
            {
                HttpParams.RequestHeaders.Add(key, value);
            }
            
            return this;
        }

        /// <summary>
        /// Sets both the flag and Timeout; Timeout defaults to 10000, and RequestSharpByJson passes
        /// it to RestClient.Timeout unchanged.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> IsTimeOut(bool b, int timeout = 10000)
        {
            HttpParams.IsTimeout = b;
            HttpParams.Timeout = timeout;
            return this;
        }

        /// <summary>
        /// The id goes into the log tag and into RequestId of the responses this class builds. It
        /// is also passed to the two OnComplete overloads that take a long.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> OnSubscribeRequestId(long id)
        {
            HttpParams.RequestId = id;
            return this;
        }

        /// <summary>
        /// When true, RequestSharpByJson neither registers an ApiLogModel nor writes request,
        /// response or exception logs.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> IsMultiRequest(bool isMulti)
        {
            HttpParams.IsMultiRequest = isMulti;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> SetUrl(string url)
        {
            HttpParams.Url = url;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> SetRetry(int count)
        {
            HttpParams.Retry = count;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> IsWaiting(bool b)
        {
            this._isWaiting = b;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> SetWaitingMessage(string msg)
        {
            this._waitingMessage = msg;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> OnFinish(System.Action action)
        {
            this._finishAction = action;
            return this;
        }

        public AbstractSearchServiceAction<TRequest, TResult> OnNoResult(System.Action<HttpResponse<TResult>> action)
        {
            this._noResultAction = action;
            return this;
        }

        /// <summary>
        /// Checked first once a non-null reply arrives; true sends the reply to OnError as
        /// InvalidData, even when its error code is Success.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> IsError(Predicate<HttpResponse<TResult>> action)
        {
            this._isFail = action;
            return this;
        }

        /// <summary>
        /// Ignored unless OnNoResult has also set a handler.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> IsNoResult(Predicate<HttpResponse<TResult>> action)
        {
            this._isNoResult = action;
            return this;
        }

        private System.Action<BAErrorCode, HttpResponse<TResult>> OnErrorAction { get; set; }

        /// <summary>
        /// The handler gets a state code and a response. For HTTP status failures the state is
        /// Exception, while response.ErrorCode holds NotFoundApi or ExceptionHttpStatus, so both
        /// must be checked to tell them apart.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> OnError(System.Action<BAErrorCode, HttpResponse<TResult>> action)
        {
            this.OnErrorAction = action;
            return this;
        }

        /// <summary>
        /// Stored for RequestObject; Post takes its own request argument instead.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> OnSubscribe(HttpRequest<TRequest, HttpHeader> data)
        {
            this._request = data;
            return this;
        }

        /// <summary>
        /// HttpRequest is not covariant in THeader, so a request with a derived header type is
        /// rebuilt with the same Body and Headers references. Headers are later read by their
        /// runtime type, so properties of the derived header are still sent.
        /// </summary>
        public AbstractSearchServiceAction<TRequest, TResult> OnSubscribe<THeader>(HttpRequest<TRequest, THeader> data) where THeader: HttpHeader
        {
            this._request = new HttpRequest<TRequest, HttpHeader>()
            {
                Body = data.Body,
                Headers = data.Headers
            };
            return this;
        }

        /// <summary>
        /// Each OnComplete overload adapts its callback to the three-argument form that
        /// RequestObject calls. A null callback still sends the request and still runs the finish
        /// action.
        /// </summary>
        public async Task OnComplete(System.Action<TResult> action)
        {
            await RequestObject((result, httpAction, requestId) =>
            {
                if (action != null) {
                    action.Invoke(result);
                }
            });
        }
        
        public async Task OnComplete(System.Action<TResult, long> action)
        {
            await RequestObject((result, httpAction, requestId) =>
            {
                if (action != null)
                {
                    action.Invoke(result, requestId);
                }
            });
        }

        public async Task OnComplete(System.Action<TResult, AbstractSearchServiceAction<TRequest, TResult>> action)
        {
            await RequestObject((result, httpAction, requestId) =>
            {
                if (action != null) {
                    action.Invoke(result, httpAction);
                }
            });
        }

        public async Task OnComplete(System.Action<TResult, AbstractSearchServiceAction<TRequest, TResult>, long> action)
        {
            await RequestObject((result, httpAction, requestId) =>
            {
                if (action != null) {
                    action.Invoke(result, httpAction, requestId);
                }
            });
        }

        /// <summary>
        /// Sends _request and checks the outcome in this order: null reply, IsError match,
        /// IsNoResult match, non-Success error code, then success. Every branch inside the
        /// try/catch ends in exactly one main-thread dispatch, which runs the matching callback and
        /// then _finishAction.
        /// </summary>
        private async Task RequestObject(Action<TResult, AbstractSearchServiceAction<TRequest, TResult>, long> completedAction = null)
        {
            HttpResponse<TResult> response;
            if (_isWaiting)
            {
                if (!string.IsNullOrWhiteSpace(_waitingMessage))
                {
                    await WaitDialog.Show(_waitingMessage);
                }
                else
                {
                    await WaitCircle.Show();
                }
            }

            try
            {
                // The log tag carries the request id, e.g. "TAG-API SharpJson(42)" for id 42.
                HttpParams.LogTag = $"TAG-API SharpJson({HttpParams.RequestId})";

                response = await RequestSharpByJson<HttpResponse<TResult>>(_request);

                // The popup is dismissed before any callback is queued, so handlers run after it
                // is closed.
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                // A reply that deserialized to null lands here. With a no-result handler it
                // becomes a NoResult response; otherwise it is reported as a NullableResult error.
                if (response == null)
                {
                    if (_noResultAction != null)
                    {
                        ProcessNoResultAction(new HttpResponse<TResult>
                        {
                            ErrorCode = BAErrorCode.NoResult,
                            Status = false,
                            RequestId = _httpParams.RequestId
                        });
                    }
                    else
                    {
                        ProcessErrorAction(BAErrorCode.NullableResult, new HttpResponse<TResult>
                        {
                            ErrorCode = BAErrorCode.NullableResult,
                            Status = false,
                            RequestId = _httpParams.RequestId
                        });
                    }

                    return;
                }

                // The failure predicate is checked before the no-result predicate, so a response
                // matching both goes to OnError.
                if (_isFail != null)
                {
                    if (_isFail.Invoke(response))
                    {
                        ProcessErrorAction(BAErrorCode.InvalidData, response);
                        return;
                    }
                }

                if (_noResultAction != null && _isNoResult != null)
                {
                    if (_isNoResult.Invoke(response))
                    {
                        ProcessNoResultAction(response);
                        return;
                    }
                }

                // The server's own error code becomes the state passed to OnError, with the reply
                // itself as the response.
                if (response.ErrorCode != BAErrorCode.Success)
                {
                    ProcessErrorAction(response.ErrorCode, response);
                    return;
                }

                // Success hands response.Data, not the whole response, to the completion callback.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    {
                        completedAction?.Invoke(response.Data, this, HttpParams.RequestId);
                        _finishAction?.Invoke();
                    }
                });
            }
            catch (HttpStatusException e)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                // A 404 comes from RequestSharpByJson's own check; any other HttpStatusException
                // is reported as ExceptionHttpStatus.
                var isNotFound = e.StatusCode == HttpStatusCode.NotFound;
                ProcessErrorAction(BAErrorCode.Exception, new HttpResponse<TResult>
                {
                    ErrorCode = isNotFound ? BAErrorCode.NotFoundApi : BAErrorCode.ExceptionHttpStatus,
                    Status = false,
                    RequestId = _httpParams.RequestId
                });
            }
            catch (TimeoutException)
            {
                // RequestSharpByJson rethrows every failure other than HttpStatusException as
                // TimeoutException. Transport errors, non-404 failures and parse errors therefore
                // all arrive here and are reported as TimeOut.
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                ProcessErrorAction(BAErrorCode.TimeOut, new HttpResponse<TResult>
                {
                    ErrorCode = BAErrorCode.TimeOut,
                    Status = false,
                    RequestId = _httpParams.RequestId
                }); 
            }
            catch (Exception)
            {
                // Reached by exceptions raised outside RequestSharpByJson, for example from the
                // IsError or IsNoResult predicates or from closing the popup.
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                ProcessErrorAction(BAErrorCode.Exception, new HttpResponse<TResult>
                {
                    ErrorCode = BAErrorCode.Exception,
                    Status = false,
                    RequestId = _httpParams.RequestId
                });
            }
        }

        /// <summary>
        /// Builds a bare failure response when none is given, then queues OnError followed by the
        /// finish action on the main thread.
        /// </summary>
        private void ProcessErrorAction(BAErrorCode state, HttpResponse<TResult> result)
        {
            if (result == null)
            {
                result = new HttpResponse<TResult>
                {
                    ErrorCode = state,
                    Status = false,
                    RequestId = _httpParams.RequestId
                };
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                OnErrorAction?.Invoke(state, result);
                _finishAction?.Invoke();
            });
        }

        /// <summary>
        /// Calls _noResultAction without a null check, so callers invoke this only after confirming
        /// that handler is set.
        /// </summary>
        private void ProcessNoResultAction(HttpResponse<TResult> result)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                _noResultAction.Invoke(result);
                _finishAction?.Invoke();
            });
        }

        /// <summary>
        /// Sends one request and returns the parsed reply, or null for a body that deserializes to
        /// nothing. It throws HttpStatusException for a 404 and TimeoutException for every other
        /// failure, and both callers' catch blocks depend on that split.
        /// </summary>
        private async Task<TRet> RequestSharpByJson<TRet>(HttpRequest<TRequest, HttpHeader> data) where TRet : class, new()
        {
            // Only GET uses query parameters; PUT is sent as PUT and every other method as POST.
            var isGetMethod = _httpParams.HttpMethod == HttpMethod.Get;
            
            var apiLogModel = new ApiLogModel();

            // The log entry is registered here, and its remaining fields are assigned as the
            // request proceeds.
            if (!_httpParams.IsMultiRequest)
            {
                apiLogModel.Url = _httpParams.Url;
                apiLogModel.Key = _httpParams.RequestUri;
                NetStore.AddApiLog(apiLogModel);
            }

            try
            {
                // The endpoint is Url and RequestUri joined by one slash, e.g.
                // {Url}/api/v1/internal/search.
                var client = new RestClient($"{_httpParams.Url}/{_httpParams.RequestUri}") {Timeout = _httpParams.Timeout};

                string jsonBody;

                RestRequest request;
                if (isGetMethod)
                {
                    request = new RestRequest();
                    
                    UpdateQueryString(request, data.Body);
                    
                    // For GET, the logged request text comes from data.GetQueryString() rather
                    // than a JSON body.
                    jsonBody = data.GetQueryString();
                }
                else
                {
                    // Serialized with JsonConvert defaults, so JsonProperty names apply but
                    // _defaultSettings does not.
                    jsonBody = JsonConvert.SerializeObject(data.Body);
                    var rMethod = RestSharp.Method.POST;
                    if (_httpParams.HttpMethod == HttpMethod.Put)
                    {
                        rMethod = RestSharp.Method.PUT;
                    }
                    request = new RestRequest(rMethod);
                    request.AddJsonBody(jsonBody);
                }

                
                System.Text.StringBuilder sb = null;

                if (data.Headers != null)
                {
                    sb = new System.Text.StringBuilder("Header:[");
                    // Each public property of the header object's runtime type becomes an HTTP
                    // header, named by its JsonProperty name or else its property name; for
                    // HttpHeader that is ApiKey.
                    foreach (var propertyInfo in data.Headers.GetType().GetProperties())
                    {
                        try
                        {
                            var name = propertyInfo.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName ?? propertyInfo.Name;
                            // A null property value throws on ToString; the catch logs it and that
                            // header is skipped.
                            var value = propertyInfo.GetValue(data.Headers, null).ToString();
                            request.AddHeader(name, value);
                            
                            // Header values are masked as *** in the log text.
                            sb.Append("{"+name+":***}");
                        }
                        catch (Exception e)
                        {
                            Log("data.Headers => propertyInfo.Name = " + propertyInfo.Name + "; e = " + e.Message);
                        }
                    }

                    sb.Append("]");
                }

                if (!_httpParams.IsMultiRequest)
                {
                    apiLogModel.RequestHeaders = sb?.ToString();
                    apiLogModel.RequestJson = jsonBody;
                    Log($"{client.BaseUrl}?{apiLogModel.RequestJson}{apiLogModel.RequestHeaders}");
                }
                
                IRestResponse response = await client.ExecuteAsync(request);

                // Unsuccessful replies become exceptions: a 404 as HttpStatusException, otherwise
                // RestSharp's own error or the body text. The outer catch turns the latter two
                // into TimeoutException.
                if (!response.IsSuccessful)
                {
                    if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        throw new HttpStatusException(HttpStatusCode.NotFound, "Api Not Found 404");
                    }

                    if (response.ErrorException != null)
                    {
                        throw response.ErrorException;
                    }

                    throw new Exception(response.Content);   
                }

                var json = response.Content;
                // Every leading and trailing quote character is removed, so a reply wrapped in
                // quotes like "{...}" is parsed as {...}.
                json = json.TrimStart(QuotationMarks).TrimEnd(QuotationMarks);
                
                if (!_httpParams.IsMultiRequest)
                {
                    apiLogModel.ResponseJson = json;
                    Log(_httpParams.RequestUri + " Response = " + apiLogModel.ResponseJson);
                }

                // An empty body deserializes to null, which callers treat as a missing result.
                var nodeRet = JsonConvert.DeserializeObject<TRet>(json, _defaultSettings);

                return nodeRet;
            }
            catch (HttpStatusException e)
            {
                if (!_httpParams.IsMultiRequest)
                {
                    apiLogModel.RequestJson = e.Message;
                    Log("Exception: " + e.Message);
                }

                // Rethrown unchanged so callers can map a 404 to NotFoundApi.
                throw;
            }
            catch (Exception e)
            {
                if (!_httpParams.IsMultiRequest)
                {
                    apiLogModel.RequestJson = e.Message;
                    Log("Exception: " + e.Message);
                }

                // Keeps the message but changes the type, which the TimeoutException branch of
                // RequestObject relies on.
                throw new TimeoutException(e.Message);
            }
        }

        /// <summary>
        /// Adds one request parameter per public property of the body's runtime type, named by
        /// JsonProperty or else the property name, with the value's ToString. Null values throw,
        /// are logged and are left out. Example: Add2GeoRequest with Keys "abc" gives keys=abc.
        /// </summary>
        private static void UpdateQueryString(RestRequest request, object obj) {
            foreach (var propertyInfo in obj.GetType().GetProperties())
            {
                try
                {
                    var name = propertyInfo.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName;
                    var value = propertyInfo.GetValue(obj, null).ToString();
                
                    request.AddParameter(name ?? propertyInfo.Name, value);
                }
                catch (Exception e)
                {
                    Log("UpdateQueryString Mapping => propertyInfo.Name = " + propertyInfo.Name + "; e = " + e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the given request as POST and returns the response instead of calling callbacks;
        /// IsError, IsNoResult and the finish action are not used. Failures come back with only
        /// ErrorCode and RequestId set, so Data is null and Status is false.
        /// </summary>
        public async Task<HttpResponse<TResult>> Post(HttpRequest<TRequest, HttpHeader> request)
        {
            try
            {
                if (_isWaiting)
                {
                    if (!string.IsNullOrWhiteSpace(_waitingMessage))
                    {
                        await WaitDialog.Show(_waitingMessage);
                    }
                    else
                    {
                        await WaitCircle.Show();
                    }
                }

                // Overwrites whatever method HttpParams held, and the change stays on the instance
                // for later calls.
                _httpParams.HttpMethod = HttpMethod.Post;

                var response = await RequestSharpByJson<HttpResponse<TResult>>(request);

                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                if (response == null)
                {
                    return new HttpResponse<TResult>
                    {
                        ErrorCode = BAErrorCode.NullableResult,
                        RequestId = _httpParams.RequestId
                    };
                }

                if (response.ErrorCode != BAErrorCode.Success)
                {
                    // A non-Success reply is replaced by a new response carrying only its error
                    // code, so any Data it had is dropped.
                    return new HttpResponse<TResult>
                    {
                        ErrorCode = response.ErrorCode,
                        RequestId = _httpParams.RequestId
                    };
                }
                    
                return response;
            }
            catch (HttpStatusException ex)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                var isNotFound = ex.StatusCode == HttpStatusCode.NotFound;
                
                return new HttpResponse<TResult>
                {
                    ErrorCode = isNotFound ? BAErrorCode.NotFoundApi : BAErrorCode.ExceptionHttpStatus,
                    RequestId = _httpParams.RequestId
                };
            }
            catch (Exception)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                // Every non-status failure, including the TimeoutException from
                // RequestSharpByJson, is reported as NullableResult.
                return new HttpResponse<TResult>
                {
                    ErrorCode = BAErrorCode.NullableResult,
                    RequestId = _httpParams.RequestId
                };
            }
        }

        private static void Log(object log, Exception e = null)
        {
            Logger.Debug(Tag, log, e);
        }
    }
    /// <summary>
    /// Reply envelope whose payload is read from the JSON "Data" field.
    /// </summary>
    public class HttpResponse<T> : HttpResponseNoData
    {
        [JsonProperty("Data")]
        public T Data { get; set; }
    }

    /// <summary>
    /// Status fields every reply carries, read from the JSON fields "errorcode", "state" and
    /// "RequestId".
    /// </summary>
    public class HttpResponseNoData
    {
        [JsonProperty("errorcode")]
        public BAErrorCode ErrorCode { get; set; }

        [JsonProperty("state")]
        public bool Status { get; set; }
        
        [JsonProperty("RequestId")]
        public long RequestId { get; set; }
    }
}
