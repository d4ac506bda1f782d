// Stand-in for Xamarin.Android (not served here): the device's part that starts activities and runs their
// lifecycle (OnCreate, OnResume) on the one main thread of the Essentials stand-in, as the phone would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Xamarin.Essentials;

namespace Android.App
{
    public static class ActivityThread
    {
        static readonly List<Activity> Stack = new List<Activity>();

        /// <summary>The activities alive, oldest first.</summary>
        public static IReadOnlyList<Activity> Activities
        {
            get { lock (Stack) return Stack.ToArray(); }
        }

        /// <summary>Host hook: starts the app in the assembly (its [Activity(MainLauncher = true)] activity), as a tap
        /// on the app's icon does, and waits until the main thread is idle.</summary>
        public static void Launch(Assembly app)
        {
            var main = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("No [Activity(MainLauncher = true)] in " + app.GetName().Name + ".");
            Start(new Intent(null, main));
            MainThread.RunUntilIdle();
        }

        internal static void Start(Intent intent)
        {
            MainThread.Post(() =>
            {
                var activity = (Activity)Activator.CreateInstance(intent.ActivityType);
                activity.Intent = intent;
                lock (Stack)
                    Stack.Add(activity);
                activity.RunCreate(null);
                activity.RunResume();
            });
        }

        internal static void Finished(Activity activity)
        {
            lock (Stack)
                Stack.Remove(activity);
        }
    }
}
