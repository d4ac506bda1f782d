/*
 * Builds a centred error panel of an image, a description label and a retry button. Its
 * Description and Command bindable properties are mirrored onto the label and the button whenever
 * they change.
 */
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// The error state of a list or page: an error image, a description and a retry button that runs Command.
    /// </summary>
    public class ErrorView : StackLayout
    {
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(ErrorView), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ErrorView), null);

        private readonly Label _description;
        private readonly Button _retry;

        public ErrorView()
        {
            // These run before the fields below are assigned, so the property-change handler must
            // tolerate null fields.
            VerticalOptions = LayoutOptions.Center;
            HorizontalOptions = LayoutOptions.Center;
            _description = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            _retry = new Button
            {
                HorizontalOptions = LayoutOptions.Center,
                Text = Strings.ErrorViewRetryBtn
            };
            Children.Add(new JImage
            {
                HorizontalOptions = LayoutOptions.Center,
                Source = Images.IcError
            });
            Children.Add(_description);
            Children.Add(_retry);
            // Set after the children exist, so the change handler writes the default text into the
            // label; Description starts as null, so this assignment does raise the change.
            Description = Strings.ErrorViewDescription;
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // _retry is assigned last, so once it is non-null both fields are ready.
            if (_retry == null)
            {
                return;
            }

            if (propertyName == DescriptionProperty.PropertyName)
            {
                _description.Text = Description;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                // The button keeps the previous command until Command changes; setting Command to
                // null leaves the button with none.
                _retry.Command = Command;
            }
        }
    }
}
