// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
// The app's one main thread lives here (Xamarin.Forms' Device posts to it too): a dedicated thread with a queue,
// timers and its own SynchronizationContext, so awaits started on it resume on it. The host (device shell, tests)
// drives it with InvokeOnMainThreadAsync, RunUntilIdle and RunFor.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

[assembly: InternalsVisibleTo("Xamarin.Forms.Core")]
[assembly: InternalsVisibleTo("Mono.Android")]

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        sealed class TimerEntry
        {
            public DateTime Due;
            public TimeSpan Interval;
            public Func<bool> Callback;
        }

        sealed class LoopContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread)
                    d(state);
                else
                    InvokeOnMainThreadAsync(() => d(state)).GetAwaiter().GetResult();
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        static readonly object Gate = new object();
        static readonly Queue<Action> Work = new Queue<Action>();
        static readonly List<TimerEntry> Timers = new List<TimerEntry>();
        static readonly List<Exception> Errors = new List<Exception>();
        static Thread _thread;
        static bool _busy;

        public static bool IsMainThread
        {
            get
            {
                EnsureStarted();
                return Thread.CurrentThread == _thread;
            }
        }

        /// <summary>Runs the action at once when called on the main thread, else posts it there.</summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
                action();
            else
                Enqueue(action);
        }

        /// <summary>Posts the action to the main thread's queue, even from the main thread (Android's Handler.post).</summary>
        internal static void Post(Action action) => Enqueue(action);

        /// <summary>Runs the action on the main thread; the task ends when it has run.</summary>
        public static Task InvokeOnMainThreadAsync(Action action)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Enqueue(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        /// <summary>Starts the function on the main thread; the task ends when the function's task ends.</summary>
        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Enqueue(async () =>
            {
                try
                {
                    await funcTask();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        /// <summary>Host hook: waits (off the main thread) until no work is queued or running and no timer is due.
        /// Rethrows, as one AggregateException, what work on the main thread threw meanwhile. False on timeout.</summary>
        public static bool RunUntilIdle(int timeoutMs = 30000)
        {
            if (IsMainThread)
                throw new InvalidOperationException("RunUntilIdle waits for the main thread; call it from another thread.");
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            var idle = true;
            lock (Gate)
            {
                while (Work.Count > 0 || _busy || NextDueTimer(DateTime.UtcNow) != null)
                {
                    var left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        idle = false;
                        break;
                    }
                    Monitor.Wait(Gate, left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50));
                }
            }
            ThrowErrors();
            return idle;
        }

        /// <summary>Host hook: lets the given time pass (timers fire, posted work runs), then waits until idle.</summary>
        public static bool RunFor(int milliseconds)
        {
            Thread.Sleep(milliseconds);
            return RunUntilIdle();
        }

        internal static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            EnsureStarted();
            lock (Gate)
            {
                Timers.Add(new TimerEntry { Due = DateTime.UtcNow + interval, Interval = interval, Callback = callback });
                Monitor.PulseAll(Gate);
            }
        }

        static void Enqueue(Action action)
        {
            EnsureStarted();
            lock (Gate)
            {
                Work.Enqueue(action);
                Monitor.PulseAll(Gate);
            }
        }

        static void ThrowErrors()
        {
            Exception[] errors;
            lock (Errors)
            {
                errors = Errors.ToArray();
                Errors.Clear();
            }
            if (errors.Length > 0)
                throw new AggregateException("Work on the main thread failed.", errors);
        }

        static TimerEntry NextDueTimer(DateTime now)
        {
            TimerEntry next = null;
            foreach (var t in Timers)
                if (t.Due <= now && (next == null || t.Due < next.Due))
                    next = t;
            return next;
        }

        static void EnsureStarted()
        {
            if (_thread != null)
                return;
            lock (Gate)
            {
                if (_thread != null)
                    return;
                var thread = new Thread(Loop) { IsBackground = true, Name = "Main thread (stand-in)" };
                _thread = thread;
                thread.Start();
            }
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LoopContext());
            while (true)
            {
                Action next;
                lock (Gate)
                {
                    while (true)
                    {
                        if (Work.Count > 0)
                        {
                            next = Work.Dequeue();
                            break;
                        }
                        var now = DateTime.UtcNow;
                        var timer = NextDueTimer(now);
                        if (timer != null)
                        {
                            Timers.Remove(timer);
                            next = () =>
                            {
                                if (timer.Callback())
                                    lock (Gate)
                                    {
                                        timer.Due = DateTime.UtcNow + timer.Interval;
                                        Timers.Add(timer);
                                    }
                            };
                            break;
                        }
                        _busy = false;
                        Monitor.PulseAll(Gate);
                        var wait = Timeout.InfiniteTimeSpan;
                        foreach (var t in Timers)
                            if (wait == Timeout.InfiniteTimeSpan || t.Due - now < wait)
                                wait = t.Due - now;
                        Monitor.Wait(Gate, wait);
                    }
                    _busy = true;
                }
                try
                {
                    next();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Unhandled exception on the main thread: " + e);
                    lock (Errors)
                        Errors.Add(e);
                }
            }
        }
    }
}
