// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using FormsElement = Xamarin.Forms.Page;

namespace Xamarin.Forms.PlatformConfiguration.iOSSpecific
{
    /// <summary>
    /// Only two members are declared here, while the Xamarin.Forms enum also offers FormSheet and
    /// other presentation styles.
    /// </summary>
    public enum UIModalPresentationStyle
    {
        FullScreen,
        OverFullScreen
    }

    public static class Page
    {
        public static readonly BindableProperty UseSafeAreaProperty = BindableProperty.CreateAttached("UseSafeArea", typeof(bool), typeof(Page), false);
        public static readonly BindableProperty ModalPresentationStyleProperty = BindableProperty.CreateAttached("ModalPresentationStyle", typeof(UIModalPresentationStyle), typeof(Page), UIModalPresentationStyle.FullScreen);

        public static bool GetUseSafeArea(BindableObject element) => (bool)element.GetValue(UseSafeAreaProperty);
        public static void SetUseSafeArea(BindableObject element, bool value) => element.SetValue(UseSafeAreaProperty, value);

        public static IPlatformElementConfiguration<iOS, FormsElement> SetUseSafeArea(this IPlatformElementConfiguration<iOS, FormsElement> config, bool value)
        {
            SetUseSafeArea(config.Element, value);
            return config;
        }

        public static UIModalPresentationStyle GetModalPresentationStyle(BindableObject element) => (UIModalPresentationStyle)element.GetValue(ModalPresentationStyleProperty);
        public static void SetModalPresentationStyle(BindableObject element, UIModalPresentationStyle value) => element.SetValue(ModalPresentationStyleProperty, value);
    }

    public static class Application
    {
        public static readonly BindableProperty EnableAccessibilityScalingForNamedFontSizesProperty = BindableProperty.CreateAttached("EnableAccessibilityScalingForNamedFontSizes", typeof(bool), typeof(Application), true);

        public static bool GetEnableAccessibilityScalingForNamedFontSizes(BindableObject element) => (bool)element.GetValue(EnableAccessibilityScalingForNamedFontSizesProperty);
        public static void SetEnableAccessibilityScalingForNamedFontSizes(BindableObject element, bool value) => element.SetValue(EnableAccessibilityScalingForNamedFontSizesProperty, value);
    }
}
