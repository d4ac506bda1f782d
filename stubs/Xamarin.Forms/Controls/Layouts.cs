// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms.Xaml;

namespace Xamarin.Forms
{
    public class StackLayout : Layout<View>
    {
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(StackLayout), StackOrientation.Vertical);
        public static readonly BindableProperty SpacingProperty = BindableProperty.Create(nameof(Spacing), typeof(double), typeof(StackLayout), 6d);

        public StackOrientation Orientation { get => (StackOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
    }

    // No layout engine here: the constraints are kept, not applied.
    public class RelativeLayout : Layout<View>
    {
        public static readonly BindableProperty YConstraintProperty = BindableProperty.CreateAttached("YConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty WidthConstraintProperty = BindableProperty.CreateAttached("WidthConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty HeightConstraintProperty = BindableProperty.CreateAttached("HeightConstraint", typeof(Constraint), typeof(RelativeLayout), null);

        public static Constraint GetYConstraint(BindableObject bindable) => (Constraint)bindable.GetValue(YConstraintProperty);
        public static void SetYConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(YConstraintProperty, value);
        public static Constraint GetWidthConstraint(BindableObject bindable) => (Constraint)bindable.GetValue(WidthConstraintProperty);
        public static void SetWidthConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(WidthConstraintProperty, value);
        public static Constraint GetHeightConstraint(BindableObject bindable) => (Constraint)bindable.GetValue(HeightConstraintProperty);
        public static void SetHeightConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(HeightConstraintProperty, value);
    }

    public sealed class Constraint
    {
        Constraint(Func<RelativeLayout, double> measure)
        {
            Measure = measure;
        }

        // the value the constraint gives inside the layout
        internal Func<RelativeLayout, double> Measure { get; }

        public static Constraint RelativeToParent(Func<RelativeLayout, double> measure) => new Constraint(measure);

        public static Constraint RelativeToView(View view, Func<RelativeLayout, View, double> measure) => new Constraint(parent => measure(parent, view));
    }

    public enum ConstraintType
    {
        RelativeToParent,
        RelativeToView
    }

    // {ConstraintExpression Type=RelativeToView, ElementName=Header, Property=Height, Factor=1, Constant=10}
    public class ConstraintExpression : IMarkupExtension<Constraint>
    {
        public ConstraintType Type { get; set; }
        public string Property { get; set; }
        public string ElementName { get; set; }
        public double Factor { get; set; }
        public double Constant { get; set; }

        public Constraint ProvideValue(IServiceProvider serviceProvider)
        {
            if (Type == ConstraintType.RelativeToParent)
            {
                return Constraint.RelativeToParent(parent => Measure(parent));
            }
            var references = (IReferenceProvider)serviceProvider.GetService(typeof(IReferenceProvider));
            var view = (View)references.FindByName(ElementName);
            return Constraint.RelativeToView(view, (parent, v) => Measure(v));
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);

        double Measure(VisualElement element) => Convert.ToDouble(typeof(VisualElement).GetProperty(Property).GetValue(element)) * Factor + Constant;
    }

    [ContentProperty(nameof(Content))]
    public class ScrollView : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ScrollView), null,
            propertyChanged: (b, o, n) => ElementTree.Adopt((Element)b, o as Element, n as Element));
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(ScrollOrientation), typeof(ScrollView), ScrollOrientation.Vertical);

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public ScrollOrientation Orientation { get => (ScrollOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
    }

    public class Frame : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(Frame), -1f);
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(Frame), true);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(Frame), Color.Default);

        public Frame()
        {
            Padding = new Thickness(20);
        }

        public float CornerRadius { get => (float)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public bool HasShadow { get => (bool)GetValue(HasShadowProperty); set => SetValue(HasShadowProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
    }

    public class RefreshView : ContentView
    {
        /// <summary>
        /// Setting IsRefreshing to true runs nothing in this stub, while Xamarin.Forms raises
        /// Refreshing and executes Command on that change.
        /// </summary>
        public static readonly BindableProperty IsRefreshingProperty = BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(RefreshView), false, BindingMode.TwoWay);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(RefreshView), null);
        public static readonly BindableProperty RefreshColorProperty = BindableProperty.Create(nameof(RefreshColor), typeof(Color), typeof(RefreshView), Color.Default);

        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public Color RefreshColor { get => (Color)GetValue(RefreshColorProperty); set => SetValue(RefreshColorProperty, value); }
    }

    public interface ISwipeItem
    {
    }

    public class SwipeView : ContentView
    {
        public static readonly BindableProperty RightItemsProperty = BindableProperty.Create(nameof(RightItems), typeof(SwipeItems), typeof(SwipeView), null,
            propertyChanged: (b, o, n) => ElementTree.Adopt((Element)b, o as Element, n as Element),
            defaultValueCreator: b => ((SwipeView)b).Own(new SwipeItems()));

        public SwipeItems RightItems { get => (SwipeItems)GetValue(RightItemsProperty); set => SetValue(RightItemsProperty, value); }

        SwipeItems Own(SwipeItems items)
        {
            ElementTree.Adopt(this, null, items);
            return items;
        }
    }

    public class SwipeItems : Element, IList<ISwipeItem>
    {
        readonly IList<ISwipeItem> _items;

        public SwipeItems()
        {
            _items = ElementTree.ChildList<ISwipeItem>(this);
        }

        public ISwipeItem this[int index] { get => _items[index]; set => _items[index] = value; }
        public int Count => _items.Count;
        public bool IsReadOnly => false;
        public void Add(ISwipeItem item) => _items.Add(item);
        public void Clear() => _items.Clear();
        public bool Contains(ISwipeItem item) => _items.Contains(item);
        public void CopyTo(ISwipeItem[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);
        public IEnumerator<ISwipeItem> GetEnumerator() => _items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _items.GetEnumerator();
        public int IndexOf(ISwipeItem item) => _items.IndexOf(item);
        public void Insert(int index, ISwipeItem item) => _items.Insert(index, item);
        public bool Remove(ISwipeItem item) => _items.Remove(item);
        public void RemoveAt(int index) => _items.RemoveAt(index);
    }

    public class SwipeItemView : ContentView, ISwipeItem
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SwipeItemView), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SwipeItemView), null);

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        // the item is swiped open and tapped
        public void OnInvoked()
        {
            if (Command != null && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
        }
    }
}
