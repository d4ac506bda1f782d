/*
 * A Grid that shows either its hosted content or one alert panel (a spinner, an error with retry,
 * or an empty-result view), chosen by the bindable State. Changing State goes through
 * OnPropertyChanged to UpdateState, which sets IsVisibleAlert and, unless the state is Success,
 * rebuilds the alert area. A change to IsVisibleAlert then toggles which of the two named children
 * is visible. Later changes to ErrorAlert or ErrorRetryCommand are pushed into an ErrorView that
 * is already shown instead of rebuilding it.
 */
using System.ComponentModel;
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitLayout : Grid, INotifyPropertyChanged
    {
        public static readonly BindableProperty StateProperty = BindableProperty.Create(nameof(State), typeof(WaitViewState), typeof(WaitLayout), WaitViewState.None);
        public static readonly BindableProperty ErrorAlertProperty = BindableProperty.Create(nameof(ErrorAlert), typeof(string), typeof(WaitLayout), string.Empty);
        public static readonly BindableProperty EmptyProperty = BindableProperty.Create(nameof(Empty), typeof(View), typeof(WaitLayout));
        public static readonly BindableProperty ErrorRetryCommandProperty = BindableProperty.Create(nameof(ErrorRetryCommand), typeof(ICommand), typeof(WaitLayout));
        /// <summary>
        /// Derived from State by UpdateState and drives the visibility swap in OnPropertyChanged;
        /// setting it directly changes visibility without changing the alert panel.
        /// </summary>
        public static readonly BindableProperty IsVisibleAlertProperty = BindableProperty.Create(nameof(IsVisibleAlert), typeof(bool), typeof(WaitLayout));

        public WaitLayout()
        {
            InitializeComponent();
            // Setting ErrorAlert here runs the ErrorAlert branch of OnPropertyChanged while the
            // alert grid is still empty, so it only stores the text for the first ShowErrorView.
            ErrorAlert = Strings.ErrorViewDescription;
            // With the default None, this falls through to the no-result view and sets
            // IsVisibleAlert to true, so the alert grid starts visible and the content starts
            // hidden.
            UpdateState(State);
        }

        public WaitViewState State
        {
            get => (WaitViewState)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }
        
        public ICommand ErrorRetryCommand
        {
            get => (ICommand)GetValue(ErrorRetryCommandProperty);
            set => SetValue(ErrorRetryCommandProperty, value);
        }

        public string ErrorAlert
        {
            get => (string)GetValue(ErrorAlertProperty);
            set => SetValue(ErrorAlertProperty, value);
        }
        
        public View Empty
        {
            get => (View)GetValue(EmptyProperty);
            set => SetValue(EmptyProperty, value);
        }

        public bool IsVisibleAlert
        {
            get => (bool)GetValue(IsVisibleAlertProperty);
            set => SetValue(IsVisibleAlertProperty, value);
        }

        public void ShowWaitView()
        {
            var wrapView = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.White,
                Padding = 0,
                Spacing = 0,
                Margin = 0,
                Children =
                {
                    new ActivityIndicator
                    {
                        HeightRequest = 40,
                        IsRunning = true,
                        WidthRequest = 40,
                        Color = Shared.Core.Resources.Colors.Primary,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.CenterAndExpand
                    }
                }
            };
            
            RenderWrapView(wrapView);
        }

        /// <summary>
        /// Clearing before adding keeps at most one child in GridAlertName, which lets
        /// OnPropertyChanged look only at Children[0] for an ErrorView.
        /// </summary>
        void RenderWrapView(View view)
        {
            view.VerticalOptions = LayoutOptions.Fill;
            view.HorizontalOptions = LayoutOptions.Fill;

            VerticalOptions = LayoutOptions.Fill;
            HorizontalOptions = LayoutOptions.Fill;

            GridAlertName.Children.Clear();
            GridAlertName.Children.Add(view);
        }

        public void ShowNoResultView()
        {
            // Empty is read only when this runs, so changing it later has no effect until State
            // next selects this view; without it, a new NoResult is built on every call.
            RenderWrapView(Empty ?? new NoResult());
        }

        public void ShowErrorView()
        {
            // Description and Command are copied now; later changes reach this view only through
            // the matching OnPropertyChanged branches.
            RenderWrapView(new ErrorView { Description = ErrorAlert, Command = ErrorRetryCommand });
        }

        public View ContentView
        {
            get => ContentViewName.Content;
            set => ContentViewName.Content = value;
        }

        /// <summary>
        /// Success hides the alert area but keeps its last child; every other value replaces that
        /// child.
        /// </summary>
        void UpdateState(WaitViewState state)
        {
            IsVisibleAlert = state != WaitViewState.Success;
            if (!IsVisibleAlert)
            {
                return;
            }
            if (state == WaitViewState.Error)
            {
                ShowErrorView();
            }
            else if (state == WaitViewState.NoResult)
            {
                ShowNoResultView();
            }
            else if (state == WaitViewState.Wait)
            {
                ShowWaitView();
            }
            else
            {
                // Reached for None and for any other value not handled above.
                ShowNoResultView();
            }
        }

        /// <summary>
        /// Bindable property changes call this override by property name, which is how State and
        /// IsVisibleAlert updates reach the layout.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == StateProperty.PropertyName)
            {
                UpdateState(State);
            }
            else if (propertyName == IsVisibleAlertProperty.PropertyName)
            {
                // Runs only when IsVisibleAlert actually changes, so two non-Success states in a
                // row swap the panel without touching visibility.
                ContentViewName.IsVisible = !IsVisibleAlert;
                GridAlertName.IsVisible = IsVisibleAlert;
            }
            else if (propertyName == ErrorRetryCommandProperty.PropertyName)
            {
                // The pattern match skips the update when the shown panel is the spinner or an
                // empty-result view.
                if (GridAlertName.Children.Count > 0 && GridAlertName.Children[0] is ErrorView errorView)
                {
                    errorView.Command = ErrorRetryCommand;
                }
            }
            else if (propertyName == ErrorAlertProperty.PropertyName)
            {
                if (GridAlertName.Children.Count > 0 && GridAlertName.Children[0] is ErrorView errorView)
                {
                    errorView.Description = ErrorAlert;
                }
            }
        }
    }
}
