using System;

namespace Shared.Connect.SerializeByte
{
    /// <summary>
    /// Vị trí của thuộc tính trong dữ liệu nhị phân (ByteSerializer ghi theo thứ tự Index)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyIndexAttribute : Attribute
    {
        public int Index { get; set; }
    }
}
