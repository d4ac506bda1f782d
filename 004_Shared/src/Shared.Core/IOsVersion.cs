/*
 * Reports whether the app runs on iOS at or above a major version by comparing the helper-reported
 * build version with each threshold. Every check is false on other platforms.
 */
using Xamarin.Forms;

namespace Shared.Core
{
    public class IOsVersion
    {
        public static readonly bool iOS = Device.RuntimePlatform == "iOS";

        /// <summary>
        /// For example, a reported version of 13 makes IOs12 and IOs13 true and IOs14 false.
        /// </summary>
        private static bool BuildSdkVersion(int version)
        {
            return iOS && Dependency.NativeHelperService.BuildSdkVersion >= version;
        }

        public static bool IOs8 => BuildSdkVersion(8);

        public static bool IOs9 => BuildSdkVersion(9);

        public static bool IOs10 => BuildSdkVersion(10);

        public static bool IOs11 => BuildSdkVersion(11);

        public static bool IOs12 => BuildSdkVersion(12);

        public static bool IOs13 => BuildSdkVersion(13);

        public static bool IOs14 => BuildSdkVersion(14);
    }
}
