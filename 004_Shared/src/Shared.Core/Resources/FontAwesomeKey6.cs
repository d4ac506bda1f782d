/*
 * Extends FontAwesomeKey with two more glyph code points, held as compile-time string constants.
 */
namespace Shared.Core.Resources
{
    public class FontAwesomeKey6 : FontAwesomeKey
    {
        public FontAwesomeKey6()
        {

        }
        public const string InputNumeric = "\ue1bd"; // InputNumeric  
        public const string Mask = "\uf6fa"; // Mask  
    }
}
