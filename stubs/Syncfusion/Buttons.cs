// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>Radio buttons sharing one key are exclusive: checking one unchecks the others.</summary>
    public class SfRadioGroupKey
    {
        internal readonly List<WeakReference<SfRadioButton>> Members = new List<WeakReference<SfRadioButton>>();
    }

    public class ToggleButton : View
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(ToggleButton), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((ToggleButton)b).OnCheckedChanged());

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ToggleButton), null);

        public event EventHandler StateChanged;

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        internal virtual void OnCheckedChanged()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A tap checks it (the device shell taps it through its TapGestureRecognizer).</summary>
    public class SfRadioButton : ToggleButton
    {
        /// <summary>
        /// These colours and Text are only stored here, as nothing is drawn, while Syncfusion
        /// paints the button and its label with them.
        /// </summary>
        public static readonly BindableProperty CheckedColorProperty = BindableProperty.Create(nameof(CheckedColor), typeof(Color), typeof(SfRadioButton), Color.Default);

        public static readonly BindableProperty UncheckedColorProperty = BindableProperty.Create(nameof(UncheckedColor), typeof(Color), typeof(SfRadioButton), Color.Default);

        private SfRadioGroupKey _groupKey;

        public SfRadioButton()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, args) =>
            {
                if (IsEnabled) IsChecked = true;
            };
            GestureRecognizers.Add(tap);
        }

        public Color CheckedColor
        {
            get => (Color)GetValue(CheckedColorProperty);
            set => SetValue(CheckedColorProperty, value);
        }

        public Color UncheckedColor
        {
            get => (Color)GetValue(UncheckedColorProperty);
            set => SetValue(UncheckedColorProperty, value);
        }

        public SfRadioGroupKey GroupKey
        {
            get => _groupKey;
            set
            {
                _groupKey = value;
                value?.Members.Add(new WeakReference<SfRadioButton>(this));
            }
        }

        internal override void OnCheckedChanged()
        {
            if (IsChecked && _groupKey != null)
            {
                foreach (var member in _groupKey.Members.ToArray())
                {
                    if (!member.TryGetTarget(out var other))
                    {
                        _groupKey.Members.Remove(member);
                    }
                    else if (other != this)
                    {
                        other.IsChecked = false;
                    }
                }
            }
            base.OnCheckedChanged();
        }
    }
}
