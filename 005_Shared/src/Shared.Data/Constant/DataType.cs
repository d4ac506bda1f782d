/*
 * Lists value kinds; the mixed-case members are aliases of the upper-case ones, so Json equals
 * STRING and Number equals INT.
 */
namespace Shared.Data.Constant
{
    public enum DataType
    {
        NONE = 0,
        BOOLEAN = 1,
        INT = 2,
        FLOAT = 3,
        STRING = 4,
        Bool = BOOLEAN,
        Boolean = BOOLEAN,
        Int = INT,
        Number = INT,
        Float = FLOAT,
        String = STRING,
        Json = STRING,
    }
}
