// Stand-in for Xamarin.Android (not served here): only the members this project calls, written from its callers.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }
    }

    /// <summary>One screen of the app. The device (ActivityThread) creates it and calls its lifecycle on the main thread.</summary>
    public class Activity : Context
    {
        public Intent Intent { get; internal set; }

        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        /// <summary>The device's back key: by default the activity ends.</summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void StartActivity(Intent intent)
        {
            ActivityThread.Start(intent);
        }

        public void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            ActivityThread.Finished(this);
        }

        internal void RunCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        internal void RunResume() => OnResume();
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity
    {
    }
}
