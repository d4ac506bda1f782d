namespace Shared.Core.Constant
{
    /// <summary>
    /// How long a toast stays; the other names are the same lengths under the names callers use.
    /// </summary>
    public enum ToastDuration
    {
        Short,
        Medium,
        Long,

        SHORT = Short,
        LENGTH_SHORT = Short,
        Normal = Short,
        LONG = Long,
        LongLength = Long,
        MultipleLine = Long
    }
}
