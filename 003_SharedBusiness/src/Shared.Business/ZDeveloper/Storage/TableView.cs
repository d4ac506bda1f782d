using System.Collections;
using System.Linq;
using Shared.Data;

namespace Shared.Business.ZDeveloper.Storage
{
    /// <summary>
    /// Developer page: the rows stored in one database table (a Realm entity type), one line per row; a tap shows
    /// the row's fields.
    /// </summary>
    public class TableView : ZRealDataDetail
    {
        public TableView(Table table) : base(table.Title, Rows(table))
        {
        }

        private static IList Rows(Table table)
        {
            var all = typeof(BaseRepository).GetMethods()
                .First(method => method.Name == nameof(BaseRepository.All)
                                 && method.IsGenericMethodDefinition
                                 && method.GetParameters().Length == 1
                                 && method.GetParameters()[0].ParameterType == typeof(int))
                .MakeGenericMethod(table.Type);
            var rows = all.Invoke(BaseRepository.Instance, new object[] { 1 }) as IEnumerable;
            return rows?.Cast<object>().ToList() ?? new System.Collections.Generic.List<object>();
        }
    }
}
