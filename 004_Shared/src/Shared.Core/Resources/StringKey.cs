/*
 * Provides string constants whose values equal their own names, for use as resource keys.
 */
namespace Shared.Core.Resources
{
    /// <summary>
    /// Names of the resource values a partner sets at start with ResValue.Add(nameof(StringKey.X), value).
    /// </summary>
    public static class StringKey
    {
        /// <summary>
        /// Each value comes from nameof, so renaming a constant also changes its key string.
        /// </summary>
        public const string AboutContentAll = nameof(AboutContentAll);
        public const string AboutCopyright = nameof(AboutCopyright);
        public const string BookDoneInfoSuccessful = nameof(BookDoneInfoSuccessful);
        public const string DashboardLogo = nameof(DashboardLogo);
        public const string DefaultAddress = nameof(DefaultAddress);
        public const string DefaultLocation = nameof(DefaultLocation);
        public const string FlagBorder = nameof(FlagBorder);
        public const string IsAutoPopThankPopup = nameof(IsAutoPopThankPopup);
        public const string IsMarkerTintColor = nameof(IsMarkerTintColor);
        public const string IsReactNativeVersion = nameof(IsReactNativeVersion);
        public const string IsVehicleTintColor = nameof(IsVehicleTintColor);
        public const string LoadScreenImage = nameof(LoadScreenImage);
        public const string LogFolder = nameof(LogFolder);
        /// <summary>
        /// Primary and Second, like AboutCopyright, hold the same strings as the ResValue constants
        /// of those names, so either class's constant finds the same value.
        /// </summary>
        public const string Primary = nameof(Primary);
        public const string Second = nameof(Second);
    }
}
