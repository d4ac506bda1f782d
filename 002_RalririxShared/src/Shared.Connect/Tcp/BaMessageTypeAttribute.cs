using System;
using Shared.Connect.Constant;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Thuộc tính của một loại tin (BaMessageType): độ ưu tiên, lớp đọc nội dung (tin 21xx) và cách mã hóa
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class BaMessageTypeAttribute : Attribute
    {
        public BaMessageTypeAttribute(PriorityType priorityType, Type readerType, CipherType cipherType)
        {
            PriorityType = priorityType;
            ReaderType = readerType;
            CipherType = cipherType;
        }

        public PriorityType PriorityType { get; }

        public Type ReaderType { get; }

        public CipherType CipherType { get; }
    }
}
