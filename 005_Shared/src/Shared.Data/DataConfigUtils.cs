/*
 * Returns the DataConfig member with the highest underlying value, which Enum.GetValues lists
 * last.
 */
using System.Linq;

namespace Shared.Data
{
    public static class DataConfigUtils
    {
        public static DataConfig Version
        {
            get => System.Enum.GetValues(typeof(DataConfig)).Cast<DataConfig>().ToList().Last();
        }
    }
}
