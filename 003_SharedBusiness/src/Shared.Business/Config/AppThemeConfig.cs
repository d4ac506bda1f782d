/*
 * Holds the theme style read from JSON, which defaults to NewUi, and offers static checks on it.
 * AppThemeConfigUtils caches ConfigParam.AppStyleConfig in a static field when the class is first
 * used, and every check reads that cached copy. After ConfigParam.AppStyleConfig is replaced,
 * ResetAppStyleConfig must run, or the checks keep answering for the old style.
 */
using Shared.Core.Binary;
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AppThemeConfig : IConstant
    {
        [JsonProperty("style")]
        public ThemeConfig Style { get; set; } = ThemeConfig.NewUi;

        [JsonProperty("isBookNow")]
        public bool IsBookNow { get; set; }
    }

    public static class AppThemeConfigUtils
    {
        /// <summary>
        /// If ConfigParam.AppStyleConfig is null here or after a reset, every property below throws
        /// when it reads Style.
        /// </summary>
        static AppThemeConfig _appStyleConfig = ConfigParam.AppStyleConfig;

        public static void ResetAppStyleConfig()
        {
            _appStyleConfig = ConfigParam.AppStyleConfig;
        }

        public static bool IsDashboard
        {
            get
            {
                // Each check except IsDashboardAndOldUi hands the theme value and the style, cast
                // to int, to BitUtils.IsFlag.
                return BitUtils.IsFlag(ThemeConfig.Dashboard, (int)_appStyleConfig.Style);
            }
        }

        public static bool IsNewUi
        {
            get
            {
                return BitUtils.IsFlag(ThemeConfig.NewUi, (int)_appStyleConfig.Style);
            }
        }

        public static bool IsOldUi
        {
            get
            {
                return BitUtils.IsFlag(ThemeConfig.OldUi, (int)_appStyleConfig.Style);
            }
        }

        public static bool IsJalbeTorNewUi
        {
            get
            {
                return BitUtils.IsFlag(ThemeConfig.JalbeTorNewUi, (int)_appStyleConfig.Style);
            }
        }

        public static bool IsJalbeTor
        {
            get
            {
                return BitUtils.IsFlag(ThemeConfig.JalbeTor, (int)_appStyleConfig.Style);
            }
        }

        public static bool IsDashboardAndOldUi
        {
            get
            {
                // Unlike the other checks, this one needs Style to equal DashboardAndOldUi
                // exactly, so a style that carries any other value along with it returns false.
                return _appStyleConfig.Style == ThemeConfig.DashboardAndOldUi;
            }
        }

        public static bool IsGalteTix
        {
            get
            {
                return BitUtils.IsFlag(ThemeConfig.GalteTix, (int)_appStyleConfig.Style);
            }
        }

        public static bool IsJalbeTor2023
        {
            get
            {
                return BitUtils.IsFlag(ThemeConfig.JalbeTor2023, (int)_appStyleConfig.Style);
            }
        }

        public static bool IsCynoVan
        {
            get
            {
                return BitUtils.IsFlag(ThemeConfig.CynoVan, (int)_appStyleConfig.Style);
            }
        }

        public static bool IsTeldaVio
        {
            get
            {
                return BitUtils.IsFlag(ThemeConfig.TeldaVio, (int)_appStyleConfig.Style);
            }
        }
    }

}
