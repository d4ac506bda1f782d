// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public class ElementTemplate
    {
        internal ElementTemplate()
        {
        }

        /// <summary>
        /// A null loadTemplate is accepted here and only fails when CreateContent runs;
        /// Xamarin.Forms throws ArgumentNullException when constructing.
        /// </summary>
        internal ElementTemplate(Func<object> loadTemplate)
        {
            LoadTemplate = loadTemplate;
        }

        /// <summary>Makes one new content; the XAML loader sets it for templates written in XAML.</summary>
        public Func<object> LoadTemplate { get; set; }

        public object CreateContent()
        {
            if (LoadTemplate == null)
                throw new InvalidOperationException("LoadTemplate should not be null");
            return LoadTemplate();
        }
    }

    public class DataTemplate : ElementTemplate
    {
        public DataTemplate()
        {
        }

        /// <summary>
        /// A null type is not checked until CreateContent runs; Xamarin.Forms throws
        /// ArgumentNullException in the constructor.
        /// </summary>
        public DataTemplate(Type type) : base(() => Activator.CreateInstance(type))
        {
        }

        public DataTemplate(Func<object> loadTemplate) : base(loadTemplate)
        {
        }
    }

    public abstract class DataTemplateSelector : DataTemplate
    {
        public DataTemplate SelectTemplate(object item, BindableObject container)
        {
            var template = OnSelectTemplate(item, container);
            if (template is DataTemplateSelector)
                throw new NotSupportedException("DataTemplateSelector.OnSelectTemplate must not return another DataTemplateSelector");
            return template;
        }

        protected abstract DataTemplate OnSelectTemplate(object item, BindableObject container);
    }

    /// <summary>Attached ItemsSource/ItemTemplate: a Layout&lt;View&gt; gets one child per item, made from the template
    /// with the item as BindingContext, and is rebuilt when the source (INotifyCollectionChanged) changes.</summary>
    public static class BindableLayout
    {
        sealed class Follower
        {
            public INotifyCollectionChanged Source;
            public NotifyCollectionChangedEventHandler Handler;
        }

        static readonly ConditionalWeakTable<BindableObject, Follower> Followers = new ConditionalWeakTable<BindableObject, Follower>();

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.CreateAttached("ItemsSource", typeof(IEnumerable), typeof(BindableLayout), null,
            propertyChanged: (bindable, oldValue, newValue) => Follow(bindable, newValue as INotifyCollectionChanged));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.CreateAttached("ItemTemplate", typeof(DataTemplate), typeof(BindableLayout), null,
            propertyChanged: (bindable, oldValue, newValue) => Rebuild(bindable));

        public static IEnumerable GetItemsSource(BindableObject b) => (IEnumerable)b.GetValue(ItemsSourceProperty);

        public static void SetItemsSource(BindableObject b, IEnumerable value) => b.SetValue(ItemsSourceProperty, value);

        public static DataTemplate GetItemTemplate(BindableObject b) => (DataTemplate)b.GetValue(ItemTemplateProperty);

        public static void SetItemTemplate(BindableObject b, DataTemplate value) => b.SetValue(ItemTemplateProperty, value);

        static void Follow(BindableObject bindable, INotifyCollectionChanged source)
        {
            var follower = Followers.GetValue(bindable, _ => new Follower());
            if (follower.Source != null)
                follower.Source.CollectionChanged -= follower.Handler;
            follower.Source = source;
            follower.Handler = (sender, e) =>
            {
                if (MainThread.IsMainThread)
                    Rebuild(bindable);
                else
                    MainThread.BeginInvokeOnMainThread(() => Rebuild(bindable));
            };
            if (source != null)
                source.CollectionChanged += follower.Handler;
            Rebuild(bindable);
        }

        static void Rebuild(BindableObject bindable)
        {
            if (!(bindable is Layout<View> layout))
                return;
            // Every change to the source clears and recreates all children, so views for unchanged
            // items are rebuilt too; Xamarin.Forms applies each collection change to the matching
            // children instead.
            layout.Children.Clear();
            var items = GetItemsSource(bindable);
            var template = GetItemTemplate(bindable);
            // With no ItemTemplate the layout stays empty here, whereas Xamarin.Forms shows each
            // item as a Label with its text.
            if (items == null || template == null)
                return;
            foreach (var item in items)
            {
                var view = template.CreateContent(item, layout) as View
                           ?? throw new InvalidOperationException("BindableLayout.ItemTemplate must make a View");
                view.BindingContext = item;
                layout.Children.Add(view);
            }
        }
    }
}

namespace Xamarin.Forms.Internals
{
    public static class DataTemplateExtensions
    {
        /// <summary>The template itself, or the one a DataTemplateSelector picks for the item.</summary>
        public static DataTemplate SelectDataTemplate(this DataTemplate self, object item, BindableObject container)
        {
            return self is DataTemplateSelector selector ? selector.SelectTemplate(item, container) : self;
        }

        public static object CreateContent(this DataTemplate self, object item, BindableObject container)
        {
            return self.SelectDataTemplate(item, container).CreateContent();
        }
    }
}
