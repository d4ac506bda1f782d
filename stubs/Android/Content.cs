// Stand-in for Xamarin.Android (not served here): only the members this project calls, written from its callers.
using System;
using Android.OS;

namespace Android.Content
{
    public class Context
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        BroughtToFront = 1,
        NoAnimation = 2,
    }

    /// <summary>Names the activity to start (by its type) and carries extras to it.</summary>
    public class Intent
    {
        public Intent(Context packageContext, Type type)
        {
            ActivityType = type;
        }

        /// <summary>An intent to whichever app does the action (e.g. a settings page of the phone).</summary>
        public Intent(string action)
        {
            Action = action;
        }

        internal Type ActivityType { get; }

        public string Action { get; }

        public Bundle Extras { get; private set; }

        public Intent PutExtras(Bundle extras)
        {
            Extras = extras;
            return this;
        }

        /// <summary>How the activity comes on screen (there is no animation or task here to tell).</summary>
        public Intent AddFlags(ActivityFlags flags)
        {
            return this;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>The generated Resource class calls this to fix its ids at run time; here the ids stay as built.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}
