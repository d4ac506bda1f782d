// Stand-in for Xamarin.Forms' XAML build step (not served here), written from how the project's code-behinds use it.
//
// For each .xaml of the project (AdditionalFiles, also embedded as a resource under the same name) whose x:Class
// is declared in the build, it writes a partial part of that class with:
//   - one private field per x:Name of the XAML's own name scope (not inside a DataTemplate), typed from its
//     element by resolving the name against the Compilation (object, with a warning, when it cannot be resolved);
//     a name the class already declares by hand is not generated again (a hand-copied field is still set);
//   - InitializeComponent(), which loads the embedded XAML at run time (Xamarin.Forms.Xaml.XamlLoader) and sets
//     those fields from the loaded name scope;
//   - the root element's type as the base class, when no part of the class written by hand names one.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Diagnostics;
using Microsoft.CodeAnalysis.Text;

namespace Xamarin.Forms.Build
{
    [Generator(LanguageNames.CSharp)]
    public sealed class XamlGenerator : IIncrementalGenerator
    {
        internal const string FormsUri = "http://xamarin.com/schemas/2014/forms";
        internal const string X2009 = "http://schemas.microsoft.com/winfx/2009/xaml";
        internal const string X2006 = "http://schemas.microsoft.com/winfx/2006/xaml";
        internal const string ToolkitUri = "http://xamarin.com/schemas/2020/toolkit";

        static readonly DiagnosticDescriptor BadXaml = new DiagnosticDescriptor(
            "XFB001", "XAML cannot be read", "{0}", "Xaml", DiagnosticSeverity.Error, true);
        static readonly DiagnosticDescriptor SameClass = new DiagnosticDescriptor(
            "XFB002", "Two XAML files declare one x:Class",
            "x:Class '{0}' is declared by more than one XAML in this build: {1}; leave all but one out (<None Remove=\"...\" />)",
            "Xaml", DiagnosticSeverity.Error, true);
        static readonly DiagnosticDescriptor HandWritten = new DiagnosticDescriptor(
            "XFB003", "InitializeComponent written by hand",
            "'{0}' declares its own InitializeComponent(): '{1}' is not loaded by it", "Xaml", DiagnosticSeverity.Warning, true);
        static readonly DiagnosticDescriptor UnknownType = new DiagnosticDescriptor(
            "XFB004", "x:Name element type not found",
            "The element '{0}' of x:Name '{1}' names no type in the build: its field is typed object", "Xaml", DiagnosticSeverity.Warning, true);
        static readonly DiagnosticDescriptor NoClass = new DiagnosticDescriptor(
            "XFB005", "XAML without x:Class",
            "'{0}' has no x:Class: no code-behind loads it", "Xaml", DiagnosticSeverity.Warning, true);
        static readonly DiagnosticDescriptor NameTaken = new DiagnosticDescriptor(
            "XFB006", "x:Name taken by another member",
            "'{0}' already declares a member '{1}' that is not a field: the named element is not stored in it", "Xaml", DiagnosticSeverity.Warning, true);

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var files = context.AdditionalTextsProvider
                .Where(t => t.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Combine(context.AnalyzerConfigOptionsProvider)
                .Select((pair, ct) => XamlFile.Read(pair.Left, pair.Right.GetOptions(pair.Left), ct));
            context.RegisterSourceOutput(files.Collect().Combine(context.CompilationProvider), (spc, pair) => Emit(spc, pair.Left, pair.Right));
        }

        static void Emit(SourceProductionContext spc, ImmutableArray<XamlFile> files, Compilation compilation)
        {
            foreach (var file in files)
            {
                if (file.Error != null)
                {
                    spc.ReportDiagnostic(Diagnostic.Create(BadXaml, file.At(file.ErrorLine), file.Path + "(" + file.ErrorLine + "): " + file.Error));
                }
                else if (file.XClass == null)
                {
                    spc.ReportDiagnostic(Diagnostic.Create(NoClass, file.At(1), file.Path));
                }
            }

            foreach (var group in files.Where(f => f.Error == null && f.XClass != null).GroupBy(f => f.XClass))
            {
                var type = FindSourceType(compilation, group.Key);
                if (type == null)
                {
                    // the code-behind is not in this build (left out or not yet brought in): nothing to generate
                    continue;
                }
                if (group.Count() > 1)
                {
                    spc.ReportDiagnostic(Diagnostic.Create(SameClass, group.First().At(1), group.Key, string.Join(", ", group.Select(f => f.ResourceName))));
                    continue;
                }
                var file = group.First();
                if (type.GetMembers("InitializeComponent").OfType<IMethodSymbol>().Any(m => m.Parameters.Length == 0))
                {
                    spc.ReportDiagnostic(Diagnostic.Create(HandWritten, file.At(1), group.Key, file.ResourceName));
                    continue;
                }
                spc.AddSource(group.Key + ".xaml.g.cs", SourceText.From(Generate(spc, compilation, type, file), Encoding.UTF8));
            }
        }

