using System;

namespace Shared.Core.Binary
{
    /// <summary>
    /// Flags kept as bits of an int.
    /// </summary>
    public static class BitUtils
    {
        public static bool IsFlag(int value, int flag)
        {
            return (value & flag) == flag;
        }

        public static bool IsFlag(int value, Enum flag)
        {
            return IsFlag(value, Convert.ToInt32(flag));
        }

        public static bool IsFlag(Enum value, Enum flag)
        {
            return IsFlag(Convert.ToInt32(value), Convert.ToInt32(flag));
        }

        /// <summary>
        /// Whether the enum flag is set in the value (the flag comes first here).
        /// </summary>
        public static bool IsFlag(Enum flag, int value)
        {
            return IsFlag(value, Convert.ToInt32(flag));
        }

        public static int AddFlag(int value, int flag)
        {
            return value | flag;
        }

        public static int RemoveFlag(int value, int flag)
        {
            return value & ~flag;
        }

        /// <summary>
        /// Writes the low bits of <paramref name="bits"/> into <paramref name="value"/> at the range
        /// (first bit, number of bits) and returns the result.
        /// </summary>
        public static int Copy(Tuple<int, int> range, int value, byte bits)
        {
            var mask = ((1 << range.Item2) - 1) << range.Item1;
            return (value & ~mask) | ((bits << range.Item1) & mask);
        }
    }
}
