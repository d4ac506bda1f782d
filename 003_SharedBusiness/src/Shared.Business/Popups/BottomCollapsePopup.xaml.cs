/*
 * A popup anchored at the bottom of the screen that shows caller-supplied content under a title
 * label, with the content, a close command and the frame's vertical placement exposed as bindable
 * properties. OnPropertyChanged copies each new value into the matching XAML element. Tapping
 * dismisses the popup, then runs the close command if one is set and accepts the tap.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Shared.Business.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BottomCollapsePopup : LfPopupPage, INotifyPropertyChanged
    {
        public static readonly BindableProperty FormContentProperty =
            BindableProperty.Create(nameof(FormContent), typeof(View), typeof(BottomPopupPage));

        public static readonly BindableProperty CloseCommandProperty =
            BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(BottomPopupPage));

        public static readonly BindableProperty ContentVerticalOptionsProperty =
            BindableProperty.Create(nameof(ContentVerticalOptions), typeof(LayoutOptions), typeof(BottomPopupPage), defaultValue: LayoutOptions.EndAndExpand);

        public BottomCollapsePopup()
        {
            InitializeComponent();
            Title = Strings.SBtnAlert;
            // A property's default value raises no change notification, so this line is what first
            // places the frame at the bottom, matching the EndAndExpand default.
            Frame.VerticalOptions = LayoutOptions.EndAndExpand;
        }

        public View FormContent
        {
            get => (View)GetValue(FormContentProperty);
            set => SetValue(FormContentProperty, value);
        }

        public ICommand CloseCommand
        {
            get => (ICommand)GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }

        public LayoutOptions ContentVerticalOptions
        {
            get => (LayoutOptions)GetValue(ContentVerticalOptionsProperty);
            set => SetValue(ContentVerticalOptionsProperty, value);
        }

        /// <summary>
        /// Setting FormContent stores a value that only appears on screen once this method copies
        /// it into ContentViewName.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == FormContentProperty.PropertyName)
            {
                ContentViewName.Content = FormContent;
            }
            else if (propertyName == TitleProperty.PropertyName)
            {
                LabelName.Text = Title;
            }
            else if (propertyName == ContentVerticalOptionsProperty.PropertyName)
            {
                Frame.VerticalOptions = ContentVerticalOptions;
            }
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // The popup closes before the command runs, and it closes even when the command is
            // null or refuses the tap.
            await DismissAsync();

            if (CloseCommand == null || !CloseCommand.CanExecute(e))
            {
                return;
            }

            CloseCommand.Execute(e);
        }
    }
}
