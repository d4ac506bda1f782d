// Stand-in for Realm (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;

namespace Realms.Schema
{
    public class RealmSchema
    {
        /// <summary>
        /// The stand-in needs no schema: a realm reads the objects of a class from its file
        /// when that class is first asked for.
        /// </summary>
        public static void AddDefaultTypes(IEnumerable<Type> types)
        {
        }
    }
}
