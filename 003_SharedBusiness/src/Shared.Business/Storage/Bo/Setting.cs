namespace Shared.Business.Storage.Bo
{
    using System;
    using Data.Interface;

    /// <summary>
    /// Chứa dữ liệu tiêu chuẩn
    /// </summary>
    public class Setting : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }

        /// <summary>
        /// Tên Property
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Giá trị
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Loại dữ liệu đã định nghĩa trong Data.Constant.DataType
        /// </summary>
        public int ValueType { get; set; }

        /// <summary>
        /// Khởi tạo thuộc tính với key và value đả định nghĩa.
        /// Tự động kiểm tra và cập nhật giá trị cho thuộc tính khi thuộc tính bị thay đổi trong class này.
        /// Tự động kiểm tra kiểu dữ liệu cho các hàm getter.
        /// </summary>
        /// <param name="key">Key trong Contants</param>
        /// <param name="value">Giá trị khởi tạo</param>
        /// <param name="dataType">Kiểu dữ liệu</param>
        public Setting(string key, object value, Data.Constant.DataType dataType)
        {
            Key = key;
            // Every value is kept as its ToString() text. A null value stays null, so GetInt and
            // GetFloat then throw ArgumentException.
            Value = value != null ? value.ToString() : null;
            // Keeps the enum as an int. Each getter accepts only its matching DataType and throws
            // ArgumentException for any other.
            ValueType = (int) dataType;
        }

        public int GetInt()
        {
            if (ValueType != (int) Data.Constant.DataType.Number)
            {
                throw new ArgumentException(
                    $"Loại dữ liệu không phải là INT: dataType = {ValueType} ; Key: {Key}");
            }

            try
            {
                // Any failure here becomes an ArgumentException that drops the original exception.
                // This covers null, non-numeric text and values beyond int range.
                return int.Parse(Value);
            }
            catch (Exception e)
            {
                throw new ArgumentException("Loại dữ liệu không phải là Int: value = " + Value);
            }
        }

        public bool GetBoolean()
        {
            if (ValueType != (int) Data.Constant.DataType.Boolean)
            {
                throw new ArgumentException(
                    $"Loại dữ liệu không phải là BOOLEAN: dataType = {ValueType} ; Key: {Key}");
            }

            // Only "true" in any letter case reads as true. Anything else, including null or "1",
            // returns false instead of throwing.
            return "true".Equals(Value, StringComparison.CurrentCultureIgnoreCase);
        }

        public float GetFloat()
        {
            if (ValueType != (int) Data.Constant.DataType.Float)
            {
                throw new ArgumentException(
                    $"Loại dữ liệu không phải là FLOAT: dataType = {ValueType} ; Key: {Key}");
            }

            try
            {
                // float.Parse uses the current culture. Text written under one culture may fail or
                // parse to a different number under another, for example when the decimal
                // separator is a comma.
                return float.Parse(Value);
            }
            catch (Exception e)
            {
                throw new ArgumentException("Loại dữ liệu không phải là FLOAT: value = " + Value);
            }
        }

        public string GetString()
        {
            if (ValueType != (int) Data.Constant.DataType.String)
            {
                throw new ArgumentException(
                    $"Loại dữ liệu không phải là STRING: dataType = {ValueType} ; Key: {Key}");
            }

            return Value;
        }
    }
}
