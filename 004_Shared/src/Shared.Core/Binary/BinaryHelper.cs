/*
 * Reads and writes 32- and 64-bit integers in little-endian order at a byte offset; a span
 * reaching past the array's end throws ArgumentOutOfRangeException.
 */
using System;
using System.Buffers.Binary;

namespace Shared.Core.Binary
{
    /// <summary>
    /// Little-endian integers inside byte frames.
    /// </summary>
    public static class BinaryHelper
    {
        public static int GetInt(byte[] bytes, int offset)
        {
            return BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(bytes, offset, sizeof(int)));
        }

        public static long GetLong(byte[] bytes, int offset)
        {
            return BinaryPrimitives.ReadInt64LittleEndian(new ReadOnlySpan<byte>(bytes, offset, sizeof(long)));
        }

        public static void SetInt(byte[] bytes, int offset, int value)
        {
            // Lowest byte first: writing 258 at offset 0 sets the bytes 0x02, 0x01, 0x00, 0x00.
            BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(bytes, offset, sizeof(int)), value);
        }

        public static void SetLong(byte[] bytes, int offset, long value)
        {
            BinaryPrimitives.WriteInt64LittleEndian(new Span<byte>(bytes, offset, sizeof(long)), value);
        }
    }
}
