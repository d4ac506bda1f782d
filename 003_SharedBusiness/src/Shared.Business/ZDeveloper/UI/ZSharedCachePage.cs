/*
 * Builds a developer page listing every readable public static property of SharedCache by name,
 * found by reflection and read once at construction.
 */
using System.Linq;
using System.Reflection;
using Shared.Business.Storage.Preference;

namespace Shared.Business.ZDeveloper.UI
{
    /// <summary>
    /// Developer page: every value the app keeps in SharedCache, read now.
    /// </summary>
    public class ZSharedCachePage : ZRealDataDetail
    {
        public ZSharedCachePage() : base("Dữ liệu lưu trữ trong Shared",
            typeof(SharedCache).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(property => property.CanRead)
                .ToDictionary(property => property.Name, property =>
                {
                    try
                    {
                        // Null target because the properties are static.
                        return property.GetValue(null);
                    }
                    catch (System.Exception e)
                    {
                        // A throwing getter shows the exception's message as its value instead of
                        // stopping the page from being built.
                        return e.Message;
                    }
                }))
        {
        }
    }
}
