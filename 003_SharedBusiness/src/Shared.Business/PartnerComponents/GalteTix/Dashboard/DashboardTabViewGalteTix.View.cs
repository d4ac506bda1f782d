/*
 * Builds the dashboard in code: a header row with the logo and a tappable account area, over a
 * rounded panel holding a horizontal routes list and a scrolling column of booking, carousel and
 * list sections, all bound to one view model.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Shared.Business.Resources;
using FontDimen = Shared.Business.Resources.FontDimen;
using FontFamilyCore = Shared.Business.Resources.FontFamilyCore;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Core.Behavior;
using Shared.Core.Class;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Border;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    public partial class DashboardTabViewGalteTix : Grid
    {
        /// <summary>
        /// Carousel item taps bind with the view model as their explicit source, because each
        /// item's own binding context is its slide. The promotion and bonus sections hide through
        /// the converter whenever their data set is empty.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary
            {
                { "ListEmptyConverter", new ListNotEmptyConverter() },
                { "StringNotEmptyConverter", new StringNotEmptyConverter() }
            };
            var listEmptyConverter = (IValueConverter)resources["ListEmptyConverter"];
            var vm = new DashboardTabViewGalteTixViewModel();

            var italicFont = (string)Application.Current.Resources["ItalicFont"];
            var boldFont = (string)Application.Current.Resources["BoldFont"];
            var smallFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            var logo = new JImage
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            logo.SetBinding(VisualElement.WidthRequestProperty, "LogoViewModel.WidthRequest");
            logo.SetBinding(VisualElement.HeightRequestProperty, "LogoViewModel.HeightRequest");
            logo.SetBinding(JImage.TintColorProperty, "LogoViewModel.TintColor");
            logo.SetBinding(Image.SourceProperty, "LogoViewModel.Source");
            logo.SetBinding(VisualElement.IsVisibleProperty, "LogoViewModel.IsVisible");
            Grid.SetColumn(logo, 0);

            var welcomeLabel = new Label
            {
                FontSize = FontDimen.Small,
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                FontAttributes = FontAttributes.Italic,
                FontFamily = italicFont,
                VerticalTextAlignment = TextAlignment.End
            };
            welcomeLabel.SetBinding(Label.TextProperty, "WellCome");

            var fullNameLabel = new Label
            {
                FontSize = FontDimen.Medium,
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                FontAttributes = FontAttributes.Bold,
                FontFamily = boldFont,
                VerticalTextAlignment = TextAlignment.Start
            };
            fullNameLabel.SetBinding(Label.TextProperty, "FullName");

            var avatar = new SfAvatarView()
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                ContentType = Syncfusion.XForms.AvatarView.ContentType.Custom,
                VerticalOptions = LayoutOptions.Center,
                BorderColor = Color.Transparent,
                HeightRequest = 56,
                CornerRadius = new Thickness(28),
                WidthRequest = 56
            };
            avatar.SetBinding(SfAvatarView.ImageSourceProperty, "UriPhoto");

            var accountTap = new TapGestureRecognizer();
            accountTap.SetBinding(TapGestureRecognizer.CommandProperty, "AccountCommand");

            var account = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                GestureRecognizers = { accountTap },
                Children = {
                    new StackLayout
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Spacing = 0,
                        Children = { welcomeLabel, fullNameLabel }
                    },
                    avatar
                }
            };
            Grid.SetColumn(account, 1);

            var top = new Grid
            {
                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                },
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(20, 4),
                Children = { logo, account }
            };
            Grid.SetRow(top, 0);

            var routesList = new SfListView
            {
                HeightRequest = 80,
                IsScrollBarVisible = false,
                Orientation = Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                SelectionGesture = TouchGesture.Tap,
                SelectionBackgroundColor = Color.Transparent,
                Padding = new Thickness(20, 10),
                ItemTemplate = new DataTemplate(() =>
                {
                    var v = new SfAvatarView()
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        ContentType = Syncfusion.XForms.AvatarView.ContentType.Custom,
                        HeightRequest = 48,
                        CornerRadius = 24,
                        WidthRequest = 48,
                    };
                    v.SetBinding(
                        SfAvatarView.ImageSourceProperty,
                        "DisplayBase64"
                    );
                    var border = new SfBorder
                    {
                        CornerRadius = 12,
                        BorderWidth = 1,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        BorderColor = Color.Transparent,
                        BackgroundColor = Color.Transparent
                    };
                    border.SetBinding(SfBorder.BackgroundColorProperty, new Binding(nameof(DashboardTabViewGalteTixViewModel.BackgroundColor)));
                    border.Content = v;

                    var tap = new TapGestureRecognizer();
                    tap.SetBinding(TapGestureRecognizer.CommandProperty, "Url");

                    ContentView part = new ContentView()
                    {
                        Margin = new Thickness(10, 10, 10, 10),
                        Content = border,
                        GestureRecognizers = { tap }
                    };

                    return part;
                })
            };
            routesList.SetBinding(SfListView.ItemsSourceProperty, "RoutesList.DataSet");
            routesList.SetBinding(SfListView.ItemSizeProperty, "RoutesList.ItemSize");
            routesList.SetBinding(SfListView.TapCommandProperty, "RoutesList.TapCommand");

            var vehicleImage = new CachedImage()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                DownsampleToViewSize = true,
                WidthRequest = 48,
                HeightRequest = 48,
                ErrorPlaceholder = Images.IcRouteTaxi,
                LoadingPlaceholder = Images.IcRouteTaxi
            };
            vehicleImage.SetBinding(CachedImage.SourceProperty, "BookSchedule.VehicleImage");
            Grid.SetColumn(vehicleImage, 0);
            Grid.SetRow(vehicleImage, 0);
            Grid.SetRowSpan(vehicleImage, 2);

            var bookScheduleTimeLabel = new Label()
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = boldFont,
                TextColor = Color.White,
                FontSize = smallFontSize
            };
            bookScheduleTimeLabel.SetBinding(Label.TextProperty, "BookSchedule.BookScheduleTime");

            var timeStack = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill,
                Children =
                {
                    new Label()
                    {
                        Text = Strings.BookScheduleTimeAt,
                        TextColor = Color.White,
                        FontSize = smallFontSize
                    },
                    bookScheduleTimeLabel
                }
            };
            Grid.SetColumn(timeStack, 1);
            Grid.SetRow(timeStack, 0);

            var driverInfoLabel = new Label()
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = boldFont,
                VerticalOptions = LayoutOptions.Center,
                TextTransform = TextTransform.Uppercase,
                HorizontalOptions = LayoutOptions.Fill,
                TextColor = Shared.Business.Resources.Colors.White,
                FontSize = smallFontSize
            };
            driverInfoLabel.SetBinding(Label.TextProperty, "BookSchedule.DriverInfo");
            Grid.SetColumn(driverInfoLabel, 1);
            Grid.SetRow(driverInfoLabel, 1);

            var chevron = new JIcon()
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF054",
                TextColor = Shared.Business.Resources.Colors.White,
                FontSize = 15,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(chevron, 2);
            Grid.SetRow(chevron, 0);
            Grid.SetRowSpan(chevron, 2);

            var bookScheduleTap = new TapGestureRecognizer();
            bookScheduleTap.SetBinding(TapGestureRecognizer.CommandProperty, "BookSchedule.Command");

            var bookScheduleFrame = new JFrame()
            {
                BackgroundColor = Shared.Core.Resources.Colors.Primary,
                CornerRadius = 10,
                Padding = new Thickness(10),
                Margin = new Thickness(10),
                GestureRecognizers = { bookScheduleTap },
                Content = new Grid()
                {
                    RowDefinitions = {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) }
                    },
                    ColumnDefinitions = {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) }
                    },
                    Children = { vehicleImage, timeStack, driverInfoLabel, chevron }
                }
            };
            bookScheduleFrame.SetBinding(VisualElement.IsVisibleProperty, "BookSchedule.IsVisible");

            IndicatorView = new IndicatorView()
            {
                Padding = new Thickness(0, 5),
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = Shared.Core.Resources.Colors.Primary,
                IndicatorSize = 6,
                IndicatorsShape = IndicatorShape.Circle,
                HorizontalOptions = LayoutOptions.Center
            };

            RecommendCarouselView = new CarouselView()
            {
                Loop = false,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                IndicatorView = IndicatorView,
                ItemTemplate = new DataTemplate(() =>
                {
                    var image = new CachedImage()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Transformations = {
                            new CornersTransformation(12, CornerTransformType.All)
                        },
                        Aspect = Aspect.AspectFill
                    };
                    image.SetBinding(CachedImage.SourceProperty, "ImageSource");
                    Grid g = new Grid()
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        WidthRequest = AppDimens.App.FullWidth,
                        HeightRequest = AppDimens.App.ScreenHeight / 5,
                        Children = { image }
                    };
                    var shadow = new BoxShadowDropDownBrilaVik();
                    shadow.CornerRadius = 12;
                    shadow.Margin = new Thickness(0);
                    shadow.Content = g;
                    var tap = new TapGestureRecognizer();
                    tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(DashboardTabViewGalteTixViewModel.RecommendSlide)
                        + "." +
                        "Command", source: vm));
                    ContentView content = new ContentView()
                    {
                        Margin = new Thickness(10, 0),
                        Content = shadow,
                        GestureRecognizers = { tap }
                    };
                    return content;
                })
            };
            RecommendCarouselView.SetBinding(ItemsView.ItemsSourceProperty, "RecommendSlide.DataSet");
            RecommendCarouselView.SetBinding(VisualElement.HeightRequestProperty, "RecommendSlide.CarouselHeight");
            RecommendCarouselView.SetBinding(VisualElement.WidthRequestProperty, "RecommendSlide.CarouselWidth");
            RecommendCarouselView.SetBinding(CarouselView.PositionChangedCommandProperty, "RecommendSlide.OnPositionChangedCommand");

            var recommendStack = new StackLayout()
            {
                Children = { RecommendCarouselView, IndicatorView }
            };
            recommendStack.SetBinding(VisualElement.IsVisibleProperty, "RecommendSlide.IsVisible");

            IndicatorView2 = new IndicatorView()
            {
                Padding = new Thickness(0, 5),
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = Shared.Core.Resources.Colors.Primary,
                IndicatorSize = 6,
                IndicatorsShape = IndicatorShape.Circle,
                HorizontalOptions = LayoutOptions.Center
            };

            AdvertiseCarouselView = new CarouselView()
            {
                Loop = false,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                IndicatorView = IndicatorView2,
                ItemTemplate = new DataTemplate(() =>
                {
                    var image = new CachedImage
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Aspect = Aspect.AspectFill,
                        Transformations = {
                            new CornersTransformation(12, CornerTransformType.All)
                        }
                    };
                    image.SetBinding(CachedImage.SourceProperty, "ImageSource");
                    Grid g = new Grid()
                    {
                        WidthRequest = AppDimens.App.FullWidth,
                        HeightRequest = AppDimens.App.ScreenHeight / 5,
                        Children = { image }
                    };
                    var shadow = new BoxShadowDropDownBrilaVik();
                    shadow.CornerRadius = 12;
                    shadow.Margin = new Thickness(0);
                    shadow.Content = g;
                    var tap = new TapGestureRecognizer();
                    tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(
                        nameof(DashboardTabViewGalteTixViewModel.AdvertiseSlide)
                        + "." +
                        "Command", source: vm)
                    );
                    ContentView content = new ContentView()
                    {
                        Margin = new Thickness(10, 0),
                        Content = shadow,
                        GestureRecognizers = { tap }
                    };
                    return content;
                })
            };
            AdvertiseCarouselView.SetBinding(CarouselView.PositionChangedCommandProperty, "AdvertiseSlide.OnPositionChangedCommand");
            AdvertiseCarouselView.SetBinding(ItemsView.ItemsSourceProperty, "AdvertiseSlide.DataSet");
            AdvertiseCarouselView.SetBinding(VisualElement.WidthRequestProperty, "AdvertiseSlide.CarouselWidth");
            AdvertiseCarouselView.SetBinding(VisualElement.HeightRequestProperty, "AdvertiseSlide.CarouselHeight");

            var advertiseStack = new StackLayout
            {
                Children = { AdvertiseCarouselView, IndicatorView2 }
            };
            advertiseStack.SetBinding(VisualElement.IsVisibleProperty, "AdvertiseSlide.IsVisible");

            var promotionList = new SfListView()
            {
                IsScrollBarVisible = false,
                Orientation = Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                Margin = new Thickness(10, 0, 0, 10),
                SelectionGesture = TouchGesture.Tap,
                SelectionBackgroundColor = Color.Transparent,
                Behaviors = { new SfListViewBehaviors() },
                ItemTemplate = new DataTemplate(() =>
                {
                    var image = new CachedImage()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Transformations = {
                            new CornersTransformation(12, CornerTransformType.All)
                        }
                    };
                    image.SetBinding(CachedImage.SourceProperty, "DisplayBase64");
                    var border = new SfBorder
                    {
                        CornerRadius = 12,
                        BorderWidth = 1,
                        BorderColor = Color.Transparent,
                        Padding = 10,
                        BackgroundColor = Color.Transparent,
                        Content = image
                    };
                    border.SetBinding(
                        VisualElement.BackgroundColorProperty,
                        nameof(DashboardTabViewGalteTixViewModel.BackgroundColor)
                    );

                    var tap = new TapGestureRecognizer();
                    tap.SetBinding(TapGestureRecognizer.CommandProperty,
                        nameof(DashboardTabViewGalteTixViewModel.PromotionHighLightList) + "." +
                        "Url"
                    );
                    ContentView g = new ContentView()
                    {
                        Margin = new Thickness(0, 5),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Content = border,
                        GestureRecognizers = { tap }
                    };

                    return g;
                })
            };
            promotionList.SetBinding(VisualElement.HeightRequestProperty, "PromotionHighLightList.HeightRequest");
            promotionList.SetBinding(SfListView.TapCommandProperty, "PromotionHighLightList.TapCommand");
            promotionList.SetBinding(SfListView.ItemsSourceProperty, "PromotionHighLightList.DataSet");
            promotionList.SetBinding(SfListView.ItemSizeProperty, "PromotionHighLightList.ItemSize");

            var promotionStack = new StackLayout()
            {
                Children = {
                    new Label
                    {
                        Text = Strings.BonusTitle,
                        FontAttributes = FontAttributes.Bold,
                        FontFamily = boldFont,
                        FontSize = FontDimen.Medium,
                        Margin = new Thickness(10, 0),
                        MaxLines = 1,
                        LineBreakMode = LineBreakMode.TailTruncation
                    },
                    promotionList
                }
            };
            promotionStack.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "PromotionHighLightList.DataSet",
                converter: listEmptyConverter
            ));

            DashboardBonusListView = new SfListView()
            {
                IsScrollBarVisible = false,
                IsScrollingEnabled = false,
                SelectionGesture = TouchGesture.Tap,
                Margin = new Thickness(10, 0, 0, 0),
                SelectionBackgroundColor = Color.Transparent,
                Behaviors = { new SfListViewBehaviors() },
                LayoutManager = new GridLayout()
                {
                    SpanCount = 2
                },
                ItemTemplate = new DataTemplate(() =>
                {
                    var image = new CachedImage()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Transformations = {
                            new CornersTransformation(12, CornerTransformType.All)
                        }
                    };
                    image.SetBinding(CachedImage.SourceProperty, "DisplayBase64");
                    var border = new SfBorder
                    {
                        CornerRadius = 12,
                        BorderWidth = 1,
                        Padding = 10,
                        BorderColor = Color.Transparent,
                        BackgroundColor = Color.Transparent,
                        Content = image
                    };
                    border.SetBinding(
                        VisualElement.BackgroundColorProperty,
                        nameof(DashboardTabViewGalteTixViewModel.BackgroundColor)
                    );

                    var tap = new TapGestureRecognizer();
                    tap.SetBinding(TapGestureRecognizer.CommandProperty, "Url");
                    var g = new ContentView
                    {
                        Margin = new Thickness(0, 5),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Content = border,
                        GestureRecognizers = { tap }
                    };
                    return g;
                })
            };
            DashboardBonusListView.SetBinding(SfListView.TapCommandProperty, "DashboardBonus.TapCommand");
            DashboardBonusListView.SetBinding(SfListView.ItemsSourceProperty, "DashboardBonus.DataSet");
            DashboardBonusListView.SetBinding(SfListView.ItemSizeProperty, "DashboardBonus.ItemSize");

            var bonusStack = new StackLayout
            {
                Children = {
                    new Label
                    {
                        Text = Strings.PromoteCampaignTitle,
                        FontAttributes = FontAttributes.Bold,
                        FontFamily = boldFont,
                        FontSize = FontDimen.Medium,
                        MaxLines = 2,
                        Padding = new Thickness(10, 0),
                        LineBreakMode = LineBreakMode.TailTruncation
                    },
                    DashboardBonusListView
                }
            };
            bonusStack.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "DashboardBonus.DataSet",
                converter: listEmptyConverter
            ));

            HighLightPlacesListView = new SfListView()
            {
                IsScrollBarVisible = false,
                IsScrollingEnabled = false,
                Margin = new Thickness(10, 10, 0, 0),
                AutoFitMode = AutoFitMode.None,
                SelectionBackgroundColor = Color.Transparent,
                Behaviors = { new SfListViewBehaviors() },
                LayoutManager = new GridLayout()
                {
                    SpanCount = 2
                },
                HeaderTemplate = new DataTemplate(CreateHighLightPlacesHeader),
                ItemTemplate = new DataTemplate(CreateHighLightPlacesItem)
            };
            HighLightPlacesListView.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "HighLightPlaces.DataSet",
                converter: listEmptyConverter
            ));
            HighLightPlacesListView.SetBinding(SfListView.TapCommandProperty, "HighLightPlaces.TapCommand");
            HighLightPlacesListView.SetBinding(SfListView.ItemsSourceProperty, "HighLightPlaces.DataSet");
            HighLightPlacesListView.SetBinding(SfListView.ItemSizeProperty, "HighLightPlaces.ItemSize");

            var scroll = new ScrollView
            {
                Content = new StackLayout
                {
                    Spacing = 0,
                    Margin = new Thickness(0, 10),
                    Children = {
                        bookScheduleFrame,
                        recommendStack,
                        advertiseStack,
                        promotionStack,
                        bonusStack,
                        HighLightPlacesListView,
                        new BoxView()
                        {
                            HeightRequest = 80
                        }
                    }
                }
            };
            Grid.SetRow(scroll, 1);

            var contentBorder = new SfBorder
            {
                CornerRadius = new Thickness(20, 20, 0, 0),
                BorderWidth = 0.5,
                BorderColor = Color.Transparent,
                BackgroundColor = Shared.Business.Resources.Colors.BgLightBlue,
                Content = new Grid()
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    RowSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition()
                        {
                            Height = new GridLength(1, GridUnitType.Auto)
                        },
                        new RowDefinition()
                        {
                            Height = new GridLength(1, GridUnitType.Star)
                        }
                    },
                    Children = { routesList, scroll }
                }
            };
            Grid.SetRow(contentBorder, 1);

            Resources = resources;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = Shared.Core.Resources.Colors.Primary;
            NavigationPage.SetHasNavigationBar(this, false);
            RowSpacing = 0;
            BindingContext = vm;
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            Children.Add(top);
            Children.Add(contentBorder);
        }
    }
}