        static INamedTypeSymbol FindSourceType(Compilation compilation, string fullName)
        {
            var type = compilation.Assembly.GetTypeByMetadataName(fullName);
            return type != null && type.Locations.Any(l => l.IsInSource) ? type : null;
        }

        static string Generate(SourceProductionContext spc, Compilation compilation, INamedTypeSymbol type, XamlFile file)
        {
            var fields = new StringBuilder();
            var sets = new StringBuilder();
            foreach (var name in file.Names)
            {
                var own = type.GetMembers(name.Name).FirstOrDefault();
                string fieldType;
                if (own is IFieldSymbol field && !field.IsStatic && !field.IsReadOnly)
                {
                    fieldType = field.Type.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);
                }
                else if (own != null)
                {
                    spc.ReportDiagnostic(Diagnostic.Create(NameTaken, file.At(name.Line), type.Name, name.Name));
                    continue;
                }
                else
                {
                    var elementType = Resolve(compilation, name.Namespace, name.LocalName, name.TypeArguments, name.Prefixes);
                    if (elementType == null)
                    {
                        spc.ReportDiagnostic(Diagnostic.Create(UnknownType, file.At(name.Line), name.LocalName, name.Name));
                        fieldType = "object";
                    }
                    else
                    {
                        fieldType = elementType.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);
                    }
                    fields.Append("        private ").Append(fieldType).Append(' ').Append(name.Name).Append(";\n");
                }
                sets.Append("            ").Append(name.Name).Append(" = (").Append(fieldType).Append(")__names[\"").Append(name.Name).Append("\"];\n");
            }

