/*
 * Holds defaults that LoadResourceConfig copies into FEEDBACK_HOTLINE and APP_THEME, so set them
 * before it runs.
 */
namespace Shared.Business.Config
{
    public static class ConfigParamStore 
    {
        public static string FeedbackHotline { get; set; }
        public static AppThemeConfig AppThemeConfig { get; set; } = new AppThemeConfig() {Style = ThemeConfig.NewUi};
    }
}
