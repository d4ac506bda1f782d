namespace Shared.Core.Resources
{
    /// <summary>
    /// Font Awesome 5 glyphs used by name from XAML.
    /// </summary>
    public static class FontAwesome5
    {
        public const string FA5ProLightChevronRight = FontAwesomeKey.ChevronRight;
        public const string FA5ProLightStar = FontAwesomeKey.Star;
    }
}
