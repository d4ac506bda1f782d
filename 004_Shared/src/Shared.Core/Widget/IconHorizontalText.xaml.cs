/*
 * A frame-based row control shows a main icon, a title, a value text and an optional right-hand
 * icon, and it can run a command when tapped. Each value is a bindable property. The
 * OnPropertyChanged override copies a changed value into the matching child view (XIcon, XTitle,
 * XValue, XRightLable), which InitializeComponent creates from the XAML. Setting Command replaces
 * the control's tap gesture recognizer.
 */
using System.ComponentModel;
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IconHorizontalText : JFrame, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Defaults reach the child views only if a property is later set to a different value,
        /// because BindableProperty raises no change notification when the value stays the same.
        /// For example, IconSize stays 50.0 and XIcon.FontSize is never written unless a caller
        /// assigns some other size.
        /// </summary>
        public static readonly BindableProperty IconNameProperty = BindableProperty.Create(nameof(IconName), typeof(string), typeof(IconHorizontalText), string.Empty);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(IconHorizontalText), Color.Black);

        public static readonly BindableProperty IconFontFamilyProperty = BindableProperty.Create(nameof(IconFontFamily), typeof(string), typeof(IconHorizontalText), defaultValue: null);

        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(IconHorizontalText), 50.0);

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(IconHorizontalText), string.Empty);
        public static readonly BindableProperty TitleColorProperty = BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(IconHorizontalText), Color.Black);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(IconHorizontalText), string.Empty);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(IconHorizontalText), Color.Black);
        public static readonly BindableProperty RightIconProperty = BindableProperty.Create(nameof(RightIcon), typeof(string), typeof(IconHorizontalText), defaultValue: null);
        /// <summary>
        /// The right icon's color defaults to red, while the icon, title and text colors default to
        /// black.
        /// </summary>
        public static readonly BindableProperty RightIconColorProperty = BindableProperty.Create(nameof(RightIconColor), typeof(Color), typeof(IconHorizontalText), Color.Red);
        public static readonly BindableProperty RightIconFamilyProperty = BindableProperty.Create(nameof(RightIconFamily), typeof(string), typeof(IconHorizontalText), defaultValue: null);
        /// <summary>
        /// The default is true, but the constructor sets it to false. That real change raises a
        /// notification, so the right label starts hidden.
        /// </summary>
        public static readonly BindableProperty IsVisibleRightProperty = BindableProperty.Create(nameof(IsVisibleRight), typeof(bool), typeof(IconHorizontalText), true);

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(IconHorizontalText), defaultValue: null);

        #endregion Fields

        #region Constructors

        public IconHorizontalText()
        {
            // This must come before the property assignments below. Each assignment triggers
            // OnPropertyChanged, which writes to the named child views that this call creates.
            InitializeComponent();
            // The chained assignment sets IconFontFamily first, then gives RightIconFamily the
            // same value. Both change from null, so both XIcon and XRightLable receive the font
            // family.
            RightIconFamily = IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
            IsVisibleRight = false;
        }

        #endregion Constructors

        #region Properties

        public string IconName
        {
            set { SetValue(IconNameProperty, value); }
            get { return (string)GetValue(IconNameProperty); }
        }

        public Color IconColor
        {
            set { SetValue(IconColorProperty, value); }
            get { return (Color)GetValue(IconColorProperty); }
        }

        public string IconFontFamily
        {
            set { SetValue(IconFontFamilyProperty, value); }
            get { return (string)GetValue(IconFontFamilyProperty); }
        }

        public double IconSize
        {
            set { SetValue(IconSizeProperty, value); }
            get { return (double)GetValue(IconSizeProperty); }
        }

        public string RightIconFamily
        {
            set { SetValue(RightIconFamilyProperty, value); }
            get { return (string)GetValue(RightIconFamilyProperty); }
        }

        public string Title
        {
            set { SetValue(TitleProperty, value); }
            get { return (string)GetValue(TitleProperty); }
        }

        public string RightIcon
        {
            set { SetValue(RightIconProperty, value); }
            get { return (string)GetValue(RightIconProperty); }
        }

        public Color RightIconColor
        {
            set { SetValue(RightIconColorProperty, value); }
            get { return (Color)GetValue(RightIconColorProperty); }
        }

        public Color TitleColor
        {
            set { SetValue(TitleColorProperty, value); }
            get { return (Color)GetValue(TitleColorProperty); }
        }

        public string Text
        {
            set { SetValue(TextProperty, value); }
            get { return (string)GetValue(TextProperty); }
        }

        public Color TextColor
        {
            set { SetValue(TextColorProperty, value); }
            get { return (Color)GetValue(TextColorProperty); }
        }

        public bool IsVisibleRight
        {
            set { SetValue(IsVisibleRightProperty, value); }
            get { return (bool)GetValue(IsVisibleRightProperty); }
        }

        public ICommand Command
        {
            set { SetValue(CommandProperty, value); }
            get { return (ICommand)GetValue(CommandProperty); }
        }

        #endregion Properties

        /// <summary>
        /// This re-declares the event but adds and removes handlers on the base event, so
        /// subscribers through this type and through the base share one notification list.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }

        /// <summary>
        /// This routes through the override below, so a name passed here gets the same child-view
        /// update as a bindable property change.
        /// </summary>
        private void HandlePropertyChanged(string prop)
        {
            OnPropertyChanged(prop);
        }

        /// <summary>
        /// A change is matched by comparing its name with each bindable property's PropertyName. A
        /// null name, or the name of any property not listed here, updates no child view and only
        /// reaches the base class.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            // The base call comes first, so the normal PropertyChanged notification is raised
            // before the child view is changed.
            base.OnPropertyChanged(propertyName);
            if (propertyName == TextProperty.PropertyName)
            {
                XValue.Text = Text;
            }
            else if (propertyName == TextColorProperty.PropertyName)
            {
                XValue.TextColor = TextColor;
            }
            else if (propertyName == TitleProperty.PropertyName)
            {
                XTitle.Text = Title;
            }
            else if (propertyName == TitleColorProperty.PropertyName)
            {
                XTitle.TextColor = TitleColor;
            }
            else if (propertyName == RightIconProperty.PropertyName)
            {
                // RightIcon is shown as the label's text, so it is expected to be a glyph string
                // in the font set through RightIconFamily.
                XRightLable.Text = RightIcon;
            }
            else if (propertyName == RightIconFamilyProperty.PropertyName)
            {
                XRightLable.FontFamily = RightIconFamily;
            }
            else if (propertyName == RightIconColorProperty.PropertyName)
            {
                XRightLable.TextColor = RightIconColor;
            }
            else if (propertyName == IsVisibleRightProperty.PropertyName)
            {
                XRightLable.IsVisible = IsVisibleRight;
            }
            else if (propertyName == IconNameProperty.PropertyName)
            {
                // The icon name is passed to XIcon's TextIcon, while its font, color and size come
                // from the separate branches below.
                XIcon.TextIcon = IconName;
            }
            else if (propertyName == IconColorProperty.PropertyName)
            {
                XIcon.TextColor = IconColor;
            }
            else if (propertyName == IconFontFamilyProperty.PropertyName)
            {
                XIcon.FontFamily = IconFontFamily;
            }
            else if (propertyName == IconSizeProperty.PropertyName)
            {
                XIcon.FontSize = IconSize;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                // Clearing first leaves exactly one tap recognizer after each Command change. Any
                // recognizer added to this control elsewhere is removed as well.
                GestureRecognizers.Clear();
                // A recognizer is added even when Command is null. A tap then has no command to
                // run.
                var tap = new TapGestureRecognizer
                {
                    Command = Command
                };
                GestureRecognizers.Add(tap);
            }
        }
    }
}
