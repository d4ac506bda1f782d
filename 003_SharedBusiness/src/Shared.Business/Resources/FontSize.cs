/*
 * Sealed subclass of FontDimen that adds no members and allows no further subclasses.
 */
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public sealed class FontSize : FontDimen
    {
    }
}
