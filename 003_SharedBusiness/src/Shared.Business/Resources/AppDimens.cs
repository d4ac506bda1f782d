using Xamarin.Essentials;

namespace Shared.Business.Resources
{
    /// <summary>
    /// Sizes of the app's screen in device-independent units, for views sized from the screen.
    /// </summary>
    public class AppDimens
    {
        public static AppDimens App { get; } = new AppDimens();

        private static double Density => DeviceDisplay.MainDisplayInfo.Density > 0 ? DeviceDisplay.MainDisplayInfo.Density : 1;

        /// <summary>The screen's width.</summary>
        public double FullWidth => DeviceDisplay.MainDisplayInfo.Width / Density;

        /// <summary>The screen's height.</summary>
        public double ScreenHeight => DeviceDisplay.MainDisplayInfo.Height / Density;
    }
}
