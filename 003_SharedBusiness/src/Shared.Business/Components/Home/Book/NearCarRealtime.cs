/*
 * Polls every five seconds for cars near the booking's pickup point and passes each result list to
 * a callback. Start stores the callback and a company provider, fetches immediately and starts the
 * timer. Each tick, RealTime reads the shared session booking state, fills a reused request and
 * sends it. An increasing id lets only the newest response through, and one flag gates both
 * sending and delivery.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Log;
using Timer = System.Timers.Timer;

namespace Shared.Business.Components.Home.Book
{
    public class NearCarRealtime
    {
        /// <summary>
        /// Milliseconds between polls: one request every five seconds while the timer runs.
        /// </summary>
        private const int TimeInterval = 5000;
        /// <summary>
        /// Set by Pause and Destroy, cleared by Resume.
        /// </summary>
        private bool _disableFetch;

        private readonly Timer _timer;
        private Action<List<CarNear>> _callback;
        /// <summary>
        /// Reused for every poll, so the favorite list is cleared before it is refilled.
        /// </summary>
        private readonly CarNearRequest _carNearRequest;
        private int _requestId;
        
        private static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        
        private Func<List<Company>> _funcCompanies;


        public NearCarRealtime()
        {
            // AutoReset makes Elapsed fire repeatedly, on a thread-pool thread.
            _timer = new Timer
            {
                AutoReset = true,
                Interval = TimeInterval,
            };
            _timer.Elapsed += TimerOnElapsed;

            _carNearRequest = new CarNearRequest
            {
                CompanyIdsFavorite = new List<int>(),
                IsOnlyFavorite = 0,
                CompanyIdsDeny = new List<int>(),
            };
        }
        
        private void TimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RealTime();
        }
        
        public void Start(Action<List<CarNear>> callback, Func<List<Company>> func)
        {
            _callback = callback;
            _funcCompanies = func;
            FetchNearCar();
        }
        
        private void FetchNearCar()
        {
            ClearEveryThings();
            RealTime();
            _timer.Start();
        }
        
        private async void RealTime()
        {
            // Skips the poll if paused, not yet started, or once a booking is in progress.
            if (_disableFetch || _callback == null || ActiveBooked.IsBooking)
            {
                ClearActionsStack();
                return;
            }

            // All four selections are needed to build the request; if any is missing, this tick
            // only logs and waits for the next.
            if (ActiveBooked.SrcAddress == null || ActiveBooked.VehicleType == null || ActiveBooked.Company == null || ActiveBooked.Route == null)
            {
                Logger.Debug("request ======", ActiveBooked.SrcAddress == null || ActiveBooked.VehicleType == null || ActiveBooked.Company == null || ActiveBooked.Route == null);
                return;
            }
            
            _carNearRequest.CurrentLatLocation = SessionStore.ActiveBooked.SrcAddress.Lat;
            _carNearRequest.CurrentLongLocation = SessionStore.ActiveBooked.SrcAddress.Lng;
            _carNearRequest.CarTypeId = ActiveBooked.VehicleType.VehicleId;
            _carNearRequest.CompanyId = ActiveBooked.Company.CompanyKey;
            _carNearRequest.RouterId = ActiveBooked.Route?.RouteId ?? 0;

            _carNearRequest.CompanyIdsFavorite.Clear();
            // Only Favorite companies are sent; three companies with one favorite keyed 7 give
            // CompanyIdsFavorite [7].
            var companies = _funcCompanies.Invoke();
            foreach (var item in companies)
            {
                if (item.CompanyType == CompanyType.Favorite)
                {
                    _carNearRequest.CompanyIdsFavorite.Add(item.CompanyKey);
                }
            }
            
            _requestId += 1;

            await new RealTimeCarInfo4Controller()
                .OnSubscribe(_carNearRequest)
                .IsMultiRequest(true)
                .OnSubscribeId(_requestId)
                .OnError((_, __) =>
                {
                })
                .OnComplete((response, id) =>
                {
                    // Drops stale replies: if request 3 completes after request 4 was sent, 3 !=
                    // 4.
                    if (id != _requestId)
                    {
                        Logger.Debug($"{nameof(NearCarRealtime)} response của requestId cũ = {id} mới = {_requestId}");
                        return;
                    }
                    
                    // Checked again because Pause or Destroy may run while the request is in
                    // flight.
                    if (_disableFetch)
                    {
                        ClearActionsStack();
                        return;
                    }
                    _callback?.Invoke(response.CarNears);
                });
        }
        
        private void ClearEveryThings()
        {
            ClearTimeIntervalRequest();
            ClearActionsStack();
        }
        
        private void ClearActionsStack()
        {
            
        }

        private void ClearTimeIntervalRequest()
        {
            _timer.Stop();
            _timer.Close();
        }

        public void Destroy()
        {
            _disableFetch = true;
            ClearEveryThings();
        }
        
        /// <summary>
        /// The timer keeps ticking; each tick returns early until Resume.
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
        /// Runs one poll now, outside the timer schedule, under the same guards.
        /// </summary>
        public void Retry()
        {
            RealTime();
        }
    }
}
