// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        // Loads the XAML whose x:Class is callingType (embedded in callingType's assembly) onto view.
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            XamlLoader.Load(view, callingType, XamlLoader.ResourceOf(callingType));
            return view;
        }

        // Loads XAML text onto view.
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, string xaml)
        {
            XamlLoader.LoadText(view, xaml, "(XAML text)");
            return view;
        }
    }

    // An element or attribute the loader cannot place: the message starts with "file(line,column): ".
    public class XamlParseException : Exception
    {
        public XamlParseException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    // The run-time XAML loader. InitializeComponent() (written by the build step, stubs/Xamarin.Forms.Build) calls
    // Load with the XAML's resource name and sets its x:Name fields from the name scope it returns.
    public static class XamlLoader
    {
        static readonly Dictionary<Assembly, Dictionary<string, string>> ClassResources = new Dictionary<Assembly, Dictionary<string, string>>();

        public static IDictionary<string, object> Load(object view, Type callingType, string resourceName)
        {
            using (var stream = callingType.Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new XamlParseException(resourceName + ": no such XAML in " + callingType.Assembly.GetName().Name);
                }
                using (var reader = new StreamReader(stream))
                {
                    return LoadText(view, reader.ReadToEnd(), resourceName);
                }
            }
        }

        internal static IDictionary<string, object> LoadText(object view, string xaml, string fileName)
        {
            XDocument document;
            try
            {
                document = XDocument.Parse(xaml, LoadOptions.SetLineInfo);
            }
            catch (XmlException e)
            {
                throw new XamlParseException(fileName + "(" + e.LineNumber + "," + e.LinePosition + "): " + e.Message, e);
            }
            return new XamlReader(fileName, view, document.Root).LoadRoot(document.Root, view);
        }

        // The embedded XAML whose x:Class is the type.
        internal static string ResourceOf(Type type)
        {
            Dictionary<string, string> map;
            lock (ClassResources)
            {
                if (!ClassResources.TryGetValue(type.Assembly, out map))
                {
                    map = new Dictionary<string, string>();
                    foreach (var name in type.Assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)))
                    {
                        var xClass = ClassOf(type.Assembly, name);
                        if (xClass != null)
                        {
                            map[xClass] = name;
                        }
                    }
                    ClassResources[type.Assembly] = map;
                }
            }
            return map.TryGetValue(type.FullName, out var resource)
                ? resource
                : throw new XamlParseException("no XAML with x:Class=\"" + type.FullName + "\" is embedded in " + type.Assembly.GetName().Name);
        }

        static string ClassOf(Assembly assembly, string resource)
        {
            using (var reader = XmlReader.Create(assembly.GetManifestResourceStream(resource)))
            {
                reader.MoveToContent();
                return reader.GetAttribute("Class", XamlTypes.X2009) ?? reader.GetAttribute("Class", XamlTypes.X2006);
            }
        }
    }

    // The names of one XAML (or one DataTemplate body) by x:Name; a template's scope sees the names around it.
    internal sealed class NameScope
    {
        public readonly NameScope Parent;
        public readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public NameScope(NameScope parent)
        {
            Parent = parent;
        }

        public object Find(string name)
        {
            for (var scope = this; scope != null; scope = scope.Parent)
            {
                if (scope.Names.TryGetValue(name, out var value))
                {
                    return value;
                }
            }
            return null;
        }
    }

    // What a markup extension is given: the object it gives a value to, the name scope, the objects around it, the XAML
    // position (for errors and for the prefixes of {x:Static}).
    internal sealed class XamlServiceProvider : IServiceProvider, IReferenceProvider
    {
        readonly XamlReader _reader;
        readonly XElement _context;
        readonly XObject _at;
        readonly NameScope _scope;
        readonly IList<object> _parents;

        public XamlServiceProvider(XamlReader reader, XObject at, NameScope scope, IList<object> parents, object targetObject)
        {
            _reader = reader;
            _at = at;
            _context = at as XElement ?? at.Parent;
            _scope = scope;
            _parents = parents;
            TargetObject = targetObject;
        }

        // the object whose property gets the value
        public object TargetObject { get; }

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        public object FindByName(string name) => _scope.Find(name);

        internal static XamlServiceProvider Of(IServiceProvider serviceProvider)
        {
            return serviceProvider as XamlServiceProvider ?? throw new InvalidOperationException("this markup extension gets its values from the XAML loader");
        }

        internal Exception Error(string message) => _reader.Error(_at, message);

        internal object GetStatic(string member) => _reader.GetStatic(member, _context, _at);

        internal object FindResource(string key)
        {
            var objects = _parents.Concat(new[] { TargetObject }).Reverse().ToList();
            foreach (var o in objects)
            {
                var resources = o is VisualElement visual ? visual.ResourcesOrNull : o is Application app ? app.ResourcesOrNull : o as ResourceDictionary;
                if (resources != null && resources.TryGetValue(key, out var value))
                {
                    return value;
                }
            }
            if (ResourceLookup.TryFind(objects.OfType<Element>().LastOrDefault(), key, out var found))
            {
                return found;
            }
            throw Error("no StaticResource has the key '" + key + "'");
        }
    }
}
