using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.Widget;
using Xamarin.Essentials;

namespace Shared.Connect.Http.Core
{
    /// <summary>
    /// Action để gọi lên server
    /// </summary>

    public abstract partial class HttpAction<TRequest, TResult>
        where TRequest : class, new()
        where TResult : class, new()
    {
        /// <summary>
        /// Base for every API call: configure it fluently, then await an OnComplete overload. The
        /// default GetMethodName splits the class name on this token and keeps the first piece.
        /// </summary>
        private static readonly string[] ControllerApi = { "Controller" };
        private static readonly IDictionary<string, long> Dictionary = new Dictionary<string, long>();
        public Action<ErrorCode, TResult> ErrorAction { get; private set; }

        public Action<ErrorCode> TimeoutAction { get; private set; }
        protected Action StartAction;
        protected Action<TResult> NoResultAction;
        protected Predicate<TResult> IsErrorProp;
        protected Predicate<TResult> IsNoResultProp;
        protected Action FinishAction;
        protected bool IsLooper;

        /// <summary>
        /// Cấu hình Thông số Requset lên, Format nội dung trả về, có sử dụng cache hay không
        /// </summary>


        HttpParams _httpParams;
        /// <summary>
        /// Created lazily on first read. A blank Url is refilled from NetStore.Current.Http on
        /// every read, so SetUrl with a blank value has no lasting effect.
        /// </summary>
        public HttpParams HttpParams
        {
            get
            {
                if (_httpParams == null) _httpParams = new HttpParams();
                if (string.IsNullOrWhiteSpace(_httpParams.Url))
                    _httpParams.Url = NetStore.Current.Http;
                return _httpParams;
            }
            // Assigning a new HttpParams drops the MethodName and RequestUri set in the
            // constructor unless the new instance already carries them; call SetMethodName again
            // afterwards.
            set { _httpParams = value; }

        }

        /// <summary>
        /// Request id - Được khởi tạo bởi Ticks khi gửi request
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Dữ liệu đầu vào gửi lên Server
        /// </summary>
        protected TRequest HttpActionRequest;

        /// <summary>
        /// Có cho hiện thông báo đang đợi lên server hay không
        /// </summary>
        protected bool IsWaitingProp;

        /// <summary>
        /// Nội dung thông báo đang đợi lên server
        /// </summary>
        protected string WaitingMessage;

        /// <summary>
        /// Hàm khởi tạo mặc định
        /// </summary>
        protected HttpAction()
        {
            // Runs the virtual GetMethodName and GetPrefixMethodName from the base constructor,
            // before any derived constructor body.
            InitMethodName();
        }
        /// <summary>
        /// Khởi tạo phương thức thông qua việc lấy tên class, xóa hậu tố Controller
        /// Ví dụ OrderController => order
        /// </summary>
        private void InitMethodName()
        {
            SetMethodName(GetMethodName());
        }

        /// <summary>
        /// Tên phương thức trên WebApi 2
        /// Vd: BookingController => Booking
        /// </summary>
        /// <returns></returns>
        public virtual string GetMethodName()
        {
            // BookingScheduleController becomes BookingSchedule. A name without "Controller" comes
            // back whole.
            return GetType().Name.Split(ControllerApi, StringSplitOptions.None)[0];
        }

        #region Properties
        /// <summary>
        /// Thêm headers cho Request
        /// VD: AddHeader("ApiKey","key")
        /// </summary>
        public HttpAction<TRequest, TResult> AddHeader(string key, string value)
        {
            // An existing key is overwritten, so each header name holds one value. Headers live on
            // HttpParams and are sent on every later call of this action.
            var dict = HttpParams.RequestHeaders;

            if (dict == null)
                dict = HttpParams.RequestHeaders = new Dictionary<string, string>(3);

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
        /// Thời gian tối đa nhận dữ liệu trên Server trả về
        /// </summary>
        /// <param name="timeout">10s mặc định</param>
        public HttpAction<TRequest, TResult> SetTimeout(int timeout)
        {
            HttpParams.Timeout = timeout;
            return this;
        }

        /// <summary>
        /// Có đồng thời nhiều luồng hay không
        /// Dùng đồng thời khi xử lý dữ liệu lớn, xử lý nhanh,
        /// Dùng mặc định nếu xử lý dữ liệu nhẹ, tránh CPU tăng nóng
        /// </summary>
        public HttpAction<TRequest, TResult> IsMultiRequest(bool isMulti)
        {
            HttpParams.IsMultiRequest = isMulti;
            return this;
        }

        /// <summary>
        /// Gán Id cho Action
        /// </summary>
        /// <param name="id">Request Id</param>
        /// 
        public HttpAction<TRequest, TResult> OnSubscribeId(long id)
        {
            // This RequestId, not Id, is the long handed to completion callbacks. It stays 0
            // unless set here.
            _httpParams.RequestId = id;
            return this;
        }

        /// <summary>
        /// Đặt tên cho phương thức và qua nó để thiết lập Url Path
        /// </summary>
        /// <param name="methodName"> Tên phương thức</param>
        public void SetMethodName(string methodName)
        {
            HttpParams.MethodName = methodName;
            // Example: prefix "api/" plus "SyncDataAlteTra" gives RequestUri
            // "api/SyncDataAlteTra".
            HttpParams.RequestUri = GetPrefixMethodName() + methodName;
        }
        private const string ApiLink = "api/";

        /// <summary>
        /// Tiền tố: mặc định *api/*
        /// </summary>
        /// <returns></returns>
        public virtual string GetPrefixMethodName()
        {
            // An override takes effect at construction, since SetMethodName calls this from the
            // base constructor.
            return ApiLink;
        }

        /// <summary>
        /// Đường dẫn httpclient cho truy vấn WebApi2
        /// VD: http://localhost:5500/
        /// </summary>
        public HttpAction<TRequest, TResult> SetUrl(string url)
        {
            HttpParams.Url = url;
            return this;
        }

        /// <summary>
        /// Lấy đường dẫn Action
        /// </summary>
        /// <returns></returns>
        public virtual string GetUrl()
        {
            return HttpParams.Url;
        }


        /// <summary>
        /// Thiết lập số lượng request trên webapi trong trường hợp fail link
        /// </summary>
        public HttpAction<TRequest, TResult> SetRetry(int count)
        {
            // Count is total attempts, not extra ones: 3 means at most three posts. A count of 0
            // or less sends nothing and ends in TimeoutException.
            HttpParams.Retry = count;
            return this;
        }


        /// <summary>
        /// Có hiển thị đang nạp dữ liệu (nếu true) & messas (nếu có) hay không
        /// </summary>
        /// <returns></returns>
        public HttpAction<TRequest, TResult> IsWaiting(bool b)
        {
            IsWaitingProp = b;
            return this;
        }

        /// <summary>
        /// True sends through RestSharp (PostAsyncByRestSharp), false through HttpClient
        /// (PostAsync); HttpParams already defaults to true. Timeout is in milliseconds.
        /// </summary>
        public HttpAction<TRequest, TResult> IsTimeOut(bool b, int timeout = 10000)
        {
            HttpParams.IsTimeout = b;
            HttpParams.Timeout = timeout;
            return this;
        }

        /// <summary>
        /// Nội dung đang nạp dữ liệu
        /// </summary>
        /// <returns></returns>
        public HttpAction<TRequest, TResult> SetWaitingMessage(string msg)
        {
            WaitingMessage = msg;
            return this;
        }
        /// <summary>
        /// Sự kiện bắt đầu HttpClient
        /// </summary>
        public HttpAction<TRequest, TResult> OnStart(Action action)
        {
            StartAction = action;
            return this;
        }


        /// <summary>
        /// Sự kiện hoàn thành HttpClient, gọi khi httpclient hoàn thành
        /// </summary>
        public HttpAction<TRequest, TResult> OnFinish(Action action)
        {
            FinishAction = action;
            return this;
        }

        /// <summary>
        /// Sự kiện server trả về Http Ok nhưng không co nội dung, nhận status HttpStatusCode.NoContent, 
        /// VD Nếu server trả HttpStatusCode.NotFound thì sẽ nhận được mã lỗi trên OnError
        /// </summary>
        public HttpAction<TRequest, TResult> OnNoResult(Action<TResult> action)
        {
            NoResultAction = action;
            return this;
        }

        /// <summary>
        /// Sự kiện lỗi dữ liệu trên server trả về format đúng (TResult), nhưng có IsError=true
        /// </summary>
        public HttpAction<TRequest, TResult> IsError(Predicate<TResult> action)
        {
            IsErrorProp = action;
            return this;
        }

        /// <summary>
        /// Sự kiện noresult trên server trả về format đúng (TResult), nhưng có IsError=true,
        /// VD: IsError(result=>result.code==0);
        /// </summary>
        public HttpAction<TRequest, TResult> IsNoResult(Predicate<TResult> action)
        {
            IsNoResultProp = action;
            return this;
        }
        /// <summary>
        /// Sự kiện lỗi cho truy vấn dữ liệu trên server (bao gồm server trả lỗi và lỗi kết nổi)
        /// </summary>
        public HttpAction<TRequest, TResult> OnError(Action<ErrorCode, TResult> action)
        {
            ErrorAction = action;
            return this;
        }

        public HttpAction<TRequest, TResult> OnTimeOut(Action<ErrorCode> action)
        {
            TimeoutAction = action;
            return this;
        }

        /// <summary>
        /// Thể hiện hàm có cần loop liên tục cho việc lưu request Id trên server không
        /// Có rồi thì không cần
        /// </summary>
        public HttpAction<TRequest, TResult> SetLooper(bool isLooper)
        {
            IsLooper = isLooper;
            return this;
        }

        /// <summary>
        /// Có mã hóa gửi lên trên server và mã hóa response Protobuffer hay không
        /// </summary>
        public HttpAction<TRequest, TResult> SetCrypt(bool isCrypt)
        {
            HttpParams.IsCrypt = isCrypt;
            return this;
        }

        /// <summary>
        /// Gán dữ liệu request gửi lên server
        /// </summary>
        public HttpAction<TRequest, TResult> OnSubscribe(TRequest data)
        {
            HttpActionRequest = data;
            return this;
        }

        /// <summary>
        /// Gửi Http Request lên server
        /// Kết quả được server phản hồi
        /// </summary>
        public async Task OnComplete(
         Action<TResult>
             action)
        {
            // All OnComplete overloads share RequestObject; the long they expose is
            // HttpParams.RequestId.
            await RequestObject(
                (TResult result, HttpAction<TRequest, TResult> httpAction, long i) =>
                {
                    action?.Invoke(result);
                });
        }
        /// <summary>
        /// Gửi Http Request lên server
        /// Kết quả được server phản hồi
        /// </summary>
        public async Task OnComplete()
        {
            await RequestObject(
                (TResult result, HttpAction<TRequest, TResult> httpAction, long i) =>
                {
                });
        }

        /// <summary>
        /// Gửi Http Request lên server
        /// Kết quả được server phản hồi
        /// <param name="action"> TResult: Dữ liệu trả về, HttpAction:Thông số cấu hình gửi lên server, long: Mã HttpRequestId.</param>
        /// </summary>
        public async Task OnComplete(Action<TResult, HttpAction<TRequest, TResult>, long> action)
        {
            await RequestObject(action);
        }

        /// <summary>
        /// Gửi Http Request lên server
        /// Kết quả được server phản hồi
        /// <param name="action">TResult: dữ liệu trả về. long: Mã HttpRequestId .</param>
        /// </summary>
        public async Task OnComplete(Action<TResult, long> action)
        {
            await RequestObject(
                (TResult result, HttpAction<TRequest, TResult> httpAction, long id) =>
                {
                    action?.Invoke(result, id);
                });
        }
        /// <summary>
        ///  ProcessErrorAction 
        /// </summary>
        /// <param name="state"></param>
        /// <param name="result"></param>
        public void ProcessErrorAction(ErrorCode state = ErrorCode.InvalidData, TResult result = null)
        {
            // Always posted to the main thread. With the defaults it reports InvalidData and no
            // result.
            MainThread.BeginInvokeOnMainThread(() => ErrorAction?.Invoke(state, result));
        }

        /// <summary>
        /// Đổi chuỗi (Json) gửi đi thành TResult và nhận chuỗi (Json) và đổi nó thành TResult, 
        /// Trả lại TResult, (Xử lý chung trong 1 hàm)
        /// Vì http gửi đi và nhận về là NetString nên retry thì gửi và nhận lại
        /// </summary>
        async Task RequestObject(Action<TResult, HttpAction<TRequest, TResult>, long> completedAction = null)
        {

            // Ticks are 100 ns units of local time. Id is not passed to any callback.
            Id = DateTime.Now.Ticks;
            HttpException exception = null;
            // StartAction and FinishAction run on the calling thread. Result and error callbacks
            // are posted to the main thread, so they can run after FinishAction.
            StartAction?.Invoke();

            if (IsWaitingProp)
            {
                if (!string.IsNullOrWhiteSpace(WaitingMessage))
                {
                    await WaitDialog.Show(WaitingMessage);
                }
                else
                {
                    await WaitCircle.Show();
                }
            }

            try
            {
                HttpService httpService = new HttpService(HttpParams);
                // IsTimeout picks the transport, not whether a timeout applies; both paths use
                // HttpParams.Timeout.
                var response = HttpParams.IsTimeout
                  ? await httpService.PostAsyncByRestSharp<TResult>(HttpActionRequest)
                  : await httpService.PostAsync<TResult>(HttpActionRequest);

                // The wait popup is closed before any callback is queued.
                if (IsWaitingProp)
                {
                    await LfPopupPage.DismissAsync();
                }

                // Khi trả lỗi null hoặc trả lỗi có cài custom format IsError
                if (response == null || (IsErrorProp != null && IsErrorProp(response)))
                {
                    // A null result from a blank body and an IsError match both report InvalidData
                    // with the response, which is null in the first case.
                    ProcessErrorAction(ErrorCode.InvalidData, response);
                }
                else
                {
                    // NoResult fires only when both OnNoResult and IsNoResult are set. Otherwise
                    // the response goes to the completion callback.
                    if (NoResultAction != null && IsNoResultProp != null && IsNoResultProp(response))
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            NoResultAction(response);
                        });
                    }
                    else
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            completedAction?.Invoke(response, this, _httpParams.RequestId);
                        });
                    }
                }

            }
            catch (HttpStatusException ex)
            {
                // Every HttpStatusException maps to ApiNotFound404, whatever its status code;
                // HttpService throws it only for 404.
                exception = new HttpException(ErrorCode.ApiNotFound404, ex);
            }
            catch (TimeoutException ex)
            {
                // HttpService throws TimeoutException once all attempts fail, so any repeated
                // failure, not only a slow server, surfaces as TimeOut.
                exception = new HttpException(ErrorCode.TimeOut, ex);
            }
            catch (Exception ex)
            {
                // Fix khi máy bị hệ thống tắt đột ngột (tắt internet, bật internet ...) thì lỗi
                exception = new HttpException(ErrorCode.Exception, ex);
            }

            if (exception != null)
            {
                Log("API", $"RequestObject Exception: {exception.Message}, StatusCode = {exception.StatusCode}");
                if (IsWaitingProp)
                {
                    await LfPopupPage.DismissAsync();
                }

                // TimeOut goes to OnTimeOut when one is set. Otherwise it reaches OnError with a
                // null result, like every other failure.
                if (TimeoutAction != null && exception.StatusCode == ErrorCode.TimeOut)
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                {
                    TimeoutAction?.Invoke(ErrorCode.TimeOut);
                });
                }
                else
                {
                    // Exception
                    ProcessErrorAction(exception.StatusCode);
                }
            }
            // Reached on success and after every caught failure. Exceptions from StartAction or
            // the wait dialog, which run before the try, leave without reaching it.
            FinishAction?.Invoke();

        }

        /// <summary>
        /// Http Log
        /// </summary>
        protected void Log(string tag, object log, Exception e = null)
        {
            // The NetStore flag chooses file logging over debug output.
            if (NetStore.Current.IsWriteLogApi)
            {
                Logger.WriteFile(tag, log, e);
            }
            else
            {
                Logger.Debug(tag, log, e);
            }
        }

        /// <summary>
        ///  PostAsync
        /// </summary>
        /// <param name="request">param</param>
        /// <returns></returns>
        public async Task<TResult> Post(TRequest request)
        {
            // Skips callbacks, the wait dialog and the IsTimeout switch, and always takes the
            // HttpClient path. Any failure is logged and returns null, as does a blank body.
            TResult result = null;
            try
            {
                HttpService httpService = new HttpService(HttpParams);

                result = await httpService.PostAsync<TResult>(request);

            }
            catch (Exception ex)
            {
                Logger.Debug("API Error -" + HttpParams.RequestUri, ex.Message);
            }

            return result;
        }
        #endregion
    }
}
