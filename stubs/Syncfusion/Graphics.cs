// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.Graphics
{
    public class SfGradientStop : Element
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(SfGradientStop), Color.Default);

        public static readonly BindableProperty OffsetProperty = BindableProperty.Create(nameof(Offset), typeof(double), typeof(SfGradientStop), 0d);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public double Offset
        {
            get => (double)GetValue(OffsetProperty);
            set => SetValue(OffsetProperty, value);
        }
    }

    /// <summary>Its stops are in the element tree under it, so their bindings see the view's BindingContext.</summary>
    public class SfLinearGradientBrush : Element
    {
        public SfLinearGradientBrush()
        {
            var stops = new ObservableCollection<SfGradientStop>();
            stops.CollectionChanged += (sender, e) =>
            {
                foreach (SfGradientStop stop in e.OldItems ?? new SfGradientStop[0]) RemoveLogicalChild(stop);
                foreach (SfGradientStop stop in e.NewItems ?? new SfGradientStop[0]) AddLogicalChild(stop);
            };
            GradientStops = stops;
        }

        public IList<SfGradientStop> GradientStops { get; }
    }

    public class SfGradientView : View
    {
        private SfLinearGradientBrush _backgroundBrush;

        /// <summary>
        /// The brush is kept as a logical child so its stops can bind, but no gradient is painted
        /// here, unlike Syncfusion's gradient view.
        /// </summary>
        public SfLinearGradientBrush BackgroundBrush
        {
            get => _backgroundBrush;
            set
            {
                RemoveLogicalChild(_backgroundBrush);
                _backgroundBrush = value;
                AddLogicalChild(value);
            }
        }
    }
}
