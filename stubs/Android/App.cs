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

        /// <summary>Opens another app's screen by the intent's action (the phone's settings); with a request code of 0 or
        /// more, OnActivityResult gets it when the user comes back.</summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            ActivityThread.StartOther(this, intent, requestCode);
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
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

        internal void RunActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity
    {
    }
}
