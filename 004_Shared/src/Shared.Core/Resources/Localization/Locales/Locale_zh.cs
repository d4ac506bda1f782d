namespace Shared.Core.Resources.Localization.Locales
{
    /// <summary>
    /// Chinese texts of the core strings.
    /// </summary>
    public static class Locale_zh
    {
        public const string SWaitingConnectedGps = "正在确定你的位置";
    }
}
