/*
 * Subclasses ResValue with an empty body, adding no members of its own.
 */
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public class ResPlatform:ResValue
    {
    }
}
