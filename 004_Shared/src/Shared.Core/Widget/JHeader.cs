/*
 * Builds a page header: a horizontal bar with a tappable left icon, a title and an optional
 * right-hand grid, stacked above a bottom container that starts collapsed at height 0. Init
 * creates the inner views once, and later IconName, Title and TextColor changes are pushed onto
 * them in OnPropertyChanged. ShowActionButton and HideActionButton open and close the bottom
 * container with a 100 ms animation, guarded by IsShowBottomAction, and ToggleActionBottom chooses
 * between them. The rendered height is copied into the two-way CHeight property after every size
 * change.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class JHeader : StackLayout, INotifyPropertyChanged
    {
        /// <summary>
        /// The icon defaults to Images.IcAboutLogo, which Init loads into the left image before any
        /// bound value arrives.
        /// </summary>
        public static readonly BindableProperty IconNameProperty = BindableProperty.Create("IconName", typeof(string), typeof(JHeader), Images.IcAboutLogo, BindingMode.OneWay);

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            propertyName: nameof(Title),
            returnType: typeof(string),
            declaringType: typeof(JHeader),
            defaultValue: default(string),defaultBindingMode:BindingMode.OneWay);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(JHeader), Color.Default, BindingMode.OneWay);
        
        public static readonly BindableProperty CHeightProperty = BindableProperty.Create(nameof(CHeight), typeof(double),
            typeof(JFrame),
            0.0, BindingMode.TwoWay);
        
        
        public string IconName
        {
            get => (string) GetValue(IconNameProperty);
            set => SetValue(IconNameProperty, value);
        }

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Each assignment adds the recognizer to the left icon area, and recognizers set earlier
        /// stay attached as well.
        /// </summary>
        public TapGestureRecognizer MenuTapGestureRecognizer
        {
            get => _recognizer;
            set
            {
                _recognizer = value;
                _leftLayout.GestureRecognizers.Add(value);
            }
        }

        /// <summary>
        /// The grid is always stored, but it is placed in the bar, after the title, only when it
        /// already has children. The value must not be null, and each such assignment adds the
        /// given grid to the bar.
        /// </summary>
        public Grid Right
        {
            get => _right;
            set
            {
                _right = value;
                if ( value.Children.Count <= 0)
                {
                    return;
                }
                value.HorizontalOptions = LayoutOptions.EndAndExpand;
                value.VerticalOptions = LayoutOptions.CenterAndExpand;
                _rootStackLayout.Children.Add(value);
            }
        }

        public View Bottom
        {
            set => _bottomContainer.Children.Add(value);
        }

        public Color TextColor
        {
            get => (Color) this.GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        private Color _textColor = Color.White;
        private Color _iconColor = Color.White;
        private Label _titleView;
        private Grid _right;
        private Color _bgColor;
        private JImage _leftImage;
        private StackLayout _rootStackLayout;
        private StackLayout _leftLayout;
        private StackLayout _bottomContainer;
        private TapGestureRecognizer _recognizer;

        /// <summary>
        /// Kept in a plain field rather than a bindable property; setting it raises a property
        /// change named IconColor, which OnPropertyChanged has no case for.
        /// </summary>
        public Color IconColor
        {
            get => _iconColor;
            set
            {
                _iconColor = value;
                HandlePropertyChanged("IconColor");
            }
        }

        public JHeader()
        {
            Init();

            SizeChanged += OnSizeChanged;
        }
        /// <summary>
        /// CHeight follows the rendered Height, so a two-way binding source sees the header grow
        /// while the bottom actions are shown.
        /// </summary>
        private void OnSizeChanged(object sender, System.EventArgs e)
        {
            CHeight = ((JHeader)sender).Height;
        }

        void Init()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            Spacing = 0;
            BackgroundColor = Color.White;
            _rootStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 55,
                Orientation = StackOrientation.Horizontal,
            };
            // Binding paths here and on the title label resolve against the BindingContext that
            // the inner views inherit from the header.
            _rootStackLayout.SetBinding(BackgroundColorProperty, "BackgroundColor", BindingMode.Default);

            _leftLayout = new StackLayout
            {
                Padding = new Thickness(16, 0, 16, 0),
                HeightRequest = 56
            };

            _leftImage = new JImage
            {
                WidthRequest = 32,
                HeightRequest = 32,
                Source = IconName,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            _leftLayout.Children.Add(_leftImage);

            _rootStackLayout.Children.Add(_leftLayout);

            _titleView = new Label
            {
                FontSize = 20,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            _titleView.SetBinding(Label.TextProperty, "Title", BindingMode.Default);
            _titleView.SetBinding(Label.TextColorProperty, "TextColor", BindingMode.Default);
            _titleView.Margin = new Thickness(0, 0, 16, 0);
            _rootStackLayout.Children.Add(_titleView);
            this.Children.Add(_rootStackLayout);

            // Starts with HeightRequest 0, so it takes no space until ShowActionButton animates it
            // open.
            _bottomContainer = new StackLayout
            {
                BackgroundColor = Color.Gray,
                HeightRequest = 0,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            this.Children.Add(_bottomContainer);
        }

        public void AddBottom(Layout<View> layout)
        {
            _bottomContainer.Children.Add(layout);
        }

        /// <summary>
        /// Being async void, this method can't be awaited by callers. They learn the outcome only
        /// through onClose, which gets true after closing and false after opening.
        /// </summary>
        public async void ToggleActionBottom(System.Action<bool> onClose = null)
        {
            if (!IsShowBottomAction)
            {
                await ShowActionButton(onClose);
            }
            else
            {
                await HideActionButton(onClose);
            }
        }
        public async Task HideActionButton(System.Action<bool> onClose = null)
        {
            if (!IsShowBottomAction)
            {
                return;
            }

            // The flag is cleared before the animation, so a second call during the 100 ms
            // collapse returns at once instead of shrinking the header twice.
            IsShowBottomAction = false;

            int buttonHeight = 40;

            //set current height
            var rootHeight = this.Height - buttonHeight;

            //close action
            double bottom = 0;
            // Collapses the container to height 0 first, then lowers the header's requested height
            // by 40. For example, a header now 95 tall requests 55, and only after that is the
            // container hidden.
            await _bottomContainer.LayoutTo(new Rectangle(_bottomContainer.X, _bottomContainer.Y,
                _bottomContainer.Width, bottom), 100, Easing.Linear);

            this.HeightRequest = rootHeight;
            _bottomContainer.IsVisible = false;

            if (onClose != null) onClose(true);
        }

        public async Task ShowActionButton(System.Action<bool> onClose = null)
        {
            if (IsShowBottomAction)
            {
                return;
            }

            IsShowBottomAction = true;

            //button height
            int buttonHeight = 40;

            //set current height
            var rootHeight = this.Height + buttonHeight;
            double bottom = 0 + buttonHeight;
            // The order is the reverse of closing: the container is made visible and the header's
            // request is raised first, for example from 55 to 95. This gives the 40-unit container
            // room while it animates from 0 to 40.
            _bottomContainer.IsVisible = true;

            this.HeightRequest = rootHeight;
            await _bottomContainer.LayoutTo(new Rectangle(_bottomContainer.X, _bottomContainer.Y,
                _bottomContainer.Width, bottom), 100, Easing.Linear);

            if (onClose != null) onClose(false);
        }

        /// <summary>
        /// The only state the show and hide methods share; setting it from outside changes which
        /// way the next toggle goes without moving the container.
        /// </summary>
        public bool IsShowBottomAction { get; set; }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Each bindable value is copied to its inner view when it changes; the title label
            // also carries the bindings to Title and TextColor set in Init.
            if (propertyName == IconNameProperty.PropertyName)
                _leftImage.Source = IconName;


            if (propertyName == TitleProperty.PropertyName)
                _titleView.Text = Title;

            if (propertyName == TextColorProperty.PropertyName)
                _titleView.TextColor = TextColor;
        }

        private void HandlePropertyChanged(string prop)
        {
            OnPropertyChanged(prop);
        }

        public double CHeight
        {
            get => (double)GetValue(CHeightProperty);
            set => SetValue(CHeightProperty, value);
        }
    }
}
