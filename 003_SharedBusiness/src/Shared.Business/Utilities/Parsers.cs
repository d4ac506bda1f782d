using System.Text.RegularExpressions;

namespace Shared.Business.Utilities
{
    public static class Parsers
    {
        /// <summary>
        /// A font glyph from its code: "\uF00C" written out as text becomes the glyph; a glyph stays as it is.
        /// </summary>
        public static string Parse(string code)
        {
            return Regex.Unescape(code);
        }
    }
}
