using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    /// <summary>
    /// Font Awesome glyphs.
    /// </summary>
    public class FontAwesomeIcon : FontAwesomeKey
    {
    }
}