            var ns = type.ContainingNamespace.IsGlobalNamespace ? null : type.ContainingNamespace.ToDisplayString();
            var sb = new StringBuilder();
            sb.Append("// <auto-generated/> from ").Append(file.ResourceName).Append(" by the Xamarin.Forms stand-in's XAML build step\n");
            if (ns != null)
            {
                sb.Append("namespace ").Append(ns).Append("\n{\n");
            }
            sb.Append("    partial class ").Append(type.Name);
            if (type.TypeKind == TypeKind.Class && type.BaseType != null && type.BaseType.SpecialType == SpecialType.System_Object)
            {
                var root = Resolve(compilation, file.Root.Namespace, file.Root.LocalName, file.Root.TypeArguments, file.Root.Prefixes);
                if (root != null)
                {
                    sb.Append(" : ").Append(root.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat));
                }
            }
            sb.Append("\n    {\n");
            sb.Append(fields);
            sb.Append("\n        private void InitializeComponent()\n        {\n");
            sb.Append("            var __names = global::Xamarin.Forms.Xaml.XamlLoader.Load(this, typeof(")
              .Append(type.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat)).Append("), \"")
              .Append(file.ResourceName.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append("\");\n");
            sb.Append(sets);
            sb.Append("        }\n    }\n");
            if (ns != null)
            {
                sb.Append("}\n");
            }
            return sb.ToString();
        }

        // Resolves an element name to a type the way the loader does: the Forms namespace maps to Xamarin.Forms
        // (and .Shapes, .Xaml), clr-namespace:N maps to N in any referenced assembly, a dotted name is a full name.
        static ITypeSymbol Resolve(Compilation compilation, string uri, string localName, IList<string> typeArguments, IDictionary<string, string> prefixes)
        {
            var arity = typeArguments.Count;
            var metadata = arity > 0 ? localName + "`" + arity : localName;
            INamedTypeSymbol found = null;
            foreach (var ns in Namespaces(compilation, uri, localName))
            {
                found = Find(compilation, ns.Length == 0 ? metadata : ns + "." + metadata);
                if (found != null)
                {
                    break;
                }
            }
            if (found == null || arity == 0)
            {
                return found;
            }
            var args = new List<ITypeSymbol>();
            foreach (var arg in typeArguments)
            {
                var colon = arg.IndexOf(':');
                var argUri = colon < 0 ? FormsUri : (prefixes.TryGetValue(arg.Substring(0, colon), out var u) ? u : null);
                var resolved = argUri == null ? null : Resolve(compilation, argUri, arg.Substring(colon + 1), new string[0], prefixes);
                if (resolved == null)
                {
                    return null;
                }
                args.Add(resolved);
            }
            return found.Construct(args.ToArray());
        }

        static IEnumerable<string> Namespaces(Compilation compilation, string uri, string localName)
        {
            if (localName.Contains("."))
            {
                return new[] { "" };
            }
            if (uri == FormsUri)
            {
                return new[] { "Xamarin.Forms", "Xamarin.Forms.Shapes", "Xamarin.Forms.Xaml" };
            }
            if (uri == X2009 || uri == X2006)
            {
                return new[] { "System" };
            }
            if (uri == ToolkitUri)
            {
                return ToolkitNamespaces(compilation);
            }
            if (uri.StartsWith("clr-namespace:", StringComparison.Ordinal))
            {
                var rest = uri.Substring("clr-namespace:".Length);
                var semi = rest.IndexOf(';');
                return new[] { (semi < 0 ? rest : rest.Substring(0, semi)).Trim() };
            }
            return new string[0];
        }

        static IEnumerable<string> ToolkitNamespaces(Compilation compilation)
        {
            var root = compilation.GlobalNamespace.GetNamespaceMembers().FirstOrDefault(n => n.Name == "Xamarin")
                ?.GetNamespaceMembers().FirstOrDefault(n => n.Name == "CommunityToolkit");
            var list = new List<string>();
            var stack = new Stack<INamespaceSymbol>();
            if (root != null)
            {
                stack.Push(root);
            }
            while (stack.Count > 0)
            {
                var ns = stack.Pop();
                list.Add(ns.ToDisplayString());
                foreach (var child in ns.GetNamespaceMembers())
                {
                    stack.Push(child);
                }
            }
            return list;
        }

        static INamedTypeSymbol Find(Compilation compilation, string metadataName)
        {
            var own = compilation.Assembly.GetTypeByMetadataName(metadataName);
            if (own != null)
            {
                return own;
            }
            return compilation.GetTypesByMetadataName(metadataName).FirstOrDefault(t => t.DeclaredAccessibility == Accessibility.Public);
        }
    }

    // What the generator needs of one .xaml: its x:Class, the embedded resource name, and its x:Names.
    sealed class XamlFile : IEquatable<XamlFile>
    {
        public string Path;
        public string ResourceName;
        public string Text;
        public string XClass;
        public string Error;
        public int ErrorLine;
        public List<NamedElement> Names = new List<NamedElement>();
        public NamedElement Root;

        public Location At(int line)
        {
            var pos = new LinePosition(Math.Max(line - 1, 0), 0);
            return Location.Create(Path, new TextSpan(0, 0), new LinePositionSpan(pos, pos));
        }

        public static XamlFile Read(AdditionalText text, AnalyzerConfigOptions options, CancellationToken ct)
        {
            var file = new XamlFile { Path = text.Path };
            file.ResourceName = options.TryGetValue("build_metadata.AdditionalFiles.XamlResourceName", out var name) && !string.IsNullOrEmpty(name)
                ? name
                : System.IO.Path.GetFileName(text.Path);
            file.Text = text.GetText(ct)?.ToString() ?? "";
            try
            {
                var doc = XDocument.Parse(file.Text, LoadOptions.SetLineInfo);
                var root = doc.Root;
                file.XClass = ((string)root.Attribute(XName.Get("Class", XamlGenerator.X2009)) ?? (string)root.Attribute(XName.Get("Class", XamlGenerator.X2006)))?.Trim();
                Collect(root, true, file);
            }
            catch (XmlException e)
            {
                file.Error = e.Message;
                file.ErrorLine = e.LineNumber;
            }
            return file;
        }

        static void Collect(XElement element, bool isRoot, XamlFile file)
        {
            var isPropertyElement = !isRoot && element.Name.LocalName.Contains(".");
            if (!isPropertyElement)
            {
                var name = (string)element.Attribute(XName.Get("Name", XamlGenerator.X2009)) ?? (string)element.Attribute(XName.Get("Name", XamlGenerator.X2006));
                if (name != null)
                {
                    file.Names.Add(Describe(element, name.Trim()));
                }
                if (isRoot)
                {
                    file.Root = Describe(element, null);
                }
                if (element.Name.LocalName == "DataTemplate" || element.Name.LocalName == "ControlTemplate")
                {
                    // a template's body is its own name scope, built per item
                    return;
                }
            }
            foreach (var child in element.Elements())
            {
                Collect(child, false, file);
            }
        }

        static NamedElement Describe(XElement element, string name)
        {
            var typeArgs = (string)element.Attribute(XName.Get("TypeArguments", XamlGenerator.X2009));
            var prefixes = new Dictionary<string, string>();
            foreach (var a in element.AncestorsAndSelf().SelectMany(e => e.Attributes()).Where(a => a.IsNamespaceDeclaration))
            {
                var prefix = a.Name.Namespace == XNamespace.None ? "" : a.Name.LocalName;
                if (!prefixes.ContainsKey(prefix))
                {
                    prefixes[prefix] = a.Value.Trim();
                }
            }
            return new NamedElement
            {
                Name = name,
                Namespace = element.Name.NamespaceName.Trim(),
                LocalName = element.Name.LocalName,
                TypeArguments = typeArgs == null ? new List<string>() : typeArgs.Split(',').Select(s => s.Trim()).ToList(),
                Prefixes = prefixes,
                Line = ((IXmlLineInfo)element).LineNumber
            };
        }

        public bool Equals(XamlFile other)
        {
            return other != null && Path == other.Path && ResourceName == other.ResourceName && Text == other.Text;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as XamlFile);
        }

        public override int GetHashCode()
        {
            return (Path ?? "").GetHashCode() ^ (Text ?? "").GetHashCode();
        }
    }

    sealed class NamedElement
    {
        public string Name;
        public string Namespace;
        public string LocalName;
        public List<string> TypeArguments;
        public Dictionary<string, string> Prefixes;
        public int Line;
    }
}
