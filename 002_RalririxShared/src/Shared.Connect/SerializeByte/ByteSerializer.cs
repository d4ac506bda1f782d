/*
 * Converts objects to a tagged binary form and back using reflection. Write dispatches on the
 * value: null, then enums reduced to their integer, then primitives found in Codes, then any
 * IList, and anything else as an object. Read mirrors this by tag, and passes a null type down to
 * consume values that have no destination. GetFields caches one field list per type, shared by
 * both directions, so writer and reader agree on indexes and order. The string entry points either
 * wrap the bytes with TextCipher or bypass the binary form for JSON.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Shared.Connect.Cipher;

namespace Shared.Connect.SerializeByte
{
    /// <summary>
    /// Bộ chuyển đổi nhị phân của Shared.Connect (HttpRequest.Param và nội dung trả về của HttpAction).
    /// Format, little-endian. A value is one tag byte and its body:
    ///   tags 0..12 are ShTypeCode: Int32 4 bytes, Int64 8, String i32 byte count + UTF-8 bytes, Decimal 4 x i32
    ///   (decimal.GetBits), Boolean 1 (0/1), DateTime i64 (DateTime.ToBinary), TimeSpan i64 ticks, Byte 1,
    ///   Double 8, Guid 16 (Guid.ToByteArray), Int16 2, Single 4, DBNull no body (null).
    ///   An enum is written as its underlying integer type.
    ///   tag 100, list (List&lt;T&gt;, T[]): i32 count, then count values.
    ///   tag 101, object: i32 count, then count x (i32 index, value).
    /// An object's fields are its [PropertyIndex] properties (base class first) ordered by Index; two properties
    /// at one index keep their declaration order and are both written. A class with no [PropertyIndex] property
    /// (e.g. Shared.Core.Model.LatLng) uses all its public read/write properties, index = position.
    /// Reading fills the k-th property of an index from the k-th field with that index; a field with no such
    /// property is skipped and a property with no field keeps its default.
    /// SerializeToString is TextCipher.Encode of those bytes; the NotEncoding pair is plain JSON.
    /// </summary>
    public static class ByteSerializer
    {
        private const byte ListTag = 100;
        private const byte ObjectTag = 101;
        /// <summary>
        /// The null marker reuses DBNull's code. Read must test it before ReadPrimitive, which has
        /// no DBNull case and would throw.
        /// </summary>
        private const byte NullTag = (byte)ShTypeCode.DBNull;

        /// <summary>
        /// Built once from the ShTypeCode fields that carry ShTypeCodeOfAttribute, mapping a CLR
        /// type to its code. ToDictionary throws at type initialization if two fields name the same
        /// type. Types missing from this map fall through to the list or object paths.
        /// </summary>
        private static readonly Dictionary<Type, ShTypeCode> Codes = typeof(ShTypeCode)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => f.GetCustomAttribute<ShTypeCodeOfAttribute>() != null)
            .ToDictionary(f => f.GetCustomAttribute<ShTypeCodeOfAttribute>().Type, f => (ShTypeCode)f.GetValue(null));

        /// <summary>
        /// Shared by Write and ReadObject. GetOrAdd may run the factory twice under contention, but
        /// both runs build the same array.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Field[]> FieldsByType = new ConcurrentDictionary<Type, Field[]>();

        private class Field
        {
            public int Index;
            public PropertyInfo Property;
        }

        public static string SerializeToString(this object data)
        {
            return TextCipher.Encode(SerializeToBytes(data));
        }

        public static string SerializeToStringNotEncoding(this object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        public static T Deserialize<T>(this string data)
        {
            return (T)DeserializeBytes(TextCipher.Decode(data), typeof(T));
        }

        public static T DeserializeNotEncoding<T>(this string data)
        {
            return JsonConvert.DeserializeObject<T>(data);
        }

        public static byte[] SerializeToBytes(object data)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                Write(writer, data);
                // Flush before ToArray so any bytes still buffered by the BinaryWriter are
                // included.
                writer.Flush();
                return stream.ToArray();
            }
        }

        public static object DeserializeBytes(byte[] data, Type type)
        {
            using (var reader = new BinaryReader(new MemoryStream(data)))
            {
                return Read(reader, type);
            }
        }

        private static void Write(BinaryWriter writer, object value)
        {
            // Null and DBNull both become the null tag. Read turns it back into null for
            // references and a default instance for value types.
            if (value == null || value is DBNull)
            {
                writer.Write(NullTag);
                return;
            }

            var type = value.GetType();
            if (type.IsEnum)
            {
                // A byte-backed enum with value 3 becomes the Byte 3, so it is written with the
                // Byte tag. On reading, ChangeType turns it back with Enum.ToObject.
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture);
                type = value.GetType();
            }

            if (Codes.TryGetValue(type, out var code))
            {
                writer.Write((byte)code);
                WritePrimitive(writer, code, value);
                return;
            }

            // Arrays and List<T> land here, and each element carries its own tag. For example, a
            // list of three ints takes 1 + 4 + 3 × 5 = 20 bytes.
            if (value is IList list)
            {
                writer.Write(ListTag);
                writer.Write(list.Count);
                foreach (var item in list)
                {
                    Write(writer, item);
                }
                return;
            }

            var fields = GetFields(type);
            writer.Write(ObjectTag);
            writer.Write(fields.Length);
            foreach (var field in fields)
            {
                // The declared index is written rather than the loop position, so ReadObject can
                // match fields by index even when indexes have gaps.
                writer.Write(field.Index);
                Write(writer, field.Property.GetValue(value));
            }
        }

        private static void WritePrimitive(BinaryWriter writer, ShTypeCode code, object value)
        {
            switch (code)
            {
                case ShTypeCode.Int32: writer.Write((int)value); break;
                case ShTypeCode.Int64: writer.Write((long)value); break;
                case ShTypeCode.String:
                    // The prefix counts bytes, not characters. For example, "é" is written as
                    // length 2 followed by 2 bytes.
                    var bytes = Encoding.UTF8.GetBytes((string)value);
                    writer.Write(bytes.Length);
                    writer.Write(bytes);
                    break;
                case ShTypeCode.Decimal:
                    // GetBits returns four ints (the 96-bit integer and a flags word).
                    // ReadPrimitive passes them back in the same order to the decimal(int[])
                    // constructor.
                    foreach (var part in decimal.GetBits((decimal)value))
                    {
                        writer.Write(part);
                    }
                    break;
                case ShTypeCode.Boolean: writer.Write((bool)value); break;
                // ToBinary keeps the DateTimeKind, which FromBinary restores.
                case ShTypeCode.DateTime: writer.Write(((DateTime)value).ToBinary()); break;
                case ShTypeCode.TimeSpan: writer.Write(((TimeSpan)value).Ticks); break;
                case ShTypeCode.Byte: writer.Write((byte)value); break;
                case ShTypeCode.Double: writer.Write((double)value); break;
                case ShTypeCode.Guid: writer.Write(((Guid)value).ToByteArray()); break;
                case ShTypeCode.Int16: writer.Write((short)value); break;
                case ShTypeCode.Single: writer.Write((float)value); break;
                default: throw new InvalidDataException("No binary form for " + code);
            }
        }

        /// <param name="type">Kiểu cần đọc; null để bỏ qua giá trị</param>
        private static object Read(BinaryReader reader, Type type)
        {
            var tag = reader.ReadByte();
            if (tag == NullTag)
            {
                // A value-type destination such as int gets 0 instead of null. Activator returns
                // null for a Nullable type, so int? stays null.
                return type != null && type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            if (tag == ListTag)
            {
                return ReadList(reader, type);
            }

            if (tag == ObjectTag)
            {
                return ReadObject(reader, type);
            }

            var value = ReadPrimitive(reader, (ShTypeCode)tag);
            // The read value is converted to the property's type, so an Int32 on the wire can fill
            // a long property. An unknown tag throws in ReadPrimitive before this point.
            return type == null ? value : ChangeType(value, type);
        }

        private static object ReadList(BinaryReader reader, Type type)
        {
            var count = reader.ReadInt32();
            Type elementType = null;
            IList list = null;
            if (type != null)
            {
                // For a non-generic, non-array list type, elements are read with their wire type
                // as object.
                elementType = type.IsArray ? type.GetElementType()
                    : type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
                // Arrays are pre-sized from the count. An interface type gets a List<T>; any other
                // type must have a parameterless constructor.
                list = type.IsArray ? Array.CreateInstance(elementType, count)
                    : type.IsInterface ? (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType))
                    : (IList)Activator.CreateInstance(type);
            }

            for (var i = 0; i < count; i++)
            {
                // Elements are read even when there is no list, so the stream still advances past
                // them.
                var item = Read(reader, elementType);
                if (list == null)
                {
                    continue;
                }

                // Arrays are fixed-size and IList.Add on them throws, so elements are stored by
                // position.
                if (type.IsArray)
                {
                    list[i] = item;
                }
                else
                {
                    list.Add(item);
                }
            }

            return list;
        }

        private static object ReadObject(BinaryReader reader, Type type)
        {
            var count = reader.ReadInt32();
            // With no type, no instance is created and every field is matched to nothing, so all
            // of them are consumed and skipped.
            var target = type == null ? null : Activator.CreateInstance(type);
            var fields = type == null ? new Field[0] : GetFields(type);
            // Counts how many times each index has appeared. With two properties at index 2, the
            // first field 2 fills the first property and the second fills the second; a third
            // field 2 matches nothing.
            var seen = new Dictionary<int, int>();
            for (var i = 0; i < count; i++)
            {
                var index = reader.ReadInt32();
                seen.TryGetValue(index, out var occurrence);
                seen[index] = occurrence + 1;
                var field = fields.Where(f => f.Index == index).Skip(occurrence).FirstOrDefault();
                // When no property matches, Read gets a null type and only consumes the value.
                var value = Read(reader, field?.Property.PropertyType);
                field?.Property.SetValue(target, value);
            }

            return target;
        }

        private static object ReadPrimitive(BinaryReader reader, ShTypeCode code)
        {
            switch (code)
            {
                case ShTypeCode.Int32: return reader.ReadInt32();
                case ShTypeCode.Int64: return reader.ReadInt64();
                case ShTypeCode.String: return Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
                case ShTypeCode.Decimal:
                    return new decimal(new[] { reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32() });
                case ShTypeCode.Boolean: return reader.ReadBoolean();
                case ShTypeCode.DateTime: return DateTime.FromBinary(reader.ReadInt64());
                case ShTypeCode.TimeSpan: return new TimeSpan(reader.ReadInt64());
                case ShTypeCode.Byte: return reader.ReadByte();
                case ShTypeCode.Double: return reader.ReadDouble();
                case ShTypeCode.Guid: return new Guid(reader.ReadBytes(16));
                case ShTypeCode.Int16: return reader.ReadInt16();
                case ShTypeCode.Single: return reader.ReadSingle();
                default: throw new InvalidDataException("Unknown tag " + (int)code);
            }
        }

        private static object ChangeType(object value, Type type)
        {
            // Unwraps Nullable so an int? property converts as int. A value that is already of the
            // target type is returned unchanged.
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
            {
                return value;
            }

            // Enums are rebuilt from their integer. Other mismatches use Convert with the
            // invariant culture, for example a Double read into a float property.
            return target.IsEnum
                ? Enum.ToObject(target, value)
                : Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        private static Field[] GetFields(Type type)
        {
            return FieldsByType.GetOrAdd(type, t =>
            {
                var classes = new List<Type>();
                // Walks up the base chain and inserts each class at the front, so base-class
                // properties come first.
                for (var c = t; c != null && c != typeof(object); c = c.BaseType)
                {
                    classes.Insert(0, c);
                }

                var properties = classes
                    .SelectMany(c => c.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .OrderBy(p => p.MetadataToken))
                    .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    .ToList();
                var indexed = properties.Where(p => p.GetCustomAttribute<PropertyIndexAttribute>() != null).ToList();
                if (indexed.Count == 0)
                {
                    // Without any attribute, the position in the filtered list becomes the index,
                    // so adding or reordering properties changes the wire form.
                    return properties.Select((p, i) => new Field { Index = i, Property = p }).ToArray();
                }

                // Once any property has the attribute, unattributed properties are ignored.
                // OrderBy is stable, so properties that share an index keep declaration order.
                return indexed
                    .Select(p => new Field { Index = p.GetCustomAttribute<PropertyIndexAttribute>().Index, Property = p })
                    .OrderBy(f => f.Index)
                    .ToArray();
            });
        }
    }
}
