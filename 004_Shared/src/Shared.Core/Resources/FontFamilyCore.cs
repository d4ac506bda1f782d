/*
 * Font family names kept as fixed strings; none of them is looked up in the resource dictionary
 * that ResValue provides.
 */
namespace Shared.Core.Resources
{
    public class FontFamilyCore : ResValue
    {
        public FontFamilyCore()
        {
        }
        /// <summary>
        /// Declared static readonly rather than const, so callers read the value at run time
        /// instead of having it copied in at compile time.
        /// </summary>
        public static readonly string FontAwesome5ProLight = "FontAwesome5ProLight";
        public static readonly string FontAwesome5Solid = "FontAwesome5Solid";
        public static readonly string FontAwesome6ProLight = "FontAwesome6ProLight";
        public static readonly string FontAwesome6Solid = "FontAwesome6Solid";
        public static readonly string FontIconUserHandUp = "IconUserHandUp";
        public static readonly string FontJalbeTorSolid = "JalbeTorSolid";
        public static readonly string FontJalbeTorLight = "JalbeTorLight";
        public static readonly string Docktrin = "Docktrin";
    }
}
