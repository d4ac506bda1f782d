/*
 * Counts down a fixed span on a one-shot System.Timers.Timer, scheduling each next tick itself
 * rather than firing at a fixed rate. Spans are kept in DateTime ticks (TickUnit, 10,000 per
 * millisecond) and turned back into milliseconds for callbacks and the timer interval. Start or
 * StartImmediate records the end time and attaches TimerTick. Each tick reports the time left and
 * takes the callback's own run time off the next delay. At the end it cancels and runs the finish
 * callback on the main thread. Subclasses can override the two virtual hooks instead of setting
 * the delegates.
 */
using System;
using System.Timers;
using Shared.Core.Log;
using Xamarin.Essentials;

namespace Shared.Core.Utilities
{
    public class CountDownTimer : IDisposable
    {
        private const int TickUnit = 10 * 1000;
        private long _mStopTickInFuture;
        private bool _mCancelled;
        private readonly Timer _timer = new Timer();
        private long _ticksInFuture;

        public long TicksInFuture
        {
            private get => _ticksInFuture;
            // Takes milliseconds and stores ticks: 5000 becomes 50,000,000.
            set => _ticksInFuture = value * TickUnit;
        }

        public Action OnFinish { get; set; }
        public double TicksInterval { get; set; }
        public Action<long> OnTick { get; set; }

        private async void TimerTick(object sender, EventArgs e)
        {
            if (this._mCancelled)
            {
                return;
            }

            // Holds ticks, not milliseconds, until divided by TickUnit below.
            var millisLeft = _mStopTickInFuture - DateTime.Now.Ticks;

            if (millisLeft <= 0)
            {
                Cancel();
                // Elapsed fires on a thread-pool thread, so finishing is posted to the main
                // thread; the OnTick branch below runs on the timer thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (OnFinish != null)
                    {
                        OnFinish?.Invoke();
                    }
                    else
                    {
                        OnFinishOverride();
                    }
                });
            }
            else
            {
                var lastTickStart = DateTime.Now.Ticks;
                if (OnTick != null)
                {
                    OnTick?.Invoke(millisLeft / TickUnit);
                }
                else
                {
                    OnTickOverride(millisLeft / TickUnit);
                }

                // take into account user's onTick taking time to execute
                var lastTickDuration = DateTime.Now.Ticks - lastTickStart;

                double delay;
                // Final stretch: with 300 ms (3,000,000 ticks) left and a 1 s interval, a 100 ms
                // tick leaves a 200 ms delay; the 1-tick floor keeps Interval above zero.
                if (millisLeft < TicksInterval)
                {
                    // just delay until done
                    delay = millisLeft - lastTickDuration;

                    if (delay <= 0)
                    {
                        delay = 1;
                    }
                }
                else
                {
                    // With a 1 s interval and a 2.5 s tick, the delay goes -1.5 s, -0.5 s, then
                    // 0.5 s, so missed intervals are skipped.
                    delay = TicksInterval - lastTickDuration;

                    // special case: user's onTick took more than interval to
                    // complete, skip to next interval
                    while (delay < 0)
                    {
                        delay += TicksInterval;
                    }
                }

                delay = delay / TickUnit;
                SetTimeoutCountDown(delay);
            }
        }

        public CountDownTimer(long millisInFuture, long countDownInterval = 1000)
        {
            this.TicksInFuture = millisInFuture;
            this.TicksInterval = countDownInterval * TickUnit;
        }

        public virtual CountDownTimer Start(string tag = "")
        {
            Logger.Debug("CountDownTimer Start $" + tag + " >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            InitBeforeStart();
            SetTimeoutCountDown(TicksInterval / TickUnit);
            return this;
        }

        public CountDownTimer StartImmediate(string tag = null)
        {
            var tagCascade = tag ?? this.GetType().Name;
            Logger.Debug("CountDownTimer StartImmediate $" + tagCascade + " >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            InitBeforeStart();
            SetTimeoutCountDown(0.0001);
            return this;
        }

        /// <summary>
        /// A non-positive span calls OnFinish at once on the caller's thread, bypassing
        /// OnFinishOverride, and attaches no handler.
        /// </summary>
        private void InitBeforeStart()
        {
            _mCancelled = false;
            if (TicksInFuture <= 0)
            {
                OnFinish?.Invoke();
                return;
            }

            _mStopTickInFuture = DateTime.Now.Ticks + TicksInFuture;
            _timer.Elapsed += TimerTick;
        }

        private void SetTimeoutCountDown(double interval)
        {
            // One-shot: each TimerTick schedules the next tick itself.
            _timer.AutoReset = false;
            _timer.Interval = interval;
            _timer.Start();
        }

        public virtual void Cancel()
        {
            _mCancelled = true;
            _timer.Stop();
            // Detaching lets a later Start attach TimerTick once again.
            _timer.Elapsed -= TimerTick;
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        public virtual void OnTickOverride(long millis)
        {
        }

        public virtual void OnFinishOverride()
        {
        }
    }
}
