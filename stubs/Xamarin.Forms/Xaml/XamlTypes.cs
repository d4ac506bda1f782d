// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms.Xaml
{
    // Maps XAML type names to CLR types: the Forms namespace to Xamarin.Forms (and .Shapes, .Xaml), the x: namespace
    // to Xamarin.Forms.Xaml and the BCL, "clr-namespace:N;assembly=A" to namespace N in A or, when A is not loadable
    // under that name (a stand-in), in any loaded or referenced assembly; a dotted name is a full type name.
    internal static class XamlTypes
    {
        internal const string FormsUri = "http://xamarin.com/schemas/2014/forms";
        internal const string X2009 = "http://schemas.microsoft.com/winfx/2009/xaml";
        internal const string X2006 = "http://schemas.microsoft.com/winfx/2006/xaml";
        internal const string ToolkitUri = "http://xamarin.com/schemas/2020/toolkit";
        internal const string DesignUri = "http://xamarin.com/schemas/2014/forms/design";
        internal const string CompatibilityUri = "http://schemas.openxmlformats.org/markup-compatibility/2006";

        static readonly Dictionary<string, Type> XTypes = new Dictionary<string, Type>
        {
            { "String", typeof(string) }, { "Double", typeof(double) }, { "Int32", typeof(int) }, { "Boolean", typeof(bool) },
            { "Object", typeof(object) }, { "Single", typeof(float) }, { "Int64", typeof(long) }, { "Char", typeof(char) },
            { "Byte", typeof(byte) }, { "TimeSpan", typeof(TimeSpan) }, { "Decimal", typeof(decimal) }, { "Uri", typeof(Uri) }
        };

        static readonly Dictionary<string, Type> Cache = new Dictionary<string, Type>();
        static readonly object Lock = new object();
        static bool _referencesLoaded;

        public static bool IsXamlNamespace(string uri) => uri == X2009 || uri == X2006;

        // The CLR type of a XAML name, or null. With extension, "NameExtension" is tried first (markup extensions).
        public static Type Resolve(string uri, string name, Type[] typeArguments, bool extensionFirst)
        {
            var names = extensionFirst ? new[] { name + "Extension", name } : new[] { name, name + "Extension" };
            foreach (var n in names)
            {
                var type = ResolveExact(uri, n, typeArguments?.Length ?? 0);
                if (type != null)
                {
                    return typeArguments != null && typeArguments.Length > 0 ? type.MakeGenericType(typeArguments) : type;
                }
            }
            return null;
        }

        // An owner type of a property element or attached property (generic definitions match by name too: OnPlatform).
        public static Type ResolveOwner(string uri, string name)
        {
            return ResolveExact(uri, name, 0) ?? ResolveExact(uri, name, 1);
        }

        static Type ResolveExact(string uri, string name, int arity)
        {
            var metadata = arity > 0 ? name + "`" + arity : name;
            if (name.Contains("."))
            {
                return Find(metadata, null);
            }
            if (IsXamlNamespace(uri) && arity == 0 && XTypes.TryGetValue(name, out var x))
            {
                return x;
            }
            foreach (var (ns, assembly) in Namespaces(uri))
            {
                var type = Find(ns + "." + metadata, assembly);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        static IEnumerable<(string, string)> Namespaces(string uri)
        {
            if (uri == FormsUri || string.IsNullOrEmpty(uri))
            {
                return new[] { ("Xamarin.Forms", "Xamarin.Forms.Core"), ("Xamarin.Forms.Shapes", "Xamarin.Forms.Core"), ("Xamarin.Forms.Xaml", "Xamarin.Forms.Core") };
            }
            if (IsXamlNamespace(uri))
            {
                return new[] { ("Xamarin.Forms.Xaml", "Xamarin.Forms.Core"), ("System", null) };
            }
            if (uri == ToolkitUri)
            {
                return AllAssemblies().SelectMany(a => SafeTypes(a)).Select(t => t.Namespace)
                    .Where(n => n != null && n.StartsWith("Xamarin.CommunityToolkit", StringComparison.Ordinal))
                    .Distinct().Select(n => (n, (string)null)).ToList();
            }
            if (uri.StartsWith("clr-namespace:", StringComparison.Ordinal) || uri.StartsWith("using:", StringComparison.Ordinal))
            {
                string ns = null, assembly = null;
                foreach (var part in uri.Substring(uri.IndexOf(':') + 1).Split(';'))
                {
                    var p = part.Trim();
                    if (p.StartsWith("assembly=", StringComparison.Ordinal))
                    {
                        assembly = p.Substring("assembly=".Length).Trim();
                    }
                    else if (ns == null)
                    {
                        ns = p;
                    }
                }
                return new[] { (ns, assembly) };
            }
            return new (string, string)[0];
        }

        // Finds a type by full name: in the named assembly if it loads, else in every loaded assembly, else after
        // loading the references of the loaded assemblies.
        static Type Find(string fullName, string assemblyName)
        {
            var key = assemblyName + "|" + fullName;
            lock (Lock)
            {
                if (Cache.TryGetValue(key, out var cached))
                {
                    return cached;
                }
            }
            Type found = null;
            if (assemblyName != null)
            {
                try
                {
                    found = Assembly.Load(new AssemblyName(assemblyName)).GetType(fullName);
                }
                catch (Exception)
                {
                    // a stand-in may carry the package's types under another assembly name: scan below
                }
            }
            found = found ?? Scan(fullName);
            if (found == null && !_referencesLoaded)
            {
                LoadReferences();
                found = Scan(fullName);
            }
            lock (Lock)
            {
                Cache[key] = found;
            }
            return found;
        }

        static Type Scan(string fullName)
        {
            foreach (var assembly in AllAssemblies())
            {
                var type = assembly.GetType(fullName);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        static IEnumerable<Assembly> AllAssemblies() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic);

        static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        static void LoadReferences()
        {
            var seen = new HashSet<string>(AllAssemblies().Select(a => a.FullName));
            var queue = new Queue<Assembly>(AllAssemblies());
            while (queue.Count > 0)
            {
                foreach (var name in queue.Dequeue().GetReferencedAssemblies())
                {
                    if (!seen.Add(name.FullName))
                    {
                        continue;
                    }
                    try
                    {
                        queue.Enqueue(Assembly.Load(name));
                    }
                    catch (Exception)
                    {
                        // not deployed next to the app: nothing of it can be named in XAML
                    }
                }
            }
            _referencesLoaded = true;
        }
    }
}
