using System;

namespace Shared.Connect.SerializeByte
{
    /// <summary>
    /// Members take values from declaration order, Int32 being 0 and UnKnown 13, so inserting or
    /// moving one renumbers every later member. Int32 is also the value of an unset field. UnKnown
    /// is the only member without a ShTypeCodeOf attribute.
    /// </summary>
    [Flags]
    public enum ShTypeCode
    {
        /// <summary>
        /// Type int
        /// </summary>
        [ShTypeCodeOf(typeof(int))] Int32,

        /// <summary>
        /// Int64 (long)
        /// </summary>
        [ShTypeCodeOf(typeof(Int64))] Int64,

        /// <summary>
        /// Type string
        /// </summary>
        [ShTypeCodeOf(typeof(String))] String,

        /// <summary>
        /// Type Decimal
        /// </summary>
        [ShTypeCodeOf(typeof(Decimal))] Decimal,

        /// <summary>
        /// Type Boolean
        /// </summary>
        [ShTypeCodeOf(typeof(Boolean))] Boolean,

        /// <summary>
        /// Type Date time
        /// </summary>
        [ShTypeCodeOf(typeof(DateTime))] DateTime,

        /// <summary>
        /// Type Time span
        /// </summary>
        [ShTypeCodeOf(typeof(TimeSpan))] TimeSpan,

        /// <summary>
        /// Type Byte
        /// </summary>
        [ShTypeCodeOf(typeof(Byte))] Byte,

        /// <summary>
        /// Type Double
        /// </summary>
        [ShTypeCodeOf(typeof(Double))] Double,

        /// <summary>
        /// Type GUID
        /// </summary>
        [ShTypeCodeOf(typeof(Guid))] Guid,

        /// <summary>
        /// Int16 (shorts)
        /// </summary>
        [ShTypeCodeOf(typeof(Int16))] Int16,

        /// <summary>
        /// Float (single)
        /// </summary>
        [ShTypeCodeOf(typeof(Single))] Single,

        /// <summary>
        /// Để trống dữ liệu (NULL)
        /// </summary>
        [ShTypeCodeOf(typeof(DBNull))] DBNull,
        
        /// <summary>
        /// Dữ liệu không tồn tại kiểu
        /// </summary>
        UnKnown
    }
}
