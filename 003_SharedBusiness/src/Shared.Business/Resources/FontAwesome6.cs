/*
 * Subclasses FontAwesomeKey6 with an empty body, adding nothing to the base.
 */
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public class FontAwesome6 : FontAwesomeKey6
    {
        
    }
}
