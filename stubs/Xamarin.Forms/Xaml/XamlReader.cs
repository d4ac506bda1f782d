// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    // Reads one XAML tree onto objects: creates every element of a name scope first (so {x:Reference} and
    // ConstraintExpression's ElementName may point forward), then sets attributes, property elements and content
    // depth first, each child's own values before it is given to its parent. Anything it cannot place is a
    // XamlParseException naming the file, line and column.
    internal sealed class XamlReader
    {
        // A place a value goes: a bindable property (also attached), a CLR property, an attached setter or an event.
        sealed class Target
        {
            public object Instance;
            public string Name;
            public BindableProperty Property;
            public PropertyInfo Clr;
            public MethodInfo AttachedSetter;
            public MethodInfo AttachedGetter;
            public EventInfo Event;
            public Type ValueType;
        }

        readonly string _file;
        readonly object _handlerTarget;
        readonly HashSet<string> _ignorable;
        readonly Dictionary<XElement, object> _created = new Dictionary<XElement, object>();
        readonly HashSet<XElement> _fromText = new HashSet<XElement>();
        readonly HashSet<XAttribute> _consumed = new HashSet<XAttribute>();
        readonly HashSet<(object, string)> _assigned = new HashSet<(object, string)>();

        public XamlReader(string file, object handlerTarget, XElement root)
        {
            _file = file;
            _handlerTarget = handlerTarget;
            _ignorable = new HashSet<string> { XamlTypes.DesignUri, XamlTypes.CompatibilityUri };
            var ignorable = (string)root.Attribute(XName.Get("Ignorable", XamlTypes.CompatibilityUri));
            foreach (var prefix in (ignorable ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var ns = root.GetNamespaceOfPrefix(prefix);
                if (ns != null)
                {
                    _ignorable.Add(ns.NamespaceName);
                }
            }
        }

        XamlReader(XamlReader outer)
        {
            _file = outer._file;
            _handlerTarget = outer._handlerTarget;
            _ignorable = outer._ignorable;
        }

        public IDictionary<string, object> LoadRoot(XElement root, object view)
        {
            var type = ElementType(root);
            if (!type.IsInstanceOfType(view))
            {
                throw Error(root, "the root element " + type.FullName + " is not a base of " + view.GetType().FullName);
            }
            var scope = new NameScope(null);
            _created[root] = view;
            Register(root, view, scope);
            CreateTree(root, scope);
            Apply(root, view, scope, new List<object>());
            return scope.Names;
        }

        internal Exception Error(XObject at, string message, Exception inner = null)
        {
            var info = (IXmlLineInfo)at;
            return new XamlParseException(_file + "(" + info.LineNumber + "," + info.LinePosition + "): " + message, inner);
        }

        // ---- pass 1: create the elements of a name scope -------------------------------------------------------

        void CreateTree(XElement parent, NameScope scope)
        {
            if (_created.TryGetValue(parent, out var made) && made is ElementTemplate)
            {
                return;
            }
            foreach (var child in parent.Elements().Where(e => !IsIgnored(e)))
            {
                if (!IsPropertyElement(child))
                {
                    var obj = Create(child);
                    _created[child] = obj;
                    Register(child, obj, scope);
                }
                CreateTree(child, scope);
            }
        }

        object Create(XElement element)
        {
            var type = ElementType(element);
            var text = TextOf(element);
            try
            {
                if (!element.Elements().Any(e => !IsIgnored(e)) && ContentPropertyOf(type) == null
                    && (text != null || type == typeof(string) || type.IsPrimitive))
                {
                    // <x:String>&#xF601;</x:String>, <x:Double>8</x:Double>: a value written as text
                    _fromText.Add(element);
                    return Convert(text ?? "", type, null, null, element);
                }
                if (type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null)
                {
                    return Activator.CreateInstance(type);
                }
                // a type without a parameterless constructor takes its arguments from the attributes of the same
                // names (Style TargetType="NavigationPage")
                foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
                {
                    // This stub matches constructor parameters to attributes by parameter name,
                    // ignoring case, and tries the constructors with the most parameters first.
                    // Xamarin.Forms instead takes constructor arguments from parameters marked
                    // with its Parameter attribute, as on Style's TargetType, or from x:Arguments.
                    var attributes = ctor.GetParameters()
                        .Select(p => element.Attributes().FirstOrDefault(a => !a.IsNamespaceDeclaration && string.Equals(a.Name.LocalName, p.Name, StringComparison.OrdinalIgnoreCase)))
                        .ToList();
                    if (attributes.Count == 0 || attributes.Any(a => a == null))
                    {
                        continue;
                    }
                    var args = ctor.GetParameters().Select((p, i) => Convert(attributes[i].Value, p.ParameterType, null, null, attributes[i])).ToArray();
                    attributes.ForEach(a => _consumed.Add(a));
                    return ctor.Invoke(args);
                }
            }
            catch (TargetInvocationException e)
            {
                throw Error(element, "creating " + type.FullName + " failed: " + e.InnerException?.Message, e.InnerException);
            }
            throw Error(element, type.FullName + " has no constructor the XAML can call");
        }

        void Register(XElement element, object obj, NameScope scope)
        {
            var name = Directive(element, "Name");
            if (name == null)
            {
                return;
            }
            name = name.Trim();
            if (scope.Names.ContainsKey(name))
            {
                throw Error(element, "x:Name '" + name + "' is used twice");
            }
            scope.Names[name] = obj;
        }

        // ---- pass 2: values --------------------------------------------------------------------------------------

        void Apply(XElement element, object instance, NameScope scope, List<object> parents)
        {
            if (_fromText.Contains(element))
            {
                return;
            }
            ApplyAttributes(element, instance, scope, parents);
            var inner = new List<object>(parents) { instance };
            // a DataTemplateSelector is a DataTemplate without a body: it picks one of the templates it is given
            if (instance is ElementTemplate template && !(instance is DataTemplateSelector))
            {
                template.LoadTemplate = TemplateBody(element, scope, inner);
                return;
            }
            var single = element.Elements().Count(e => !IsIgnored(e) && !IsPropertyElement(e)) == 1;
            foreach (var node in element.Nodes())
            {
                if (node is XElement child)
                {
                    if (IsIgnored(child))
                    {
                        continue;
                    }
                    if (IsPropertyElement(child))
                    {
                        ApplyPropertyElement(child, instance, scope, inner);
                        continue;
                    }
                    var obj = _created[child];
                    Apply(child, obj, scope, inner);
                    var content = ContentPropertyOf(instance.GetType());
                    if (content != null)
                    {
                        Assign(FindTarget(instance, null, content, child), obj, child, scope, parents, single);
                    }
                    else
                    {
                        Add(instance, Provide(obj, instance, child, scope, parents), child);
                    }
                }
                else if (node is XText text && !string.IsNullOrWhiteSpace(text.Value))
                {
                    var content = ContentPropertyOf(instance.GetType()) ?? throw Error(element, instance.GetType().FullName + " takes no text");
                    Set(FindTarget(instance, null, content, element), text.Value.Trim(), element, parents);
                }
            }
        }

        // A DataTemplate's body: each call builds a new copy in its own name scope (which sees the outer names).
        Func<object> TemplateBody(XElement template, NameScope outer, List<object> parents)
        {
            var body = template.Elements().Where(e => !IsIgnored(e)).ToList();
            if (body.Count != 1 || IsPropertyElement(body[0]))
            {
                throw Error(template, "a DataTemplate holds exactly one element");
            }
            var element = body[0];
            return () =>
            {
                var reader = new XamlReader(this);
                var scope = new NameScope(outer);
                var obj = reader.Create(element);
                reader._created[element] = obj;
                reader.Register(element, obj, scope);
                reader.CreateTree(element, scope);
                reader.Apply(element, obj, scope, parents);
                return obj;
            };
        }

        void ApplyAttributes(XElement element, object instance, NameScope scope, List<object> parents)
        {
            var attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration && !_consumed.Contains(a)).ToList();
            if (instance is Setter)
            {
                // Setter.Value is converted to the type of Setter.Property: read Property first
                attributes = attributes.OrderBy(a => a.Name.LocalName == "Property" ? 0 : 1).ToList();
            }
            foreach (var attribute in attributes)
            {
                var ns = attribute.Name.NamespaceName;
                if (XamlTypes.IsXamlNamespace(ns))
                {
                    switch (attribute.Name.LocalName)
                    {
                        case "Class":
                        case "Name":
                        case "Key":
                        case "TypeArguments":
                        case "DataType":
                        case "FieldModifier":
                        case "ClassModifier":
                            continue;
                        default:
                            // In this stub any other x: attribute stops the load, x:FactoryMethod
                            // among them, whereas Xamarin.Forms uses x:FactoryMethod to build the
                            // element through a public static method of its type.
                            throw Error(attribute, "x:" + attribute.Name.LocalName + " is not a directive this loader knows");
                    }
                }
                if (_ignorable.Contains(ns))
                {
                    continue;
                }
                var (owner, name) = OwnerAndName(attribute.Name.LocalName, ns.Length == 0 ? element.GetDefaultNamespace().NamespaceName : ns, attribute);
                if (owner == null && ns.Length > 0)
                {
                    throw Error(attribute, "the attribute " + attribute.Name + " names no owner type");
                }
                var target = FindTarget(instance, owner, name, attribute);
                var value = target.Event != null ? attribute.Value : Evaluate(attribute.Value, target, attribute, scope, parents);
                Set(target, value, attribute, parents);
            }
        }

        void ApplyPropertyElement(XElement element, object instance, NameScope scope, List<object> parents)
        {
            var (owner, name) = OwnerAndName(element.Name.LocalName, element.Name.NamespaceName, element);
            var target = FindTarget(instance, owner, name, element);
            var children = element.Elements().Where(e => !IsIgnored(e)).ToList();
            if (children.Count == 0)
            {
                var text = TextOf(element);
                if (text != null)
                {
                    Set(target, text, element, parents.Take(parents.Count - 1).ToList());
                }
                return;
            }
            var outer = parents.Take(parents.Count - 1).ToList();
            foreach (var child in children)
            {
                var obj = _created[child];
                Apply(child, obj, scope, parents);
                Assign(target, obj, child, scope, outer, children.Count == 1);
            }
        }

        // One child value for a property: set it when the property takes it, else add it to the property's collection.
        void Assign(Target target, object obj, XElement at, NameScope scope, List<object> parents, bool single)
        {
            var value = Provide(obj, target.Instance, at, scope, parents);
            var type = target.ValueType;
            var isCollection = type != typeof(string) && (typeof(IEnumerable).IsAssignableFrom(type) || typeof(ResourceDictionary).IsAssignableFrom(type));
            if (isCollection && !type.IsInstanceOfType(value))
            {
                var collection = Current(target);
                if (collection == null)
                {
                    if (type.IsAbstract || type.IsInterface || type.GetConstructor(Type.EmptyTypes) == null)
                    {
                        throw Error(at, target.Name + " of " + target.Instance.GetType().FullName + " is null: nothing to add to");
                    }
                    collection = Activator.CreateInstance(type);
                    Set(target, collection, at, parents);
                }
                Add(collection, value, at);
                return;
            }
            if (!single && !_assigned.Add((target.Instance, target.Name)))
            {
                throw Error(at, target.Name + " of " + target.Instance.GetType().FullName + " takes one value, not several");
            }
            Set(target, value, at, parents);
        }

        // Adds to a collection: by x:Key to a ResourceDictionary (a Style without a key under its target type).
        void Add(object collection, object value, XElement at)
        {
            try
            {
                if (collection is ResourceDictionary dictionary)
                {
                    var key = Directive(at, "Key");
                    if (key != null)
                    {
                        dictionary.Add(key, value);
                    }
                    else if (value is Style style)
                    {
                        dictionary.Add(style);
                    }
                    else
                    {
                        throw Error(at, "a resource needs an x:Key");
                    }
                    return;
                }
                var add = collection.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .Where(m => m.Name == "Add" && m.GetParameters().Length == 1)
                    .FirstOrDefault(m => value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
                if (add != null)
                {
                    add.Invoke(collection, new[] { value });
                }
                else if (collection is IList list)
                {
                    list.Add(value);
                }
                else
                {
                    throw Error(at, collection.GetType().FullName + " cannot take " + (value?.GetType().FullName ?? "null"));
                }
            }
            catch (TargetInvocationException e)
            {
                throw Error(at, "adding to " + collection.GetType().FullName + " failed: " + e.InnerException?.Message, e.InnerException);
            }
            catch (ArgumentException e)
            {
                throw Error(at, "adding to " + collection.GetType().FullName + " failed: " + e.Message, e);
            }
        }

        // The value an element stands for: a markup extension element gives what it provides.
        object Provide(object obj, object targetObject, XObject at, NameScope scope, List<object> parents)
        {
            if (obj is IMarkupExtension extension && !(obj is BindingBase))
            {
                try
                {
                    return extension.ProvideValue(new XamlServiceProvider(this, at, scope, parents, targetObject));
                }
                catch (XamlParseException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    throw Error(at, obj.GetType().Name + " gave no value: " + e.Message, e);
                }
            }
            return obj;
        }

        // ---- members ---------------------------------------------------------------------------------------------

        // "Grid.Row" -> (Grid, "Row"); "Text" -> (null, "Text").
        (Type, string) OwnerAndName(string localName, string uri, XObject at)
        {
            var dot = localName.LastIndexOf('.');
            if (dot < 0)
            {
                return (null, localName);
            }
            var ownerName = localName.Substring(0, dot);
            var owner = XamlTypes.ResolveOwner(uri, ownerName) ?? throw Error(at, "the type " + ownerName + " is not found (" + uri + ")");
            return (owner, localName.Substring(dot + 1));
        }

        Target FindTarget(object instance, Type owner, string name, XObject at)
        {
            var type = instance.GetType();
            if (owner == null || IsOwnedBy(type, owner))
            {
                return Own(instance, name) ?? throw Error(at, type.FullName + " has no property, bindable property or event named " + name);
            }
            var property = BindableField(owner, name);
            var setter = AttachedAccessor(owner, "Set" + name, instance, 2);
            if (property != null || setter != null)
            {
                return new Target
                {
                    Instance = instance,
                    Name = owner.Name + "." + name,
                    Property = property,
                    AttachedSetter = setter,
                    AttachedGetter = AttachedAccessor(owner, "Get" + name, instance, 1),
                    ValueType = property?.ReturnType ?? setter.GetParameters()[1].ParameterType
                };
            }
            // <OnPlatform.Value> inside <On>: the owner is neither a base nor has such an attached property; the
            // element's own property of that name is meant
            return Own(instance, name) ?? throw Error(at, owner.FullName + " has no attached property " + name);
        }

        // static SetRow(BindableObject, int) / GetRow(BindableObject) of an attached property's owner
        static MethodInfo AttachedAccessor(Type owner, string name, object instance, int parameters)
        {
            return owner.ContainsGenericParameters ? null : owner.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters && m.GetParameters()[0].ParameterType.IsInstanceOfType(instance));
        }

        static bool IsOwnedBy(Type type, Type owner)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                if (t == owner || t.IsGenericType && t.GetGenericTypeDefinition() == owner)
                {
                    return true;
                }
            }
            return false;
        }

        static Target Own(object instance, string name)
        {
            var type = instance.GetType();
            var property = BindableField(type, name);
            var clr = ClrProperty(type, name);
            if (property != null || clr != null)
            {
                return new Target { Instance = instance, Name = name, Property = property, Clr = clr, ValueType = property?.ReturnType ?? clr.PropertyType };
            }
            var ev = type.GetEvent(name, BindingFlags.Public | BindingFlags.Instance);
            return ev == null ? null : new Target { Instance = instance, Name = name, Event = ev, ValueType = ev.EventHandlerType };
        }

        static BindableProperty BindableField(Type type, string name)
        {
            for (var t = type; t != null && !t.ContainsGenericParameters; t = t.BaseType)
            {
                var field = t.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (field != null && field.FieldType == typeof(BindableProperty))
                {
                    return (BindableProperty)field.GetValue(null);
                }
            }
            return null;
        }

        static PropertyInfo ClrProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return property;
                }
            }
            return null;
        }

        static object Current(Target target)
        {
            if (target.Property != null && target.Instance is BindableObject bindable)
            {
                return bindable.GetValue(target.Property);
            }
            if (target.AttachedGetter != null)
            {
                return target.AttachedGetter.Invoke(null, new[] { target.Instance });
            }
            return target.Clr?.GetMethod != null ? target.Clr.GetValue(target.Instance) : null;
        }

        void Set(Target target, object value, XObject at, List<object> parents)
        {
            try
            {
                if (target.Event != null)
                {
                    AddHandler(target, value, at);
                    return;
                }
                if (target.Instance is Setter setter)
                {
                    if (target.Name == "Property" && value is string propertyName)
                    {
                        setter.Property = SetterProperty(propertyName.Trim(), at, parents);
                        return;
                    }
                    if (target.Name == "Value" && setter.Property != null && !(value is BindingBase))
                    {
                        setter.Value = Convert(value, setter.Property.ReturnType, ClrProperty(setter.Property.DeclaringType, setter.Property.PropertyName), setter.Property.DeclaringType, at);
                        return;
                    }
                }
                if (value is BindingBase binding && target.Property != null && target.Instance is BindableObject bound)
                {
                    bound.SetBinding(target.Property, binding);
                    return;
                }
                if (value is BindingBase && !target.ValueType.IsInstanceOfType(value))
                {
                    throw Error(at, target.Name + " of " + target.Instance.GetType().FullName + " is not a bindable property: it cannot take a {Binding}");
                }
                var converted = Convert(value, ValueTypeOf(target, parents), target.Clr, target.Instance.GetType(), at);
                if (target.Property != null && target.Instance is BindableObject bindable)
                {
                    bindable.SetValue(target.Property, converted);
                }
                else if (target.AttachedSetter != null)
                {
                    target.AttachedSetter.Invoke(null, new[] { target.Instance, converted });
                }
                else if (target.Clr?.SetMethod != null && target.Clr.SetMethod.IsPublic)
                {
                    target.Clr.SetValue(target.Instance, converted);
                }
                else
                {
                    throw Error(at, target.Name + " of " + target.Instance.GetType().FullName + " cannot be set");
                }
            }
            catch (TargetInvocationException e)
            {
                throw Error(at, "setting " + target.Name + " failed: " + e.InnerException?.Message, e.InnerException);
            }
            catch (Exception e) when (!(e is XamlParseException))
            {
                throw Error(at, "setting " + target.Name + " failed: " + e.Message, e);
            }
        }

        // On.Value inside OnPlatform<T> is a T.
        static Type ValueTypeOf(Target target, List<object> parents)
        {
            var parent = parents.LastOrDefault();
            if (target.Name == "Value" && target.Instance.GetType().Name == "On" && parent != null
                && parent.GetType().IsGenericType && parent.GetType().Name == "OnPlatform`1")
            {
                return parent.GetType().GetGenericArguments()[0];
            }
            return target.ValueType;
        }

        // Setter Property="BarTextColor" (of the Style's TargetType) or "NavigationPage.BarTextColor".
        BindableProperty SetterProperty(string name, XObject at, List<object> parents)
        {
            Type owner;
            var dot = name.LastIndexOf('.');
            if (dot >= 0)
            {
                owner = ResolveTypeName(name.Substring(0, dot), ContextOf(at)) ?? throw Error(at, "the type " + name.Substring(0, dot) + " is not found");
                name = name.Substring(dot + 1);
            }
            else
            {
                owner = parents.OfType<Style>().LastOrDefault()?.TargetType ?? throw Error(at, "a Setter outside a Style needs Owner.Property");
            }
            return BindableField(owner, name) ?? throw Error(at, owner.FullName + " has no bindable property " + name);
        }

        void AddHandler(Target target, object value, XObject at)
        {
            var name = (value as string)?.Trim() ?? throw Error(at, "the event " + target.Name + " takes the name of a method");
            MethodInfo method = null;
            for (var t = _handlerTarget.GetType(); t != null && method == null; t = t.BaseType)
            {
                method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            }
            if (method == null)
            {
                throw Error(at, _handlerTarget.GetType().FullName + " has no method " + name + " for the event " + target.Name);
            }
            var handler = Delegate.CreateDelegate(target.Event.EventHandlerType, _handlerTarget, method, false)
                          ?? throw Error(at, name + " does not fit the event " + target.Name + " (" + target.Event.EventHandlerType + ")");
            target.Event.AddEventHandler(target.Instance, handler);
        }

        object Convert(object value, Type type, MemberInfo member, Type ownerType, XObject at)
        {
            var context = ContextOf(at);
            if (XamlValues.TryConvert(value, type, member, s => ResolveTypeName(s, context), ownerType, out var result))
            {
                return result;
            }
            throw Error(at, "cannot make " + (value is string ? "\"" + value + "\"" : value.GetType().FullName) + " into " + type.FullName);
        }

        // ---- markup extensions -----------------------------------------------------------------------------------

        object Evaluate(string text, Target target, XAttribute at, NameScope scope, List<object> parents)
        {
            if (text.StartsWith("{}", StringComparison.Ordinal))
            {
                return text.Substring(2);
            }
            if (!text.TrimStart().StartsWith("{", StringComparison.Ordinal))
            {
                return text;
            }
            var position = text.IndexOf('{');
            var markup = ParseMarkup(text, ref position, at);
            if (text.Substring(position).Trim().Length > 0)
            {
                throw Error(at, "text after the markup extension: " + text);
            }
            return ProvideMarkup(markup, target.Instance, at, scope, parents);
        }

        sealed class Markup
        {
            public string TypeName;
            public readonly List<(string Name, object Value)> Arguments = new List<(string, object)>();
        }

        Markup ParseMarkup(string text, ref int i, XObject at)
        {
            i++; // '{'
            while (i < text.Length && char.IsWhiteSpace(text[i]))
            {
                i++;
            }
            var markup = new Markup();
            var start = i;
            while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '}' && text[i] != ',')
            {
                i++;
            }
            markup.TypeName = text.Substring(start, i - start);
            while (true)
            {
                while (i < text.Length && (char.IsWhiteSpace(text[i]) || text[i] == ','))
                {
                    i++;
                }
                if (i >= text.Length)
                {
                    throw Error(at, "the markup extension is not closed: " + text);
                }
                if (text[i] == '}')
                {
                    i++;
                    return markup;
                }
                string name = null;
                if (text[i] != '{' && text[i] != '\'' && text[i] != '"')
                {
                    var end = i;
                    while (end < text.Length && text[end] != '=' && text[end] != ',' && text[end] != '}' && text[end] != '{')
                    {
                        end++;
                    }
                    if (end < text.Length && text[end] == '=')
                    {
                        name = text.Substring(i, end - i).Trim();
                        i = end + 1;
                        while (i < text.Length && char.IsWhiteSpace(text[i]))
                        {
                            i++;
                        }
                    }
                }
                object value;
                if (i < text.Length && text[i] == '{')
                {
                    value = ParseMarkup(text, ref i, at);
                }
                else if (i < text.Length && (text[i] == '\'' || text[i] == '"'))
                {
                    var quote = text[i];
                    var end = text.IndexOf(quote, i + 1);
                    if (end < 0)
                    {
                        throw Error(at, "a quote is not closed: " + text);
                    }
                    value = text.Substring(i + 1, end - i - 1);
                    i = end + 1;
                }
                else
                {
                    var end = i;
                    while (end < text.Length && text[end] != ',' && text[end] != '}')
                    {
                        end++;
                    }
                    value = text.Substring(i, end - i).Trim();
                    i = end;
                }
                markup.Arguments.Add((name, value));
            }
        }

        object ProvideMarkup(Markup markup, object targetObject, XObject at, NameScope scope, List<object> parents)
        {
            var context = ContextOf(at);
            var colon = markup.TypeName.IndexOf(':');
            var prefix = colon < 0 ? "" : markup.TypeName.Substring(0, colon);
            var uri = UriOf(prefix, context) ?? throw Error(at, "the prefix " + prefix + " is not declared");
            var type = XamlTypes.Resolve(uri, markup.TypeName.Substring(colon + 1), null, true)
                       ?? throw Error(at, "the markup extension " + markup.TypeName + " is not found (" + uri + ")");
            object extension;
            try
            {
                extension = Activator.CreateInstance(type);
            }
            catch (Exception e)
            {
                throw Error(at, "creating " + type.FullName + " failed: " + (e.InnerException ?? e).Message, e);
            }
            var inner = new List<object>(parents);
            if (targetObject != null)
            {
                inner.Add(targetObject);
            }
            foreach (var (name, raw) in markup.Arguments)
            {
                var propertyName = name ?? ContentPropertyOf(type) ?? throw Error(at, type.Name + " takes no unnamed argument");
                var target = Own(extension, propertyName) ?? throw Error(at, type.Name + " has no property " + propertyName);
                var value = raw is Markup nested ? ProvideMarkup(nested, extension, at, scope, inner) : raw;
                Set(target, value, at, inner);
            }
            if (!(extension is IMarkupExtension provider))
            {
                throw Error(at, type.FullName + " is not a markup extension");
            }
            return Provide(provider, targetObject, at, scope, parents);
        }

        // {x:Static prefix:Type.Member}: a public static field, property or constant (nested types as Outer.Inner).
        internal object GetStatic(string member, XElement context, XObject at)
        {
            member = member?.Trim() ?? throw Error(at, "x:Static needs a Member");
            var dot = member.LastIndexOf('.');
            if (dot < 0)
            {
                throw Error(at, "x:Static needs Type.Member: " + member);
            }
            var type = ResolveTypeName(member.Substring(0, dot), context) ?? throw Error(at, "the type of " + member + " is not found");
            var name = member.Substring(dot + 1);
            // the most derived declaration wins, as in C# (Colors.Primary hides ResValue.Primary)
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly;
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(name, flags);
                if (field != null)
                {
                    return field.GetValue(null);
                }
                var property = t.GetProperty(name, flags);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    try
                    {
                        return property.GetValue(null);
                    }
                    catch (TargetInvocationException e)
                    {
                        throw Error(at, member + " failed: " + e.InnerException?.Message, e.InnerException);
                    }
                }
            }
            throw Error(at, type.FullName + " has no static member " + name);
        }

        // ---- XAML names ------------------------------------------------------------------------------------------

        Type ElementType(XElement element)
        {
            var typeArguments = Directive(element, "TypeArguments");
            var arguments = typeArguments?.Split(',').Select(a => ResolveTypeName(a.Trim(), element) ?? throw Error(element, "the type " + a.Trim() + " is not found")).ToArray();
            var name = element.Name.LocalName;
            return XamlTypes.Resolve(element.Name.NamespaceName, name, arguments, false)
                   ?? throw Error(element, "the type " + name + " is not found (" + element.Name.NamespaceName + ")");
        }

        // "prefix:Name" or "Name" (the default namespace), as written in x:Static, x:TypeArguments, TargetType.
        Type ResolveTypeName(string qualified, XElement context)
        {
            var colon = qualified.IndexOf(':');
            var uri = UriOf(colon < 0 ? "" : qualified.Substring(0, colon), context);
            if (uri == null)
            {
                return null;
            }
            var name = qualified.Substring(colon + 1);
            var type = XamlTypes.Resolve(uri, name, null, false);
            var dot = name.LastIndexOf('.');
            if (type == null && dot > 0)
            {
                // a nested type: Outer.Inner
                var outer = ResolveTypeName(qualified.Substring(0, colon + 1) + name.Substring(0, dot), context);
                type = outer?.GetNestedType(name.Substring(dot + 1));
            }
            return type;
        }

        static string UriOf(string prefix, XElement context)
        {
            return prefix.Length == 0 ? context.GetDefaultNamespace().NamespaceName : context.GetNamespaceOfPrefix(prefix)?.NamespaceName;
        }

        static XElement ContextOf(XObject at) => at as XElement ?? at.Parent;

        static string Directive(XElement element, string name)
        {
            return (string)element.Attribute(XName.Get(name, XamlTypes.X2009)) ?? (string)element.Attribute(XName.Get(name, XamlTypes.X2006));
        }

        static string ContentPropertyOf(Type type) => type.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;

        static bool IsPropertyElement(XElement element) => element.Name.LocalName.Contains(".");

        bool IsIgnored(XElement element) => _ignorable.Contains(element.Name.NamespaceName);

        static string TextOf(XElement element)
        {
            var text = string.Concat(element.Nodes().OfType<XText>().Select(t => t.Value));
            return string.IsNullOrWhiteSpace(text) ? null : text.Trim();
        }
    }
}
