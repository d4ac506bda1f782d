/*
 * Holds one glyph code point, IconUserHandUp, as a compile-time string constant.
 */
namespace Shared.Core.Resources
{
    public class FontIconUserHandUp
    {
        public FontIconUserHandUp()
        {

        }
        public const string IconUserHandUp = "\uE800";
    }
}
