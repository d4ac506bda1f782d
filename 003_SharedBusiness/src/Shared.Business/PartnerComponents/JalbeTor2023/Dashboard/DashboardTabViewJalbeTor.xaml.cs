/*
 * Builds the dashboard tab's visual tree in code and binds each element by path to a
 * DashboardTabViewJalbeTorViewModel. An auto-height header row holds the logo and account area,
 * while the remaining row holds a routes strip and a scrolling column of the booking card,
 * carousels, promotions, bonuses and content views.
 */
using FFImageLoading.Forms;
using Shared.Business.Resources;
using Shared.Core.Behavior;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using ColumnDefinition = Xamarin.Forms.ColumnDefinition;
using Color = Xamarin.Forms.Color;
using Grid = Xamarin.Forms.Grid;
using ListViewOrientation = Syncfusion.ListView.XForms.Orientation;
using SelectionMode = Syncfusion.ListView.XForms.SelectionMode;
using SfListView = Syncfusion.ListView.XForms.SfListView;
using TapGestureRecognizer = Xamarin.Forms.TapGestureRecognizer;
using TextAlignment = Xamarin.Forms.TextAlignment;
using TouchGesture = Syncfusion.ListView.XForms.TouchGesture;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{
    public partial class DashboardTabViewJalbeTor : Grid
    {
        /// <summary>
        /// Colored band that the routes card is positioned against, and whose width also sizes that
        /// card.
        /// </summary>
        private JFrame XHeader;
        private CarouselView RecommendCarouselView;
        private IndicatorView IndicatorView;
        private CarouselView AdvertiseCarouselView;
        private IndicatorView IndicatorView2;

        /// <summary>
        /// One ListNotEmptyConverter instance is shared by the resources and the promotion and
        /// bonus bindings, which hide those sections when their lists are empty.
        /// </summary>
        void InitializeComponent()
        {
            var listNotEmptyConverter = new ListNotEmptyConverter();
            Resources = new ResourceDictionary
            {
                { "ListNotEmptyConverter", listNotEmptyConverter },
                { "StringNotEmptyConverter", new StringNotEmptyConverter() }
            };

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = Shared.Core.Resources.Colors.Primary;
            SetValue(NavigationPage.HasNavigationBarProperty, false);
            RowSpacing = 0;
            BindingContext = new DashboardTabViewJalbeTorViewModel();
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Header: logo, greeting and avatar
            var headerGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(20, 8)
            };
            Grid.SetRow(headerGrid, 0);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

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
            headerGrid.Children.Add(logo);

            var accountLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetColumn(accountLayout, 1);
            var accountTap = new TapGestureRecognizer();
            accountTap.SetBinding(TapGestureRecognizer.CommandProperty, "AccountCommand");
            accountLayout.GestureRecognizers.Add(accountTap);

            var nameLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };

            var welcomeLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.Small,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                FontAttributes = FontAttributes.Italic,
                VerticalTextAlignment = TextAlignment.End,
                TextColor = Color.White
            };
            welcomeLabel.SetBinding(Label.TextProperty, "WellCome");
            nameLayout.Children.Add(welcomeLabel);

            var fullNameLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Start,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold
            };
            fullNameLabel.SetBinding(Label.TextProperty, "FullName");
            nameLayout.Children.Add(fullNameLabel);
            accountLayout.Children.Add(nameLayout);

            var avatar = new SfAvatarView
            {
                ContentType = ContentType.Custom,
                VerticalOptions = LayoutOptions.Center,
                BorderColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 56,
                CornerRadius = new Thickness(28),
                WidthRequest = 56
            };
            avatar.SetBinding(SfAvatarView.ImageSourceProperty, "UriPhoto");
            accountLayout.Children.Add(avatar);
            headerGrid.Children.Add(accountLayout);
            Children.Add(headerGrid);

            // Body
            var bodyGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                BackgroundColor = Shared.Business.Resources.Colors.BgLightBlue
            };
            Grid.SetRow(bodyGrid, 1);
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Routes list overlapping the coloured header strip
            var routesLayout = new RelativeLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(routesLayout, 0);

            XHeader = new JFrame
            {
                HeightRequest = 60,
                Padding = new Thickness(0),
                BackgroundColor = Shared.Core.Resources.Colors.Primary
            };
            RelativeLayout.SetWidthConstraint(XHeader, Constraint.RelativeToParent(parent => parent.Width));
            routesLayout.Children.Add(XHeader);

            var routesBorder = new SfBorder
            {
                BackgroundColor = Color.White,
                HeightRequest = 110,
                HasShadow = true,
                ShadowColor = Color.DarkGray,
                Margin = new Thickness(10, 0),
                CornerRadius = new Thickness(15),
                BorderWidth = 0.5,
                BorderColor = Color.Transparent
            };
            RelativeLayout.SetYConstraint(routesBorder, Constraint.RelativeToView(XHeader, (parent, view) => 10d));
            RelativeLayout.SetWidthConstraint(routesBorder, Constraint.RelativeToView(XHeader, (parent, view) => view.Width));

            var routesListView = new SfListView
            {
                IsScrollBarVisible = false,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Orientation = ListViewOrientation.Horizontal,
                SelectionMode = SelectionMode.None,
                SelectionGesture = TouchGesture.Tap,
                SelectionBackgroundColor = Color.Transparent,
                ItemTemplate = new DataTemplate(LoadRoutesTemplate)
            };
            routesListView.SetBinding(SfListView.ItemsSourceProperty, "RoutesList.DataSet");
            routesListView.SetBinding(SfListView.ItemSizeProperty, "RoutesList.ItemSize");
            routesListView.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(20, 10));
            routesListView.SetBinding(SfListView.TapCommandProperty, "RoutesList.TapCommand");
            routesBorder.Content = routesListView;
            routesLayout.Children.Add(routesBorder);
            bodyGrid.Children.Add(routesLayout);

            var contentScrollView = new ScrollView();
            Grid.SetRow(contentScrollView, 1);

            var contentLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 10)
            };

            // Booked schedule card
            var bookScheduleFrame = new JFrame
            {
                BackgroundColor = Shared.Core.Resources.Colors.Primary,
                CornerRadius = 10,
                Padding = new Thickness(10),
                Margin = new Thickness(10)
            };
            bookScheduleFrame.SetBinding(VisualElement.IsVisibleProperty, "BookSchedule.IsVisible");
            var bookScheduleTap = new TapGestureRecognizer();
            bookScheduleTap.SetBinding(TapGestureRecognizer.CommandProperty, "BookSchedule.Command");
            bookScheduleFrame.GestureRecognizers.Add(bookScheduleTap);

            var bookScheduleGrid = new Grid();
            bookScheduleGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bookScheduleGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bookScheduleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            bookScheduleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bookScheduleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var vehicleImage = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                DownsampleToViewSize = true,
                WidthRequest = 48,
                HeightRequest = 48,
                LoadingPlaceholder = Shared.Business.Resources.Images.IcRouteTaxi,
                ErrorPlaceholder = Shared.Business.Resources.Images.IcRouteTaxi
            };
            Grid.SetColumn(vehicleImage, 0);
            Grid.SetRow(vehicleImage, 0);
            Grid.SetRowSpan(vehicleImage, 2);
            vehicleImage.SetBinding(CachedImage.SourceProperty, "BookSchedule.VehicleImage");
            bookScheduleGrid.Children.Add(vehicleImage);

            var scheduleTimeLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetColumn(scheduleTimeLayout, 1);
            Grid.SetRow(scheduleTimeLayout, 0);

            var scheduleTimeAtLabel = new Label
            {
                Text = Shared.Business.Resources.Strings.BookScheduleTimeAt,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            scheduleTimeLayout.Children.Add(scheduleTimeAtLabel);

            var scheduleTimeLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            scheduleTimeLabel.SetBinding(Label.TextProperty, "BookSchedule.BookScheduleTime");
            scheduleTimeLayout.Children.Add(scheduleTimeLabel);
            bookScheduleGrid.Children.Add(scheduleTimeLayout);

            var driverInfoLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                TextTransform = TextTransform.Uppercase,
                HorizontalOptions = LayoutOptions.Fill,
                TextColor = Shared.Business.Resources.Colors.White,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            Grid.SetColumn(driverInfoLabel, 1);
            Grid.SetRow(driverInfoLabel, 1);
            driverInfoLabel.SetBinding(Label.TextProperty, "BookSchedule.DriverInfo");
            bookScheduleGrid.Children.Add(driverInfoLabel);

            var arrowIcon = new JIcon
            {
                FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF054",
                TextColor = Shared.Business.Resources.Colors.White,
                FontSize = 15,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(arrowIcon, 2);
            Grid.SetRow(arrowIcon, 0);
            Grid.SetRowSpan(arrowIcon, 2);
            bookScheduleGrid.Children.Add(arrowIcon);

            bookScheduleFrame.Content = bookScheduleGrid;
            contentLayout.Children.Add(bookScheduleFrame);

            // Recommendation carousel
            var recommendLayout = new StackLayout();
            recommendLayout.SetBinding(VisualElement.IsVisibleProperty, "RecommendSlide.IsVisible");

            IndicatorView = new IndicatorView
            {
                Padding = new Thickness(0, 5),
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = Shared.Core.Resources.Colors.Primary,
                IndicatorSize = 6,
                IndicatorsShape = IndicatorShape.Circle,
                HorizontalOptions = LayoutOptions.Center
            };

            RecommendCarouselView = new CarouselView
            {
                Loop = false,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                IndicatorView = IndicatorView,
                ItemTemplate = new DataTemplate(LoadRecommendSlideTemplate)
            };
            RecommendCarouselView.SetBinding(ItemsView.ItemsSourceProperty, "RecommendSlide.DataSet");
            RecommendCarouselView.SetBinding(VisualElement.HeightRequestProperty, "RecommendSlide.CarouselHeight");
            RecommendCarouselView.SetBinding(VisualElement.WidthRequestProperty, "RecommendSlide.CarouselWidth");
            RecommendCarouselView.SetBinding(CarouselView.PositionChangedCommandProperty, "RecommendSlide.OnPositionChangedCommand");
            recommendLayout.Children.Add(RecommendCarouselView);
            recommendLayout.Children.Add(IndicatorView);
            contentLayout.Children.Add(recommendLayout);

            // Advertise carousel
            var advertiseLayout = new StackLayout();
            advertiseLayout.SetBinding(VisualElement.IsVisibleProperty, "AdvertiseSlide.IsVisible");

            IndicatorView2 = new IndicatorView
            {
                Padding = new Thickness(0, 5),
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = Shared.Core.Resources.Colors.Primary,
                IndicatorSize = 6,
                IndicatorsShape = IndicatorShape.Circle,
                HorizontalOptions = LayoutOptions.Center
            };

            AdvertiseCarouselView = new CarouselView
            {
                Loop = false,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                IndicatorView = IndicatorView2,
                ItemTemplate = new DataTemplate(LoadAdvertiseSlideTemplate)
            };
            AdvertiseCarouselView.SetBinding(CarouselView.PositionChangedCommandProperty, "AdvertiseSlide.OnPositionChangedCommand");
            AdvertiseCarouselView.SetBinding(ItemsView.ItemsSourceProperty, "AdvertiseSlide.DataSet");
            AdvertiseCarouselView.SetBinding(VisualElement.WidthRequestProperty, "AdvertiseSlide.CarouselWidth");
            AdvertiseCarouselView.SetBinding(VisualElement.HeightRequestProperty, "AdvertiseSlide.CarouselHeight");
            advertiseLayout.Children.Add(AdvertiseCarouselView);
            advertiseLayout.Children.Add(IndicatorView2);
            contentLayout.Children.Add(advertiseLayout);

            // Promotion highlights
            var promotionLayout = new StackLayout();
            promotionLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("PromotionHighLightList.DataSet", converter: listNotEmptyConverter));

            var promotionTitleLabel = new Label
            {
                Text = Shared.Business.Resources.Strings.BonusTitle,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(10, 0),
                TextColor = Shared.Business.Resources.Colors.TextColorDark,
                FontSize = Shared.Core.Resources.FontDimen.MediumPlus,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            promotionLayout.Children.Add(promotionTitleLabel);

            var promotionListView = new SfListView
            {
                IsScrollBarVisible = false,
                Orientation = ListViewOrientation.Horizontal,
                SelectionMode = SelectionMode.None,
                Margin = new Thickness(10, 0, 0, 10),
                SelectionGesture = TouchGesture.Tap,
                SelectionBackgroundColor = Color.Transparent,
                ItemTemplate = new DataTemplate(LoadPromotionHighlightTemplate)
            };
            promotionListView.SetBinding(VisualElement.HeightRequestProperty, "PromotionHighLightList.HeightRequest");
            promotionListView.SetBinding(SfListView.TapCommandProperty, "PromotionHighLightList.TapCommand");
            promotionListView.SetBinding(SfListView.ItemsSourceProperty, "PromotionHighLightList.DataSet");
            promotionListView.SetBinding(SfListView.ItemSizeProperty, "PromotionHighLightList.ItemSize");
            promotionListView.Behaviors.Add(new SfListViewBehaviors());
            promotionLayout.Children.Add(promotionListView);
            contentLayout.Children.Add(promotionLayout);

            // Bonus
            var bonusTitleLabel = new Label
            {
                Padding = new Thickness(10, 8),
                Text = Shared.Business.Resources.Strings.PromoteCampaignTitle,
                FontAttributes = FontAttributes.Bold,
                TextColor = Shared.Business.Resources.Colors.TextColorDark,
                FontSize = Shared.Core.Resources.FontDimen.Medium,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            bonusTitleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DashboardBonus.DataSet", converter: listNotEmptyConverter));
            contentLayout.Children.Add(bonusTitleLabel);

            var bonusScrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = ScrollOrientation.Horizontal
            };
            bonusScrollView.SetBinding(VisualElement.HeightRequestProperty, "DashboardBonus.ItemSize");

            var bonusLayout = new StackLayout
            {
                Padding = new Thickness(10, 0, 0, 0),
                Spacing = 0,
                Orientation = StackOrientation.Horizontal
            };
            bonusLayout.SetBinding(BindableLayout.ItemsSourceProperty, "DashboardBonus.DataSet");
            BindableLayout.SetItemTemplate(bonusLayout, new DataTemplate(LoadBonusTemplate));
            bonusScrollView.Content = bonusLayout;
            contentLayout.Children.Add(bonusScrollView);

            // Content views
            var contentViewLayout = new StackLayout
            {
                Spacing = 5,
                Orientation = StackOrientation.Vertical
            };
            contentViewLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ContentViewList");
            BindableLayout.SetItemTemplate(contentViewLayout, new DataTemplate(LoadContentViewTemplate));
            contentLayout.Children.Add(contentViewLayout);

            contentScrollView.Content = contentLayout;
            bodyGrid.Children.Add(contentScrollView);
            Children.Add(bodyGrid);
        }
    }
}
