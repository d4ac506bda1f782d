// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.SfRating.XForms
{
    public class SfRatingSettings
    {
        public Color RatedFill { get; set; }

        public Color RatedStroke { get; set; }

        public Color UnRatedFill { get; set; }

        public Color UnRatedStroke { get; set; }
    }

    /// <summary>Shows ItemCount stars as labels (filled up to Value); a tap on star k sets Value to k and raises ValueChanged.</summary>
    public class SfRating : View
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRating), 0d, BindingMode.TwoWay,
            propertyChanged: (b, o, n) =>
            {
                var rating = (SfRating)b;
                rating.Draw();
                rating.ValueChanged?.Invoke(rating, EventArgs.Empty);
            });

        public static readonly BindableProperty ItemCountProperty = BindableProperty.Create(nameof(ItemCount), typeof(int), typeof(SfRating), 5,
            propertyChanged: (b, o, n) => ((SfRating)b).Draw());

        private readonly List<Label> _stars = new List<Label>();

        public SfRating()
        {
            Draw();
        }

        public event EventHandler ValueChanged;

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public int ItemCount
        {
            get => (int)GetValue(ItemCountProperty);
            set => SetValue(ItemCountProperty, value);
        }

        public double ItemSize { get; set; }

        public double ItemSpacing { get; set; }

        public SfRatingSettings RatingSettings { get; set; }

        /// <summary>
        /// ItemSize, ItemSpacing and RatingSettings are never read here, so stars are plain text
        /// labels, unlike SfRating, which sizes, spaces and colours its stars by those settings.
        /// </summary>
        private void Draw()
        {
            while (_stars.Count > ItemCount)
            {
                RemoveLogicalChild(_stars[_stars.Count - 1]);
                _stars.RemoveAt(_stars.Count - 1);
            }
            while (_stars.Count < ItemCount)
            {
                var star = new Label();
                var value = _stars.Count + 1;
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, args) =>
                {
                    if (IsEnabled) Value = value;
                };
                star.GestureRecognizers.Add(tap);
                _stars.Add(star);
                AddLogicalChild(star);
            }
            for (var i = 0; i < _stars.Count; i++)
            {
                _stars[i].Text = i < Value ? "\u2605" : "\u2606";
            }
        }
    }
}
