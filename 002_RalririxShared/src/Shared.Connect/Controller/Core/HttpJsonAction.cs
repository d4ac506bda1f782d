/*
 * Sends JSON API calls in two layers. HttpJsonService does the HTTP work: a GET, an HttpClient
 * POST and a RestSharp POST, with a retry loop and optional API logging on both POSTs.
 * HttpJsonAction is a fluent per-call builder that gathers its settings into one HttpParams object
 * and hands them to a new HttpJsonService. A caller chains setters and callbacks, supplies the
 * request with OnSubscribe and starts it with OnComplete. OnComplete runs RequestObject over
 * RestSharp and routes the parsed HttpResponse envelope to the complete, no-result or error
 * callback on the main thread. Post is the callback-free alternative over the HttpClient path and
 * folds failures into the returned ErrorCode.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Http.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using HttpStatusException = Shared.Connect.Http.Core.HttpStatusException;

namespace Shared.Connect.Controller.Core
{
    /// <summary>
    /// Holds only the settings and the serializer options. Each method builds a fresh HttpClient or
    /// RestClient from _httpParams for every call or attempt.
    /// </summary>
    public class HttpJsonService
    {
        /// <summary>
        /// Used only to parse responses; requests are serialized with JsonConvert defaults. Null
        /// members in the response JSON are skipped, and dates are converted to local time.
        /// </summary>
        private readonly JsonSerializerSettings _defaultSettings;
        private readonly HttpParams _httpParams;

        public HttpJsonService(HttpParams httpParams)
        {
            // A null argument falls back to a new HttpParams, so _httpParams is never null inside
            // the methods.
            _httpParams = httpParams ?? new HttpParams();
            _defaultSettings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                DateTimeZoneHandling = DateTimeZoneHandling.Local,
                NullValueHandling = NullValueHandling.Ignore
            };
        }

        /// <summary>
        /// Sends a GET to url, relative to _httpParams.Url, and deserializes the body whatever the
        /// status code. Any exception, including a malformed base Url or a timeout, is swallowed
        /// and yields default(T). The call is logged to NetStore either way.
        /// </summary>
        public async Task<T> GetAsync<T>(string url)
        {
            var apiLogModelValue = new Model.ApiLogModel
            {
                Key = url,
                Url = url,
                RequestJson = Uri.TryCreate(url, UriKind.Absolute, out var absoluteUri)
                    ? absoluteUri.Query
                    : (url.IndexOf('?') >= 0 ? url.Substring(url.IndexOf('?')) : string.Empty)
            };
            T httpResponse;
            try
            {
                using var httpClient = new HttpClient
                {
                    BaseAddress = new Uri(_httpParams.Url),
                    Timeout = TimeSpan.FromMilliseconds(_httpParams.Timeout)
                };
                using var response = await httpClient.GetAsync(url);
                var json = await response.Content.ReadAsStringAsync();
                Logger.Debug("API-Request", "Http Request = " + apiLogModelValue.Url);
                apiLogModelValue.ResponseJson = json;
                httpResponse = JsonConvert.DeserializeObject<T>(json, _defaultSettings);
            }
            catch (Exception e)
            {
                // The exception message takes the place of the response text, so the API log still
                // shows why no value was produced.
                apiLogModelValue.ResponseJson = "Exception :" + e.Message;
                httpResponse = default(T);
            }
            Logger.Debug("API", "Http Response = " + apiLogModelValue.ResponseJson);
            NetStore.AddApiLog(apiLogModelValue);
            return httpResponse;
        }

        private static readonly string TimeNowKeyHeader = "TimeNow";

        /// <summary>
        /// POSTs data as JSON through HttpClient and deserializes the body into TResult, making at
        /// most _httpParams.Retry attempts in total. Example with Retry = 3: the first and second
        /// failures loop again, and the third failure drops retry to 0 and rethrows that attempt's
        /// exception unchanged. A success returns at once.
        /// </summary>
        public async Task<TResult> RequestByJson<TResult>(object data)
        {
            TResult result;
            var retry = _httpParams.Retry;
            while (retry > 0)
            {
                // A new log entry is created for each attempt. Unless IsMultiRequest is set, it is
                // registered with NetStore before the request goes out, and its fields are filled
                // in as the attempt proceeds.
                var apiLogModel = new Model.ApiLogModel();
                if (_httpParams.IsMultiRequest == false)
                {
                    apiLogModel.Url = _httpParams.Url;
                    apiLogModel.Key = _httpParams.RequestUri;
                    NetStore.AddApiLog(apiLogModel);
                }
                try
                {
                    var json = JsonConvert.SerializeObject(data);

                    using var content = new StringContent(json, Encoding.UTF8)
                    {
                        Headers =
                        {
                            ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json")
                        }
                    };
                    using var httpClient = new HttpClient
                    {
                        BaseAddress = new Uri(_httpParams.Url),
                        Timeout = TimeSpan.FromMilliseconds(_httpParams.Timeout)
                    };

                    // Headers from HttpParams are copied onto this client and also collected into
                    // Header:[{key:value}...] text for the log. The text stays null when there are
                    // no headers.
                    StringBuilder requestHeaderValuePairs = null;

                    if (_httpParams.RequestHeaders != null && _httpParams.RequestHeaders.Count > 0)
                    {
                        requestHeaderValuePairs = new StringBuilder("Header:[");
                        foreach (var header in _httpParams.RequestHeaders)
                        {
                            httpClient.DefaultRequestHeaders.Add(header.Key, header.Value);
                            requestHeaderValuePairs.Append("{" + header.Key + ":" + header.Value + "}");
                        }
                        requestHeaderValuePairs.Append("]");
                    }

                    if (_httpParams.IsMultiRequest == false)
                    {
                        apiLogModel.RequestJson = json;
                        apiLogModel.RequestHeaders = requestHeaderValuePairs?.ToString();
                        Log("API Json Request",
                            $"{httpClient.BaseAddress}{_httpParams.RequestUri}?{json ?? ""}{requestHeaderValuePairs}");

                    }

                    using var response = await httpClient.PostAsync("/" + _httpParams.RequestUri, content);

                    // Only 200 counts as success; any other status, including other 2xx codes,
                    // throws. The general catch below then handles it, so it is retried like any
                    // other failure.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new HttpStatusException(response.StatusCode, $"HttpStatusCode = {response.StatusCode}");
                    }

                    var dataContent = await response.Content.ReadAsStringAsync();
                    if (_httpParams.IsMultiRequest == false)
                    {
                        apiLogModel.ResponseJson = dataContent;
                        Log("API Json Response", $"{_httpParams.RequestUri} = {dataContent}");
                    }

                    result = JsonConvert.DeserializeObject<TResult>(dataContent, _defaultSettings);
                }

                catch (HttpRequestException e)
                {
                    if (_httpParams.IsMultiRequest == false)
                    {
                        apiLogModel.ResponseJson = $"{_httpParams.RequestUri} = {e.Message}";

                        Log("API Json Exception", apiLogModel.ResponseJson);
                    }
                    // retry is decremented before the test, so the last permitted attempt rethrows
                    // instead of looping.
                    if (--retry != 0) continue;
                    throw;
                }
                catch (Exception e)
                {
                    if (_httpParams.IsMultiRequest == false)
                    {
                        apiLogModel.ResponseJson = e.Message;
                        Log("API Json Exception", _httpParams.RequestUri + " = " + e.Message);
                    }

                    if (--retry != 0) continue;
                    throw;
                }
                return result;
            }
            // Reached only when Retry starts at zero or below, since every started attempt either
            // returns or, on its last try, rethrows.
            Log("API Json", _httpParams.RequestUri + " Request nhiều lần không có giá trị");
            throw new System.TimeoutException("Request nhiều lần không có giá trị");
        }

        /// <summary>
        /// Characters stripped from both ends of RestSharp response bodies.
        /// </summary>
        private static readonly char[] QuotationMarks = { '\"' };

        /// <summary>
        /// POSTs data through RestSharp to Url/RequestUri and deserializes the body into TResult.
        /// Unlike RequestByJson, a 404 is thrown at once without retry. Exhausted retries end in a
        /// TimeoutException carrying the last error message, not the original exception.
        /// </summary>
        public async Task<TResult> PostAsyncByRestSharp<TResult>(object data) where TResult : class, new()
        {
            // Serialized once, outside the retry loop, so every attempt sends the same text.
            var jsonData = JsonConvert.SerializeObject(data);

            var retry = _httpParams.Retry;
            while (retry > 0)
            {
                var apiLogModel = new Model.ApiLogModel();
                if (_httpParams.IsMultiRequest == false)
                {
                    apiLogModel.Url = _httpParams.Url;
                    apiLogModel.Key = _httpParams.RequestUri;
                    NetStore.AddApiLog(apiLogModel);
                }
                try
                {
                    // A new client is built for each attempt. The full endpoint goes into the
                    // client's base URL, so the request itself carries no resource path.
                    var options = new RestSharp.RestClient(_httpParams.Url + "/" + _httpParams.RequestUri)
                    {
                        Timeout = _httpParams.Timeout
                    };

                    var request = new RestSharp.RestRequest(RestSharp.Method.POST).AddJsonBody(jsonData);


                    StringBuilder requestHeaderValuePairs = null;

                    if (_httpParams.RequestHeaders != null && _httpParams.RequestHeaders.Count > 0)
                    {
                        requestHeaderValuePairs = new StringBuilder("Header:[");
                        foreach (var header in _httpParams.RequestHeaders)
                        {
                            request.AddHeader(header.Key, header.Value);
                            requestHeaderValuePairs.Append("{" + header.Key + ":" + header.Value + "}");
                        }
                        requestHeaderValuePairs.Append("]");
                    }

                    if (_httpParams.IsMultiRequest == false)
                    {
                        apiLogModel.RequestHeaders = requestHeaderValuePairs?.ToString();
                        apiLogModel.RequestJson = jsonData;
                        Log("API-RestSharpRequest", $"{options.BaseUrl}?{apiLogModel.RequestJson}{apiLogModel.RequestHeaders}");
                    }

                    var response = await options.ExecuteAsync(request);

                    // The order of failure checks matters. A 404 becomes HttpStatusException,
                    // which the first catch rethrows untouched. A transport error is rethrown
                    // as-is, and any other failure carries the body text; both land in the general
                    // catch and are retried.
                    if (response.IsSuccessful == false)
                    {
                        if (response.StatusCode == HttpStatusCode.NotFound)
                            throw new HttpStatusException(HttpStatusCode.NotFound, "Api Not Found 404");

                        if (response.ErrorException != null)
                            throw response.ErrorException;

                        throw new Exception(response.Content);
                    }

                    var result = response.Content;

                    // Every leading and trailing double-quote character is removed, so a body of
                    // "x" becomes x before parsing.
                    result = result.TrimStart(QuotationMarks).TrimEnd(QuotationMarks);

                    if (_httpParams.IsMultiRequest == false)
                    {
                        apiLogModel.ResponseJson = result;
                        Log("TAG-API", _httpParams.RequestUri + " RestSharpResponse = " + apiLogModel.ResponseJson);
                    }

                    var httpResponse = default(TResult);

                    // An empty or whitespace-only body is not parsed and returns default(TResult),
                    // which is null under the class constraint.
                    if (string.IsNullOrWhiteSpace(result) == false)
                    {
                        httpResponse = JsonConvert.DeserializeObject<TResult>(result, _defaultSettings);
                    }

                    return httpResponse;
                }
                catch (HttpStatusException e)
                {
                    if (_httpParams.IsMultiRequest == false)
                    {
                        apiLogModel.RequestJson = e.Message;
                        Log("API-RestSharpResponse", _httpParams.RequestUri + " Exception: " + e.Message);
                    }

                    // A 404 stops here without using up the remaining retries.
                    throw;
                }
                catch (Exception e)
                {
                    if (_httpParams.IsMultiRequest == false)
                    {
                        apiLogModel.RequestJson = e.Message;
                        Log("API-RestSharpResponse", _httpParams.RequestUri + " Exception: " + e.Message);
                    }
                    // This line is logged even when IsMultiRequest is set.
                    Log("API-RestSharpResponse Exception", $"_httpParams.Retry: {retry}");

                    if (--retry != 0) continue;

                    // On the last attempt the original exception type is replaced by a
                    // TimeoutException with the same message.
                    throw new System.TimeoutException(e.Message);
                }
            }
            // Reached only when Retry starts at zero or below.
            Log("API-RestSharpResponse", _httpParams.RequestUri + " Exception: Request nhiều lần không có giá trị");
            throw new System.TimeoutException("Request nhiều lần không có giá trị");
        }

        /// <summary>
        /// Routes log output to Logger.WriteFile when NetStore.Current.IsWriteLogApi is set,
        /// otherwise to Logger.Debug.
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

    public abstract partial class HttpJsonAction<TRequest, TResult>
        where TRequest : class, new()
        where TResult : class, new()
    {

        /// <summary>
        /// Callback for a reply judged to have no result. While it is null, a null reply goes to
        /// the error callback and the IsNoResult test is never consulted.
        /// </summary>
        protected System.Action<HttpResponse<TResult>> NoResultAction;

        /// <summary>
        /// Optional test run first on every non-null reply. When it returns true, the reply goes to
        /// the error callback with ErrorCode.InvalidData, even if its own ErrorCode is Ok.
        /// </summary>
        protected Predicate<HttpResponse<TResult>> IsFail;

        /// <summary>
        /// Optional no-result test, consulted only when NoResultAction is also set and IsFail did
        /// not match.
        /// </summary>
        protected Predicate<HttpResponse<TResult>> _isNoResult;



        /// <summary>
        /// Runs after whichever callback ends a RequestObject call (complete, error or no-result),
        /// on the main thread. Post never runs it.
        /// </summary>
        protected Action FinishAction;

        /// <summary>
        /// Backing field shared by all the fluent setters. It is created on first access through
        /// HttpParams, which the constructor triggers.
        /// </summary>
        private HttpParams _httpParams;

        /// <summary>
        /// Creates the settings lazily. While Url is blank, every read fills it from
        /// NetStore.Current.Http, so a Url set by SetUrl wins, but clearing it brings back the
        /// store value.
        /// </summary>
        protected HttpParams HttpParams
        {
            get
            {
                if (_httpParams == null)
                {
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

        /// <summary>
        /// Calls the virtual GetMethodName from the base constructor. An override therefore runs
        /// before the derived constructor body and must not rely on derived fields.
        /// </summary>
        protected HttpJsonAction()
        {
            InitMethodName();
        }

        private void InitMethodName()
        {
            SetMethodName(GetMethodName());
        }
        private static readonly string[] ControllerApi = { "Controller" };

        /// <summary>
        /// Takes the text before the first "Controller" in the runtime type name. For
        /// CompanyPromotionStatusController this gives CompanyPromotionStatus, so RequestUri
        /// becomes api/CompanyPromotionStatus. A name without "Controller" is used whole.
        /// </summary>
        protected virtual string GetMethodName()
        {
            return GetType().Name.Split(ControllerApi, System.StringSplitOptions.None)[0];
        }


        /// <summary>
        /// Adds or overwrites a header in HttpParams. Headers stay in place for later calls on the
        /// same action.
        /// </summary>
        public HttpJsonAction<TRequest, TResult> AddHeader(string key, string value)
        {
            HttpParams.RequestHeaders ??= new Dictionary<string, string>(3);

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
        /// Payload sent by RequestObject, set through OnSubscribe; Post takes its payload as an
        /// argument instead.
        /// </summary>
        protected TRequest Request;

        /// <summary>
        /// Invoked first in RequestObject, before the waiting UI and any network work; Post does
        /// not call it.
        /// </summary>
        protected Action StartAction;

        public HttpJsonAction<TRequest, TResult> SetTimeout(int timeout)
        {
            HttpParams.Timeout = timeout;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> IsMultiRequest(bool isMulti)
        {
            HttpParams.IsMultiRequest = isMulti;
            return this;
        }

        /// <summary>
        /// Sets both the name and the path, always prefixing api/, so SetMethodName("X") sends
        /// requests to api/X.
        /// </summary>
        public HttpJsonAction<TRequest, TResult> SetMethodName(string methodName)
        {
            HttpParams.MethodName = methodName;
            HttpParams.RequestUri = "api/" + methodName;

            return this;
        }

        public HttpJsonAction<TRequest, TResult> SetUrl(string url)
        {
            HttpParams.Url = url;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> SetRetry(int count)
        {
            HttpParams.Retry = count;
            return this;
        }

        /// <summary>
        /// When true, RequestObject and Post show a WaitDialog with _waitingMessage, or a
        /// WaitCircle if the message is blank. They dismiss LfPopupPage afterwards.
        /// </summary>
        protected bool _isWaiting;

        protected string _waitingMessage;

        /// <summary>
        /// Có đang call api thì hiện màn hình che chờ hay không
        /// </summary>
        public HttpJsonAction<TRequest, TResult> IsWaiting(bool b)
        {
            _isWaiting = b;
            return this;
        }
        /// <summary>
        /// message nội dung pop up chờ
        /// </summary>
        public HttpJsonAction<TRequest, TResult> SetWaitingMessage(string msg)
        {
            _waitingMessage = msg;
            return this;
        }

        /// <summary>
        /// Action trước khi request được gửi đi
        /// </summary>
        public HttpJsonAction<TRequest, TResult> OnStart(Action action)
        {
            StartAction = action;
            return this;
        }

        /// <summary>
        /// Writes _httpParams directly; it is already non-null because the constructor's
        /// SetMethodName call went through the HttpParams getter. The id goes into every envelope
        /// the action builds itself, while server replies keep their own RequestId.
        /// </summary>
        public HttpJsonAction<TRequest, TResult> OnSubscribeId(long id)
        {
            _httpParams.RequestId = id;
            return this;
        }

        public HttpJsonAction<TRequest, TResult> OnFinish(Action action)
        {
            FinishAction = action;
            return this;
        }

        /// <summary>
        /// Có gọi được api đến server, có nhận được response nhưng trả về là null,
        /// không gọi sẽ hướng thành OnError.
        /// </summary>
        public HttpJsonAction<TRequest, TResult> OnNoResult(System.Action<HttpResponse<TResult>> action)
        {
            NoResultAction = action;
            return this;
        }

        /// <summary>
        /// Mặc định khi dữ liệu trả về không phải null.
        /// sử dụng để gán dữ liệu trả về mặc định null
        /// không set sẽ hướng thành Complete
        /// </summary>
        public HttpJsonAction<TRequest, TResult> IsError(Predicate<HttpResponse<TResult>> action)
        {
            IsFail = action;
            return this;
        }

        /// <summary>
        /// Set khi Response.Data = null. không set sẽ hướng thành OnError
        /// </summary>
        public HttpJsonAction<TRequest, TResult> IsNoResult(Predicate<HttpResponse<TResult>> action)
        {
            _isNoResult = action;
            return this;
        }

        /// <summary>
        /// Receives the state chosen by RequestObject and the reply. ProcessErrorAction never
        /// passes a null reply.
        /// </summary>
        private Action<ErrorCode, HttpResponse<TResult>> ErrorAction { get; set; }

        /// <summary>
        /// set khi không gọi đựoc api hoặc gọi được api nhưng trả về mã lỗi
        /// </summary>
        public HttpJsonAction<TRequest, TResult> OnError(Action<ErrorCode, HttpResponse<TResult>> action)
        {
            ErrorAction = action;
            return this;
        }

        /// <summary>
        /// Stores a reference to the request object, not a copy, so changes made to it before
        /// OnComplete are included in what is sent.
        /// </summary>
        public HttpJsonAction<TRequest, TResult> OnSubscribe(TRequest data)
        {
            this.Request = data;
            return this;
        }

        /// <summary>
        /// All three OnComplete overloads start the request and differ only in what the success
        /// callback receives. A null action still sends the request and still runs FinishAction.
        /// </summary>
        public async Task OnComplete(Action<TResult> action)
        {
            await RequestObject((result, httpAction) =>
            {
                action?.Invoke(result);
            });
        }
        public async Task OnComplete(Action<TResult, HttpJsonAction<TRequest, TResult>> action)
        {
            await RequestObject(action);
        }

        /// <summary>
        /// Also passes the id set through OnSubscribeId.
        /// </summary>
        public async Task OnComplete(Action<TResult, HttpJsonAction<TRequest, TResult>, long> action)
        {
            await RequestObject((result, httpAction) =>
            {
                action?.Invoke(result, this, _httpParams.RequestId);
            });
        }

        /// <summary>
        /// When result is null, substitutes a minimal envelope whose message is the state's name.
        /// It then posts ErrorAction and FinishAction, in that order, to the main thread.
        /// </summary>
        protected void ProcessErrorAction(ErrorCode state, HttpResponse<TResult> result)
        {

            if (result == null)
                result = new HttpResponse<TResult>
                {
                    ErrorCode = state,
                    Message = state.ToName(),
                    RequestId = _httpParams.RequestId
                };
            // MainThread.BeginInvokeOnMainThread runs inline when already on the main thread.
            // Otherwise it queues the callbacks, and the awaiting caller may resume before they
            // run.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ErrorAction?.Invoke(state, result);
                FinishAction?.Invoke();
            });
        }

        /// <summary>
        /// Invokes NoResultAction without a null check; both call sites check that it is set first.
        /// </summary>
        protected void ProcessNoResultAction(HttpResponse<TResult> result)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                NoResultAction.Invoke(result);
                FinishAction?.Invoke();
            });
        }

        /// <summary>
        /// Runs one request and routes its outcome. A non-null reply is checked against IsFail,
        /// then the no-result test, then ErrorCode != Ok, and only then counts as success. Example:
        /// a reply with ErrorCode Ok and null Data, with no no-result setup, reaches the success
        /// callback with null.
        /// </summary>
        protected virtual async Task RequestObject(Action<TResult, HttpJsonAction<TRequest, TResult>> completedAction = null)
        {
            HttpResponse<TResult> response;
            StartAction?.Invoke();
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
                // Added on every run so the header follows the current NetStore language;
                // AddHeader overwrites any earlier value.
                AddHeader(LanguageHeaderKey, NetStore.Current.Language);
                var controller = new HttpJsonService(HttpParams);
                // Uses the RestSharp path, so a 404 arrives as HttpStatusException without
                // retries, and exhausted retries arrive as TimeoutException.
                response = await controller.PostAsyncByRestSharp<HttpResponse<TResult>>(Request);
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }
                // A null envelope comes from an empty or whitespace body, or from JSON that parsed
                // to null.
                if (response == null)
                {
                    if (NoResultAction != null)
                    {
                        ProcessNoResultAction(new HttpResponse<TResult>
                        {
                            ErrorCode = ErrorCode.NoResult,
                            Message = Strings.NoResult,
                            RequestId = _httpParams.RequestId
                        });
                    }
                    else
                    {
                        ProcessErrorAction(ErrorCode.NullableResult, new HttpResponse<TResult>
                        {
                            ErrorCode = ErrorCode.NullableResult,
                            Message = Strings.SNotServerInfo,
                            RequestId = _httpParams.RequestId
                        });
                    }
                    return;
                }
                if (IsFail != null && IsFail.Invoke(response))
                {
                    ProcessErrorAction(ErrorCode.InvalidData, response);
                    return;
                }

                if (NoResultAction != null && _isNoResult != null && _isNoResult.Invoke(response))
                {
                    ProcessNoResultAction(response);
                    return;
                }
                // The server's own code is passed as the state, so OnError sees it directly.
                if (response.ErrorCode != ErrorCode.Ok)
                {
                    ProcessErrorAction(response.ErrorCode, response);
                    return;
                }

                // Data is handed over without a null check; only the envelope itself is checked
                // above.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    completedAction?.Invoke(response.Data, this);

                    FinishAction?.Invoke();
                });
            }
            catch (HttpStatusException e)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }
                // The error callback's first argument is Exception in both cases. A 404 can be
                // told apart only by result.ErrorCode NoSubscribe and the ApiNotFound message.
                var isNotfound = e.StatusCode == HttpStatusCode.NotFound;
                ProcessErrorAction(ErrorCode.Exception, new HttpResponse<TResult>
                {
                    ErrorCode = isNotfound ? ErrorCode.NoSubscribe :
                        ErrorCode.Exception,
                    Message = isNotfound ? Strings.ApiNotFound : Strings.SNotServerInfo,
                    RequestId = _httpParams.RequestId
                });
            }

            catch (Exception)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }
                // Any other failure ends here as ErrorCode.Exception. This includes the
                // TimeoutException after exhausted retries and exceptions thrown by IsFail or the
                // no-result test.
                ProcessErrorAction(ErrorCode.Exception, new HttpResponse<TResult>
                {
                    ErrorCode = ErrorCode.Exception,
                    Message = Strings.SNotServerInfo,
                    RequestId = _httpParams.RequestId
                });
            }
        }

        /// <summary>
        /// Plain GET through HttpJsonService.GetAsync, with no waiting UI, callbacks or Language
        /// header. It returns null on any failure.
        /// </summary>
        public async Task<TResult> Get(string url)
        {
            var controller = new HttpJsonService(HttpParams);
            return await controller.GetAsync<TResult>(url);
        }

        /// <summary>
        /// Callback-free POST over the HttpClient path that returns an envelope instead of
        /// throwing. Unlike RequestObject, it does not add the Language header itself and ignores
        /// IsFail, the no-result test and every callback. Generic failures map to NullableResult,
        /// not Exception.
        /// </summary>
        public async Task<HttpResponse<TResult>> Post(TRequest request)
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
                var controller = new HttpJsonService(HttpParams);
                var response = await controller.RequestByJson<HttpResponse<TResult>>(request);
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }
                if (response == null)
                {
                    return new HttpResponse<TResult>
                    {
                        ErrorCode = ErrorCode.NullableResult,
                        Message = Strings.SNotServerInfo,
                        RequestId = _httpParams.RequestId
                    };
                }

                // A non-Ok reply is rebuilt without its Data. A missing Message falls back to the
                // description of the code.
                if (response.ErrorCode != ErrorCode.Ok)
                {
                    return new HttpResponse<TResult>
                    {
                        ErrorCode = response.ErrorCode,
                        Message = response.Message ?? response.ErrorCode.GetDescription(),
                        RequestId = _httpParams.RequestId
                    };
                }
                return response;
            }
            catch (HttpStatusException e)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }
                // RequestByJson has already retried a non-200 status, so only the final
                // HttpStatusException reaches here. A 404 maps to NoSubscribe.
                var isNotfound = e.StatusCode == HttpStatusCode.NotFound;
                return new HttpResponse<TResult>
                {
                    ErrorCode = isNotfound ? ErrorCode.NoSubscribe : ErrorCode.Exception,
                    Message = isNotfound ? Strings.ApiNotFound : Strings.SNotServerInfo,
                    RequestId = _httpParams.RequestId
                };
            }
            catch (Exception e)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }
                Logger.Debug("API Error -" + HttpParams.RequestUri, e.Message);
                return new HttpResponse<TResult>
                {
                    ErrorCode = ErrorCode.NullableResult,
                    Message = Strings.SNotServerInfo,
                    RequestId = _httpParams.RequestId
                };
            }
        }

        /// <summary>
        /// Header name under which RequestObject sends NetStore.Current.Language.
        /// </summary>
        private const string LanguageHeaderKey = "Language";
        protected void Log(string tag, object log, Exception e = null)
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
