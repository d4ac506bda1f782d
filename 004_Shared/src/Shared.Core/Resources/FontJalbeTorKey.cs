/*
 * Holds four consecutive glyph code points as compile-time string constants, one for each icon
 * name.
 */
namespace Shared.Core.Resources
{
    public class FontJalbeTorKey
    {
        public FontJalbeTorKey()
        {
        }
        public const string IconAccount = "\uE900";
        public const string IconHistory = "\uE901";
        public const string IconHome = "\uE902";
        public const string IconPromotion = "\uE903";
    }
}
