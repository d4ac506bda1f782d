/*
 * Provides a padded, white alert banner with one label, plus the AlertModel data that describes a
 * single alert. AlertView exposes Text, TextColor, TextSize, TextAttributes and Command as
 * bindable properties. OnPropertyChanged copies each new value onto the inner XLabel, or onto a
 * tap gesture in the case of Command. AlertModel carries the message, colours, a priority enum and
 * a tap action. It orders alerts by that priority's numeric value.
 */
using System;
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Widget/AlertLayout/AlertView.xaml")]
    public partial class AlertView : StackLayout, System.ComponentModel.INotifyPropertyChanged
    {
        public AlertView()
        {
            InitializeComponent();
            Padding = new Thickness(4, 4, 4, 4);
            // This runs after InitializeComponent so that XLabel already exists when
            // OnPropertyChanged copies the new TextSize onto it.
            TextSize = FontDimen.Large;
            BackgroundColor = Color.White;
        }

        public static readonly BindableProperty TextProperty = BindableProperty.Create(propertyName: nameof(Text),
                                                               returnType: typeof(string),
                                                               declaringType: typeof(AlertView),
                                                               defaultValue: string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(propertyName: nameof(TextColor),
                                                                  returnType: typeof(Color),
                                                                  declaringType: typeof(AlertView),
                                                                  defaultValue: Color.Black, BindingMode.TwoWay);

        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(propertyName: nameof(TextSize),
                                                                 returnType: typeof(Double),
                                                                 declaringType: typeof(AlertView), defaultValue: null, BindingMode.TwoWay);
        public static readonly BindableProperty TextAttributesProperty = BindableProperty.Create(propertyName: nameof(TextAttributes),
                                                                 returnType: typeof(FontAttributes),
                                                                 declaringType: typeof(AlertView), default(FontAttributes), BindingMode.TwoWay);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AlertView), null, BindingMode.TwoWay);


        /// <summary>
        /// Add and remove forward to the inherited BindableObject event, so subscribers get the
        /// same notifications the base class raises.
        /// </summary>
        public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }

        public double TextSize
        {
            set { SetValue(TextSizeProperty, value); }
            get { return (double)GetValue(TextSizeProperty); }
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

        public FontAttributes TextAttributes
        {
            get { return (FontAttributes)GetValue(TextAttributesProperty); }
            set { SetValue(TextAttributesProperty, value); }
        }

        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }

            set
            {
                SetValue(CommandProperty, value);
            }
        }

        /// <summary>
        /// Setting any of the bindable properties below raises this with that property's name,
        /// which keeps the label in step with the property values.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == TextProperty.PropertyName)
            {
                XLabel.Text = Text;
            }
            else if (propertyName == TextColorProperty.PropertyName)
            {
                XLabel.TextColor = TextColor;
            }
            else if (propertyName == TextSizeProperty.PropertyName)
            {
                XLabel.FontSize = TextSize;
            }
            else if (propertyName == TextAttributesProperty.PropertyName)
            {
                XLabel.FontAttributes = TextAttributes;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                // Clearing first leaves exactly one tap recognizer after each Command change.
                // Without it, every new Command would add another recognizer on top of the old
                // ones. A null Command still adds a recognizer, but with no command.
                GestureRecognizers.Clear();
                GestureRecognizers.Add(new TapGestureRecognizer { Command = Command });
            }
        }
    }

    /// <summary>
    /// Carries one alert's text, colours and priority. It can be sorted by priority through
    /// CompareTo.
    /// </summary>
    public class AlertModel : IComparable<AlertModel>
    {
        public string Msg { get; set; }
        public Enum Priority { get; set; }
        public Color BgColor { get; set; } = Color.Default;
        public Color TextColor { get; set; } = Color.Default;
        /// <summary>
        /// The tap callback is excluded from JSON, so a serialized and restored alert has no
        /// CommandExecute.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Action CommandExecute { get; set; }
        public AlertModel(Enum priority, string msg)
        {
            Msg = msg;
            Priority = priority;
        }
        public AlertModel(Enum priority, string msg, Color bgColor)
        {
            Msg = msg;
            Priority = priority;
            BgColor = bgColor;
        }

        /// <summary>
        /// A null model counts as lower priority, so any alert outranks a missing one. Otherwise
        /// the enum values are compared as integers: a priority whose underlying value is 1 against
        /// one whose value is 3 gives true.
        /// </summary>
        public bool IsPriorityLessThan(AlertModel model)
        {
            if (model == null)
            {
                return true;
            }
            return Convert.ToInt32(Priority) < Convert.ToInt32(model.Priority);
        }

        public int CompareTo(AlertModel other)
        {
            return Utilities.Utils.Increase(Priority, other.Priority);
        }
    }
}
