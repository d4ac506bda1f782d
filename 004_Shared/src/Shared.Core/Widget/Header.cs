/*
 * Builds a horizontal bar of a tappable font icon followed by a one-line title that truncates at
 * its end. The five bindable properties reach the inner controls only through OnPropertyChanged,
 * which copies each changed value onto the icon, the title or the tap recognizer. A property left
 * at its default never raises a change, so the inner control keeps its own default: with IconColor
 * never set, the icon's TextColor is never touched.
 */
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A header bar: a font icon (IconName, usually "back") that runs Command when tapped, and a title.
    /// </summary>
    public class Header : StackLayout
    {
        public static readonly BindableProperty IconNameProperty = BindableProperty.Create(nameof(IconName), typeof(string), typeof(Header), null);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(Header), Color.Default);
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Header), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Header), Color.Default);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Header), null);

        private readonly JIcon _icon;
        private readonly Label _title;
        private readonly TapGestureRecognizer _tap;

        public Header()
        {
            // Setting Orientation here already raises a property change while the fields are still
            // null.
            Orientation = StackOrientation.Horizontal;
            // The recognizer is created first because the icon's initializer adds it to its
            // gesture list.
            _tap = new TapGestureRecognizer();
            _icon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                FontSize = 24,
                Padding = new Thickness(8, 0),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                GestureRecognizers = { _tap }
            };
            // StartAndExpand lets the title take the rest of the row after the icon.
            _title = new Label
            {
                FontSize = FontDimen.Large,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            // The icon is added first, so it sits before the title in the row.
            Children.Add(_icon);
            Children.Add(_title);
        }

        public string IconName
        {
            get => (string)GetValue(IconNameProperty);
            set => SetValue(IconNameProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // _title is assigned after _icon and _tap, so a non-null _title means all three are
            // ready.
            if (_title == null)
            {
                return;
            }

            if (propertyName == IconNameProperty.PropertyName)
            {
                // IconName is the glyph text shown in the icon's font.
                _icon.Text = IconName;
            }
            else if (propertyName == IconColorProperty.PropertyName)
            {
                _icon.TextColor = IconColor;
            }
            else if (propertyName == TitleProperty.PropertyName)
            {
                _title.Text = Title;
            }
            else if (propertyName == TextColorProperty.PropertyName)
            {
                _title.TextColor = TextColor;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                // Only the icon carries the recognizer, so tapping the title does not run Command.
                _tap.Command = Command;
            }
        }
    }
}
