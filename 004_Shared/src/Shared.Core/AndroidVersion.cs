/*
 * Answers whether the app runs on Android at or above a given API level. Each property compares a
 * level reported by Dependency.NativeHelperService with a fixed threshold. Plain properties use
 * the build level, and the Target properties use the target level. Every check is false off
 * Android, and because of the && short-circuit the helper service is not consulted there.
 */
using Xamarin.Forms;


namespace Shared.Core
{
    public static class AndroidVersion
    {
        /// <summary>
        /// Computed once when the type initialises, from the Forms runtime platform string; every
        /// check below depends on it.
        /// </summary>
        public static readonly bool Android = Device.RuntimePlatform == "Android";

        /// <summary>
        /// True when the reported build level is at least version. For example, a build level of 28
        /// makes BuildSdkVersion(26) true and BuildSdkVersion(29) false.
        /// </summary>
        private static bool BuildSdkVersion(int version)
        {
            return Android && Dependency.NativeHelperService.BuildSdkVersion >= version;
        }

        /// <summary>
        /// Same comparison against the target level the helper reports, so TargetQ can be false on
        /// a newer device when the target level is lower.
        /// </summary>
        private static bool TargetSdkVersion(int version)
        {
            return Android && Dependency.NativeHelperService.TargetSdkVersion >= version;
        }

        /// <summary>
        /// Each getter queries the service again on every read; no result is cached.
        /// </summary>
        public static bool Kitkat
        {
            get => BuildSdkVersion(19);
        }

        public static bool KitkatWatch
        {
            get => BuildSdkVersion(20);
        }

        public static bool Lollipop
        {
            get => BuildSdkVersion(21);
        }

        public static bool LollipopMr1
        {
            get => BuildSdkVersion(22);
        }

        public static bool Marshmallow
        {
            get => BuildSdkVersion(23);
        }

        public static bool Nougat
        {
            get => BuildSdkVersion(24);
        }

        public static bool NougatMr1
        {
            get => BuildSdkVersion(25);
        }

        public static bool Oreo
        {
            get => BuildSdkVersion(26);
        }

        public static bool OreoMr1
        {
            get => BuildSdkVersion(27);
        }

        public static bool Pie
        {
            get => BuildSdkVersion(28);
        }

        public static bool Q
        {
            get => BuildSdkVersion(29);
        }

        public static bool TargetQ
        {
            get => TargetSdkVersion(29);
        }

        public static bool R
        {
            get => BuildSdkVersion(30);
        }

        public static bool TargetR
        {
            get => TargetSdkVersion(30);
        }

        public static bool S
        {
            get => BuildSdkVersion(31);
        }

        public static bool TargetS
        {
            get => TargetSdkVersion(31);
        }

        public static bool T
        {
            get => BuildSdkVersion(33);
        }
    }
}
