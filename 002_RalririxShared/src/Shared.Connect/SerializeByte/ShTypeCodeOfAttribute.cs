using System;

namespace Shared.Connect.SerializeByte
{
    /// <summary>
    /// Kiểu C# mà một mã ShTypeCode đại diện
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ShTypeCodeOfAttribute : Attribute
    {
        public Type Type { get; }

        public ShTypeCodeOfAttribute(Type type)
        {
            Type = type;
        }
    }
}
