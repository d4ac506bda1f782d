/*
 * Schedules one delayed action per System.Timers.Timer, keeping the pending Elapsed handler so
 * that a new post can unhook the old one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Timers;
using Xamarin.Essentials;

namespace Shared.Core.Extender
{
    public static class TimerExtender
    {
        /// <summary>
        /// Weak keys let a discarded timer be collected; the table also serves as the lock.
        /// </summary>
        private static readonly ConditionalWeakTable<Timer, ElapsedEventHandler> Pending =
            new ConditionalWeakTable<Timer, ElapsedEventHandler>();

        /// <summary>
        /// Runs the action once on the main thread after delayMillis; it replaces an action posted before on
        /// this timer, and Stop() cancels it.
        /// </summary>
        public static void PostDelayed(this Timer timer, Action action, int delayMillis)
        {
            lock (Pending)
            {
                if (Pending.TryGetValue(timer, out var previous))
                {
                    timer.Elapsed -= previous;
                    Pending.Remove(timer);
                }

                // Declared before it is assigned so the lambda can refer to itself and
                // unsubscribe.
                ElapsedEventHandler handler = null;
                handler = (sender, e) =>
                {
                    lock (Pending)
                    {
                        // The handler unhooks itself on firing, so the action runs once even if
                        // the timer is restarted.
                        timer.Elapsed -= handler;
                        Pending.Remove(timer);
                    }

                    MainThread.BeginInvokeOnMainThread(action);
                };
                Pending.Add(timer, handler);
                timer.Elapsed += handler;
            }

            timer.AutoReset = false;
            // Setting Interval on a running timer restarts its count, so a repeat post delays the
            // run.
            timer.Interval = delayMillis;
            timer.Start();
        }
    }
}
