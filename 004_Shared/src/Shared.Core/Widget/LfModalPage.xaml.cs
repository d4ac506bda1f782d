/*
 * A modal page that shows a caller-supplied view under a title label, with a tappable cancel area,
 * and passes its lifecycle events on to the bound view model. Setting FormContent, Title or
 * CloseCommand copies the value into controls from the XAML through OnPropertyChanged. The first
 * OnAppearing runs OnCreateView and every later one runs OnAppearView. OnDisappearView, OnResume
 * and OnSleep only forward and are not invoked by this class.
 */
using System;
using System.Windows.Input;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LfModalPage : ContentPage, ILifecycleView, IOnCreateView, IOnAppearView, IOnDisappearView, IAppLifeCycle
    {
        /// <summary>
        /// Stays false until the first appearance, so OnAppearing can tell the creating appearance
        /// from later ones.
        /// </summary>
        private bool _isStart;

        public ViewModel ViewModel
        {
            get
            {
                if (BindingContext is ViewModel viewModel)
                {
                    return viewModel;
                }

                // A binding context of any other type throws, so every lifecycle method below
                // throws too; only a null context yields null and skips the forwarding.
                if (BindingContext != null)
                {
                    throw new ArgumentException("View model không phải là Shared.Core.MVVM.ViewModel: " + BindingContext.GetType());
                }

                return null;
            }
            set => BindingContext = value;
        }

        public LfModalPage()
        {
            InitializeComponent();
            // The virtual IsUseSafeArea runs here, before a derived constructor body, so an
            // override must not rely on fields that the derived constructor sets.
            On<iOS>().SetUseSafeArea(IsUseSafeArea());
        }

        protected virtual bool IsUseSafeArea()
        {
            return true;
        }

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
            else if (propertyName == CloseCommandProperty.PropertyName)
            {
                // Clearing first means a replaced command does not leave its old recognizer firing
                // beside the new one. It also removes any other recognizer already on that layout.
                CancelStackLayoutName.GestureRecognizers.Clear();
                CancelStackLayoutName.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = CloseCommand
                });
            }
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Pops the top modal page, which is normally this page.
            await Navigation.PopModalAsync();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!_isStart)
            {
                _isStart = true;
                OnCreateView();
            }
            else
            {
                OnAppearView();
            }
        }

        public virtual void OnCreateView()
        {
            // Setting the flag here as well marks the page as created when OnCreateView is called
            // directly, so the next OnAppearing goes to OnAppearView.
            _isStart = true; 
            ViewModel?.OnCreateView();
        }

        public virtual void OnAppearView()
        {
            ViewModel?.OnAppearView();
        }

        public virtual void OnDisappearView()
        {
            ViewModel?.OnDisappearView();
        }

        public virtual void OnResume()
        {
            ViewModel?.OnResume();
        }

        public virtual void OnSleep()
        {
            ViewModel?.OnSleep();
        }
 
        /// <summary>
        /// The literal "FormContent" must match the property name, because OnPropertyChanged
        /// matches on this string.
        /// </summary>
        public static readonly BindableProperty FormContentProperty =
            BindableProperty.Create(
                propertyName: "FormContent",
                returnType: typeof(View),
                declaringType: typeof(LfModalPage),
                defaultValue: default(View),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CloseCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(CloseCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(LfModalPage),
                defaultValue: default(ICommand),
                defaultBindingMode: BindingMode.OneWay);
    }
}
