using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    /// <summary>
    /// Icon glyphs by their Font Awesome names.
    /// </summary>
    public static class Icons
    {
        public const string FaLocation = FontAwesomeKey.Location;
    }
}
