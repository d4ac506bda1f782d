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

        static (Activity Caller, Intent Intent, int RequestCode)? _other;

        /// <summary>The action of the other app's screen (the phone's settings) in front of the app, opened for a result;
        /// null: none.</summary>
        public static string OtherApp => _other?.Intent.Action;

        // another app's screen opens: the phone records it as handed out; one opened for a result stays in front until
        // the user comes back
        internal static void StartOther(Activity caller, Intent intent, int requestCode)
        {
            DeviceState.Record(DeviceState.OpenedUris, intent.Action);
            if (requestCode >= 0)
                _other = (caller, intent, requestCode);
        }

        /// <summary>Host hook: the user comes back from the other app (the back key); the activity that opened it gets
        /// OnActivityResult with its request code on the main thread.</summary>
        public static void ReturnFromOther()
        {
            var other = _other.Value;
            _other = null;
            MainThread.Post(() => other.Caller.RunActivityResult(other.RequestCode, Result.Canceled, null));
        }

        internal static void Finished(Activity activity)
        {
            lock (Stack)
                Stack.Remove(activity);
        }
    }
}
