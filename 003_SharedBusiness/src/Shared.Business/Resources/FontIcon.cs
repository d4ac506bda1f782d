using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    /// <summary>
    /// Icon glyphs by their Font Awesome names.
    /// </summary>
    public static class FontIcon
    {
        public const string FaChevronRight = FontAwesomeKey.ChevronRight;
    }
}
