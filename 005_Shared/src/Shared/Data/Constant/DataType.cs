namespace Shared.Data.Constant
{
    public enum DataType
    {
        NONE = 0,
        BOOLEAN = 1,
        INT = 2,
        FLOAT = 3,
        STRING = 4,
    }
}
