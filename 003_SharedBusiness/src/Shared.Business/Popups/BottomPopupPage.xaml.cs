/*
 * Shows a popup page that places caller-supplied content in a frame, anchored to the bottom by
 * default. Three bindable properties hold the content, a close command and the frame's vertical
 * placement. OnPropertyChanged copies each new value into the matching named element built by
 * InitializeComponent. A tap handler dismisses the popup.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Rg.Plugins.Popup.Animations.Base;
using Rg.Plugins.Popup.Enums;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BottomPopupPage : Core.Widget.LfPopupPage, INotifyPropertyChanged
    {
        #region Binding

        /// <summary>
        /// FormContent has no default value, so the content area keeps whatever the markup built
        /// until a value is assigned.
        /// </summary>
        public static readonly BindableProperty FormContentProperty = BindableProperty.Create("FormContent",
            typeof(View),
            typeof(BottomPopupPage));

        public static readonly BindableProperty CloseCommandProperty = BindableProperty.Create("CloseCommand",
            typeof(ICommand),
            typeof(BottomPopupPage));

        public static readonly BindableProperty ContentVerticalOptionsProperty =
            BindableProperty.Create("ContentVerticalOptions",
                typeof(LayoutOptions),
                typeof(BottomPopupPage),
                LayoutOptions.EndAndExpand);
        #endregion

        #region Property

        public View FormContent
        {
            get => (View) GetValue(FormContentProperty);
            set => SetValue(FormContentProperty, value);
        }

        public ICommand CloseCommand
        {
            get => (ICommand) GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }

        public LayoutOptions ContentVerticalOptions
        {
            get => (LayoutOptions) GetValue(ContentVerticalOptionsProperty);
            set => SetValue(ContentVerticalOptionsProperty, value);
        }

        #endregion

        public BottomPopupPage()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because setting Title raises
            // OnPropertyChanged, which writes the text into LabelName.
            Title = Strings.SBtnAlert;

            // This repeats the property default, which raises no change notification, so the frame
            // starts anchored to the bottom.
            Frame.VerticalOptions = LayoutOptions.EndAndExpand;
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            await DismissAsync();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Properties not matched here are handled only by the base class.
            if (propertyName == FormContentProperty.PropertyName)
                ContentViewName.Content = FormContent;
            else if (propertyName == TitleProperty.PropertyName)
                LabelName.Text = Title;
            else if (propertyName == ContentVerticalOptionsProperty.PropertyName)
                Frame.VerticalOptions = ContentVerticalOptions;
            else if (propertyName == CloseCommandProperty.PropertyName)
            {
                // Clearing first keeps one recognizer, so a new CloseCommand replaces the old one
                // instead of stacking a second tap target. A null command yields a recognizer that
                // does nothing.
                CancelStackLayoutName.GestureRecognizers.Clear();
                CancelStackLayoutName.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = CloseCommand
                });
            }
        }

    }
}
