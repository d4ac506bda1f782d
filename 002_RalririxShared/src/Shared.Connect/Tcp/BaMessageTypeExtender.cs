using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Shared.Connect.Constant;

namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Đọc BaMessageTypeAttribute của một loại tin (theo giá trị, nên tên phụ như BOOK_LOGIN_ACK cũng đọc được)
    /// </summary>
    public static class BaMessageTypeExtender
    {
        private static readonly Dictionary<BaMessageType, BaMessageTypeAttribute> Attributes = typeof(BaMessageType)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => f.GetCustomAttribute<BaMessageTypeAttribute>() != null)
            .ToDictionary(f => (BaMessageType)f.GetValue(null), f => f.GetCustomAttribute<BaMessageTypeAttribute>());

        public static PriorityType GetPriorityType(this BaMessageType type)
        {
            return Attributes.TryGetValue(type, out var attribute) ? attribute.PriorityType : PriorityType.None;
        }

        public static CipherType GetCipherType(this BaMessageType type)
        {
            return Attributes.TryGetValue(type, out var attribute) ? attribute.CipherType : CipherType.None;
        }

        /// <summary>
        /// Lớp nội dung của tin máy chủ gửi (21xx); null với tin ứng dụng gửi
        /// </summary>
        public static Type GetReaderType(this BaMessageType type)
        {
            return Attributes.TryGetValue(type, out var attribute) ? attribute.ReaderType : null;
        }

        /// <summary>
        /// Loại tin có lớp đọc là readerType; Unknown nếu không có
        /// </summary>
        public static BaMessageType OfReaderType(Type readerType)
        {
            foreach (var pair in Attributes)
            {
                if (readerType != null && pair.Value.ReaderType == readerType)
                {
                    return pair.Key;
                }
            }

            return BaMessageType.Unknown;
        }
    }
}
