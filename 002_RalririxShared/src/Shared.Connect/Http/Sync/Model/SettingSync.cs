using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Một cấu hình (đồng bộ SyncData): khóa, giá trị và kiểu dữ liệu
    /// </summary>
    public class SettingSync
    {
        [PropertyIndex(Index = 0)]
        public string Key { get; set; }

        [PropertyIndex(Index = 1)]
        public string Value { get; set; }

        [PropertyIndex(Index = 2)]
        public int DataType { get; set; }
    }
}
