/*
 * Holds two icon-font glyphs as constant single-character strings, written as Unicode escapes.
 */
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public class Glyph
    {
        public const string Edit = "\uF044";
        public const string Check = "\uF00C";
    }
}
