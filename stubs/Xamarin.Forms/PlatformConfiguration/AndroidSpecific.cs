// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
namespace Xamarin.Forms.PlatformConfiguration.AndroidSpecific
{
    public enum WindowSoftInputModeAdjust
    {
        Pan,
        Resize
    }

    public static class Application
    {
        public static readonly BindableProperty WindowSoftInputModeAdjustProperty = BindableProperty.CreateAttached("WindowSoftInputModeAdjust", typeof(WindowSoftInputModeAdjust), typeof(Application), WindowSoftInputModeAdjust.Pan);

        public static WindowSoftInputModeAdjust GetWindowSoftInputModeAdjust(BindableObject element) => (WindowSoftInputModeAdjust)element.GetValue(WindowSoftInputModeAdjustProperty);
        public static void SetWindowSoftInputModeAdjust(BindableObject element, WindowSoftInputModeAdjust value) => element.SetValue(WindowSoftInputModeAdjustProperty, value);
    }
}
