/*
 * Builds the card template for the dashboard's promotion carousel and the view model that fills
 * the dashboard from one sale-off-code request. GetData sends that request with the session user's
 * credentials and the active booking's source and destination coordinates. On completion,
 * UpdateDataV5 splits the promotions into a highlighted list and the bonus list, appends
 * slide-advertise entries to the bonus list, and routes two other advertise types to the two
 * carousel slides. UpdateParam attaches the CarouselView controls to those slides, and the tab
 * appear, update and disappear hooks forward to each slide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Syncfusion.DataSource.Extensions;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Shared.Connect.Controller;
using Shared.Connect.Http.Core;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Promotion;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Type = Shared.Connect.Controller.AdvertiseEnum;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    public partial class DashboardTabViewGalteTix : Grid
    {
        /// <summary>
        /// The lambda runs once for each realized item, so every card gets its own grid, image and
        /// labels. The views bind by the property names ImageLink, Name and Address on the item's
        /// binding context, so a bound name the item lacks leaves that view without a value.
        /// </summary>
        static DataTemplate CreateItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var content = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 10
                };
                // The star row gives the image whatever height is left after the two auto rows, so
                // the single-line labels keep their height and only the image grows or shrinks
                // with the card.
                content.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                content.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                content.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // DownsampleToViewSize decodes the picture at its displayed size rather than full
                // resolution, and the error placeholder appears when the bound link fails to load.
                var image = new CachedImage
                {
                    DownsampleToViewSize = true,
                    BitmapOptimizations = true,
                    Aspect = Aspect.AspectFill,
                    CacheType = CacheType.All,
                    ErrorPlaceholder = Images.IcAboutLogo
                };
                image.SetBinding(CachedImage.SourceProperty, "ImageLink");
                Grid.SetRow(image, 0);
                content.Children.Add(image);

                var nameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(10, 0),
                    FontSize = FontDimen.Small,
                    TextColor = Color.Black,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                Grid.SetRow(nameLabel, 1);
                content.Children.Add(nameLabel);

                var addressLabel = new Label
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(10, 0, 10, 10),
                    FontSize = FontDimen.Micro,
                    TextColor = Color.Gray,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                addressLabel.SetBinding(Label.TextProperty, "Address");
                Grid.SetRow(addressLabel, 2);
                content.Children.Add(addressLabel);

                // Right and bottom margins only space neighbouring cards apart; the border adds
                // the rounded corners, shadow and white background around the grid.
                return new SfBorder
                {
                    Padding = new Thickness(0),
                    Margin = new Thickness(0, 0, 10, 10),
                    BorderColor = Color.LightGray,
                    HasShadow = true,
                    ShadowColor = Color.LightGray,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BorderWidth = 0.5,
                    CornerRadius = new Thickness(8),
                    Content = content
                };
            });
        }
    }
}

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    public partial class DashboardTabViewGalteTixViewModel : Components.Dashboard.DashboardTabViewViewModel
    {
        #region Private Properties

        /// <summary>
        /// Backing fields for the two carousels; the setters go through SetProperty so bound views
        /// see a replaced slide model.
        /// </summary>
        PartnerComponents.JalbeTor2023.Dashboard.SlideInfoViewModel _recommendSlide;
        PartnerComponents.JalbeTor2023.Dashboard.SlideInfoViewModel _advertiseSlide;

        #endregion

        #region Public Properties
        public PartnerComponents.JalbeTor2023.Dashboard.SlideInfoViewModel RecommendSlide { get => _recommendSlide; set => SetProperty(ref _recommendSlide, value); }
        public PartnerComponents.JalbeTor2023.Dashboard.SlideInfoViewModel AdvertiseSlide { get => _advertiseSlide; set => SetProperty(ref _advertiseSlide, value); }

        #endregion

        #region Constructors

        public DashboardTabViewGalteTixViewModel()
        {
            // Both slides get the same slider interval, and they must exist before
            // CalculateSizeCarousel runs because it writes sizes into them.
            RecommendSlide = new PartnerComponents.JalbeTor2023.Dashboard.SlideInfoViewModel(DashboardConfig.SliderTime);
            AdvertiseSlide = new PartnerComponents.JalbeTor2023.Dashboard.SlideInfoViewModel(DashboardConfig.SliderTime);

            // Sizes come from whatever Width the base view model holds at construction time.
            CalculateSizeCarousel();
        }

        /// <summary>
        /// The first argument goes to AdvertiseSlide and the second to RecommendSlide, the reverse
        /// of how the properties are declared.
        /// </summary>
        public void UpdateParam(CarouselView advertiseCarouselView, CarouselView recommendCarouselView)
        {
            AdvertiseSlide.CarouselView = advertiseCarouselView;
            RecommendSlide.CarouselView = recommendCarouselView;
        }

        #endregion

        #region Private Methods

        void UpdateDataV5(GetSaleOffCodeV5Response response)
        {
            // Each promotion lands in exactly one place: highlighted ones in
            // PromotionHighLightList, the rest in the bonus list below.
            PromotionHighLightList.DataSet = response.PromotionList.Where(c => c.Highlight).Select(c =>
                                new PromotionItemViewModel(c)).ToObservableCollection();

            var dashboards = response.PromotionList.Where(c => !c.Highlight).Select(c => new DashboardBonusModel(c)).ToList();

            // Advertises can be null, and the null-conditional then yields null, which is why the
            // result is checked before appending.
            var advertiseDashboardModels = response.Advertises?.Where(model => model.Type == Type.SlideAdv)
                    .Select(c => new DashboardBonusModel(c))
                    .ToList();

            if (advertiseDashboardModels != null && advertiseDashboardModels.Any())
            {
                dashboards.AddRange(advertiseDashboardModels);
            }

            // Bonus entries keep their order: non-highlighted promotions first, then SlideAdv
            // advertises.
            DashboardBonus.DataSet = dashboards.ToObservableCollection();
            // Called after DashboardBonus is replaced so the width reflects the new items.
            CalcWidthPromotion();

            // Advertise type Advertise feeds RecommendSlide, Slide feeds AdvertiseSlide, and
            // SlideAdv went to the bonus list; advertises of other types are not shown here.
            RecommendSlide.DataSet = response.Advertises?.Where(model => model.Type == Type.Advertise)
                .Select(model => new PartnerComponents.JalbeTor2023.Dashboard.DashboardBonusViewModel(model))
                .ToObservableCollection();
            // Auto-sliding starts only with two or more items; for example, one item makes the
            // slide visible but not started, and zero or a null set hides it.
            if (RecommendSlide.DataSet != null && RecommendSlide.DataSet.Count > 1)
            {
                RecommendSlide.Start();
            }
            RecommendSlide.IsVisible = RecommendSlide.DataSet != null && RecommendSlide.DataSet.Count > 0;

            AdvertiseSlide.DataSet = response.Advertises?.Where(model => model.Type == Type.Slide)
                .Select(model => new PartnerComponents.JalbeTor2023.Dashboard.DashboardBonusViewModel(model))
                .ToObservableCollection();
            if (AdvertiseSlide.DataSet != null && AdvertiseSlide.DataSet.Count > 1)
            {
                AdvertiseSlide.Start();
            }
            AdvertiseSlide.IsVisible = AdvertiseSlide.DataSet != null && AdvertiseSlide.DataSet.Count > 0;
        }

        #endregion

        #region Protected Methods

        protected void CalculateSizeCarousel()
        {
            // Example: a Width of 380 gives both carousels a width of 360, the recommend carousel
            // a height of 180 (2:1) and the advertise carousel a height of 90 (4:1).
            RecommendSlide.CarouselWidth = Width - 20;
            RecommendSlide.CarouselHeight = RecommendSlide.CarouselWidth / 2f;
            AdvertiseSlide.CarouselWidth = Width - 20;
            AdvertiseSlide.CarouselHeight = AdvertiseSlide.CarouselWidth / 4f;
        }

        /// <summary>
        /// A tab update is treated like a fresh appearance for both slides.
        /// </summary>
        public override void OnTabUpdate()
        {
            base.OnTabUpdate();
            RecommendSlide.OnAppearView();
            AdvertiseSlide.OnAppearView();
        }

        public override void OnTabAppearView()
        {
            base.OnTabAppearView();
            RecommendSlide.OnAppearView();
            AdvertiseSlide.OnAppearView();
        }

        protected override async void GetData()
        {
            // Without a network this only shows the no-network state; the request below is still
            // sent.
            if (!Utils.IsNetConnected())
                new WaitViewViewModel().SetNotNetwork();

            // CompanyId falls back to 0 when the active booking has no company.
            GetSaleOffCodeV5Request request = new GetSaleOffCodeV5Request
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,

                CoordinateLat = ActiveBooked.SrcAddress.Lat,
                CoordinateLong = ActiveBooked.SrcAddress.Lng,

                ToCoordinateLat = ActiveBooked.DstAddress.Lat,
                ToCoordinateLong = ActiveBooked.DstAddress.Lng,

                SortType = 1,

                CompanyId = ActiveBooked.Company?.CompanyKey ?? 0
            };

            // A null response counts as an error, and the empty error handler leaves the current
            // dashboard data unchanged; UpdateDataV5 runs only for a non-null response.
            await new GetSaleOffCodeV5Controller()
                .OnSubscribe(request)
                .IsError(response => response == null)
                .OnError((i, response) =>
                {
                })
                .OnComplete(UpdateDataV5);
        }

        /// <summary>
        /// Mirrors the appear hooks so both slides are told the tab is no longer visible.
        /// </summary>
        public override void OnTabDisappearView()
        {
            base.OnTabDisappearView();
            RecommendSlide.OnDisappearView();
            AdvertiseSlide.OnDisappearView();
        }

        /// <summary>
        /// Tapping a highlighted item here goes straight to the home booking page.
        /// </summary>
        protected override void NextHomeBookingPageWhenHighLightTapped()
        {
            ShowHomeBookingPage();
        }

        /// <summary>
        /// The account action opens the account detail page through the shared navigation map.
        /// </summary>
        protected override void AccountExecute()
        {
            PageMap.NavigationNextPage.ShowAccountDetailPage();
        }

        #endregion
    }
}
