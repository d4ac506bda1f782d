// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) => Name = name;

        public string Name { get; }
    }

    public abstract class TypeConverter
    {
        /// <summary>
        /// There is no null check here, so a null sourceType just gives false, where Xamarin.Forms
        /// throws ArgumentNullException.
        /// </summary>
        public virtual bool CanConvertFrom(Type sourceType) => sourceType == typeof(string);

        public abstract object ConvertFromInvariantString(string value);
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TypeConverterAttribute : Attribute
    {
        public TypeConverterAttribute(Type type) => ConverterTypeName = type.AssemblyQualifiedName;

        public string ConverterTypeName { get; }
    }

    public class Command : ICommand
    {
        readonly Action<object> _execute;

        public Command(Action<object> execute) => _execute = execute ?? throw new ArgumentNullException(nameof(execute));

        /// <summary>
        /// A null action is wrapped in a lambda here, so construction does not throw and the
        /// NullReferenceException comes only when Execute runs; Xamarin.Forms throws
        /// ArgumentNullException in this constructor.
        /// </summary>
        public Command(Action execute) : this(_ => execute())
        {
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute(parameter);
    }

    public sealed class Command<T> : Command
    {
        /// <summary>
        /// Here a parameter that does not convert to T is passed on as default(T), and a null
        /// execute is not checked; Xamarin.Forms instead skips execute for a parameter that is not
        /// a valid T and reports false from CanExecute for it.
        /// </summary>
        public Command(Action<T> execute) : base(o => execute(TypeConversion.TryConvert(o, typeof(T), out var value) ? (T)value : default))
        {
        }
    }

    /// <summary>Messages keyed by name, sender type and argument type; callbacks run on the sending thread.</summary>
    public static class MessagingCenter
    {
        sealed class Subscription
        {
            public object Subscriber;
            public string Message;
            public Type SenderType;
            public Type ArgsType;
            public object Source;
            public Action<object, object> Callback;
        }

        /// <summary>
        /// Subscribers are held by strong references in this list, so a subscriber that never
        /// unsubscribes stays reachable and keeps getting messages; Xamarin.Forms holds them weakly
        /// and drops those that were collected.
        /// </summary>
        static readonly List<Subscription> Subscriptions = new List<Subscription>();

        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class
        {
            Add(subscriber, message, typeof(TSender), null, source, (s, a) => callback((TSender)s));
        }

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
        {
            Add(subscriber, message, typeof(TSender), typeof(TArgs), source, (s, a) => callback((TSender)s, (TArgs)a));
        }

        public static void Send<TSender>(TSender sender, string message) where TSender : class
        {
            Deliver(sender, message, typeof(TSender), null, null);
        }

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
        {
            Deliver(sender, message, typeof(TSender), typeof(TArgs), args);
        }

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class
        {
            Remove(subscriber, message, typeof(TSender), null);
        }

        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class
        {
            Remove(subscriber, message, typeof(TSender), typeof(TArgs));
        }

        static void Add(object subscriber, string message, Type senderType, Type argsType, object source, Action<object, object> callback)
        {
            if (subscriber == null)
                throw new ArgumentNullException(nameof(subscriber));
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));
            lock (Subscriptions)
                Subscriptions.Add(new Subscription
                {
                    Subscriber = subscriber, Message = message, SenderType = senderType, ArgsType = argsType, Source = source, Callback = callback
                });
        }

        static void Deliver(object sender, string message, Type senderType, Type argsType, object args)
        {
            if (sender == null)
                throw new ArgumentNullException(nameof(sender));
            List<Subscription> targets;
            lock (Subscriptions)
                targets = Subscriptions.Where(s => s.Message == message && s.SenderType == senderType && s.ArgsType == argsType
                                                   && (s.Source == null || s.Source == sender)).ToList();
            foreach (var target in targets)
            {
                bool still;
                lock (Subscriptions)
                    still = Subscriptions.Contains(target);
                if (still)
                    target.Callback(sender, args);
            }
        }

        static void Remove(object subscriber, string message, Type senderType, Type argsType)
        {
            lock (Subscriptions)
                Subscriptions.RemoveAll(s => s.Subscriber == subscriber && s.Message == message && s.SenderType == senderType && s.ArgsType == argsType);
        }
    }

    public enum DependencyFetchTarget
    {
        GlobalInstance,
        NewInstance
    }

    /// <summary>Names an implementation for DependencyService, as the platform projects do.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type implementorType) => Implementor = implementorType;

        internal Type Implementor { get; }
    }

    /// <summary>Implementations registered with Register or named by [assembly: Dependency] in a loaded assembly;
    /// Get gives one shared instance per implementation unless a new one is asked for.</summary>
    public static class DependencyService
    {
        static readonly Dictionary<Type, Type> Registered = new Dictionary<Type, Type>();
        static readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();
        static readonly object Gate = new object();

        public static void Register<T>() where T : class => Register(typeof(T), typeof(T));

        public static void Register<T, TImpl>() where T : class where TImpl : class, T => Register(typeof(T), typeof(TImpl));

        public static T Get<T>(DependencyFetchTarget fetchTarget = DependencyFetchTarget.GlobalInstance) where T : class
        {
            var implementation = Find(typeof(T));
            if (implementation == null)
                return null;
            if (fetchTarget == DependencyFetchTarget.NewInstance)
                return (T)Activator.CreateInstance(implementation);
            lock (Gate)
            {
                if (!Instances.TryGetValue(implementation, out var instance))
                    Instances[implementation] = instance = Activator.CreateInstance(implementation);
                return (T)instance;
            }
        }

        static void Register(Type type, Type implementation)
        {
            lock (Gate)
                Registered[type] = implementation;
        }

        static Type Find(Type type)
        {
            lock (Gate)
            {
                if (Registered.TryGetValue(type, out var implementation))
                    return implementation;
                implementation = Registered.Values.FirstOrDefault(type.IsAssignableFrom)
                                 ?? AppDomain.CurrentDomain.GetAssemblies()
                                     .SelectMany(a => a.GetCustomAttributes<DependencyAttribute>())
                                     .Select(d => d.Implementor)
                                     .FirstOrDefault(t => t != null && type.IsAssignableFrom(t));
                if (implementation != null)
                    Registered[type] = implementation;
                return implementation;
            }
        }
    }

    public static class Device
    {
        public const string iOS = "iOS";
        public const string Android = "Android";

        /// <summary>The device the app runs on is an Android phone.</summary>
        public static string RuntimePlatform => Android;

        public static void BeginInvokeOnMainThread(Action action) => MainThread.Post(action);

        /// <summary>Calls back on the main thread every interval while it returns true.</summary>
        public static void StartTimer(TimeSpan interval, Func<bool> callback) => MainThread.StartTimer(interval, callback);

        /// <summary>Fixed sizes in device units, the same for every element type.</summary>
        public static double GetNamedSize(NamedSize size, Type targetElementType)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 14;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }
    }
}

namespace Xamarin.Forms.Internals
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
        {
            foreach (var item in enumeration)
                action(item);
        }
    }
}
