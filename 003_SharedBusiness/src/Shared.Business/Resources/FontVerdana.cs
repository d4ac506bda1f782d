/*
 * Extends FontFamilyCore with four Verdana family-name strings, held as static readonly fields
 * rather than compile-time constants.
 */
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public class FontVerdana : FontFamilyCore
    {
        public static readonly string Verdana = "Verdana";
        public static readonly string VerdanaB = "VerdanaB";
        public static readonly string VerdanaI = "VerdanaI";
        public static readonly string VerdanaZ = "VerdanaZ";
    }
}
