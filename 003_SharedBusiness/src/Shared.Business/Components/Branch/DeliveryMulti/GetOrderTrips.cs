/*
 * Polls the server on a repeating timer for the status of several scheduled orders and passes each
 * result list to a callback. The caller supplies a function that returns the current orders. On
 * each tick, one GetMultiTripStatusRequest is built from their book ids and the current position
 * and tagged with a rising id. Responses are dropped when they are not the newest or when fetching
 * has been disabled. Polling begins only after Start or StartImmediately. Pause and Resume only
 * gate requests, while DestroyTimer also disposes the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.Core;
using Shared.Core.Log;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class RequestOrderStateProcess
    {
        private const int TimeInterval10000 = 10000;
        private const int TimeInterval5000 = 5000;
        private bool _disableFetch;
        private Timer _timer;
        private int _timeInterval;
        /// <summary>
        /// Invoked on every request, so orders added or removed between ticks are picked up; a null
        /// or empty result skips that request entirely.
        /// </summary>
        private readonly Func<List<ScheduleOrder>> _funcListOrder;
        private readonly Action<List<GetMultiTripResponseItem>> _callback;

        /// <summary>
        /// One request object is reused for every tick: the credentials are read from the session
        /// once here, while position and trips are overwritten on each request.
        /// </summary>
        private readonly GetMultiTripStatusRequest _request;

        /// <summary>
        /// Incremented per request, and a response reaches the callback only if its id still equals
        /// this; with requests 3 and 4 in flight, the reply tagged 3 is discarded.
        /// </summary>
        private int _requestId;
        private bool _isRequesting;

        public RequestOrderStateProcess(Func<List<ScheduleOrder>> funcListOrder, Action<List<GetMultiTripResponseItem>> callback)
        {
            _funcListOrder = funcListOrder;
            _callback = callback;
            _request = new GetMultiTripStatusRequest()
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
            };
            _isRequesting = true;
        }

        /// <summary>
        /// An interval of zero or less falls back to 10000 ms, so Start() ticks every 10 s and
        /// Start(5000) every 5 s; the interval is applied only when a new timer is built, which is
        /// why the callers clear the old one first.
        /// </summary>
        private void StartTimer(int timeDelay = 0)
        {
            _timeInterval = timeDelay;
            if (_timer == null)
            {
                _timer = new Timer()
                {
                    AutoReset = true,
                    Interval = _timeInterval <= 0 ? TimeInterval10000 : _timeInterval,
                };
                _timer.Elapsed += TimerOnElapsed;
            }
            _timer.Start();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so Request may run off the
        /// UI thread.
        /// </summary>
        private void TimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            Request();
        }

        /// <summary>
        /// Sends one request at once, then continues at the interval; Start waits for the first
        /// tick instead.
        /// </summary>
        public void StartImmediately(int timeDelay = 0)
        {
            _disableFetch = false;
            ClearEveryThings();
            Request();
            StartTimer(timeDelay);
        }

        public void Start(int timeDelay = 0)
        {
            _disableFetch = false;
            ClearEveryThings();
            StartTimer(timeDelay);
        }

        /// <summary>
        /// async void cannot be awaited, and the timer does not wait for a reply before the next
        /// tick, so several requests can overlap; the id check keeps only the newest answer.
        /// </summary>
        private async void Request()
        {
            if (_disableFetch || _callback == null)
            {
                return;
            }
            var listOrder = _funcListOrder?.Invoke();
            if (listOrder == null || listOrder.Count == 0)
            {
                return;
            }
            _isRequesting = true;
            _request.Lat = SessionStore.CurrentLat;
            _request.Lng = SessionStore.CurrentLng;
            _request.Trips = listOrder.Select(order => new GetMultiTripRequestItem()
            {
                BookId = order.BookId,
            }).ToList();
            _requestId = _requestId + 1;
            await new GetMultiTripStatusController().OnSubscribe(_request).IsMultiRequest(true).OnSubscribeId(_requestId).OnError((i, response) =>
            {
                _isRequesting = false;
            }).OnComplete((response, controller, id) =>
            {
                if (id != _requestId)
                {
                    Core.Log.Logger.Debug($"{nameof(RequestOrderStateProcess)} response của requestId cũ = {id} mới = {_requestId}");
                    _isRequesting = false;
                    return;
                }
                // A Pause or DestroyTimer call made while the request is in flight suppresses even
                // the newest response.
                if (_disableFetch)
                {
                    _isRequesting = false;
                    return;
                }
                _callback.Invoke(response.Trips);
                _isRequesting = false;
            });
        }

        /// <summary>
        /// Drops the reference after closing so that the next StartTimer builds a fresh timer with
        /// the new interval.
        /// </summary>
        private void ClearEveryThings()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Close();
            }
            _timer = null;
        }

        public void DestroyTimer()
        {
            _disableFetch = true;
            ClearEveryThings();
        }

        /// <summary>
        /// The timer keeps ticking, but every tick returns early until Resume is called.
        /// </summary>
        public void Pause()
        {
            _disableFetch = true;
        }

        public void Resume()
        {
            _disableFetch = false;
        }

        /// <summary>
        /// Sends a single request outside the timer; it is still skipped while paused or destroyed.
        /// </summary>
        public void Retry()
        {
            Request();
        }
    }
}
