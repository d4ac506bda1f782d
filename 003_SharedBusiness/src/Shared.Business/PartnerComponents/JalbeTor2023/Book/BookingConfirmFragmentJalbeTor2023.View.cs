/*
 * Builds a three-row map overlay in code, with a marker and location button over the map, a
 * company and vehicle card, and a booking panel bound to a new view model.
 */
using FFImageLoading.Forms;
using Shared.Business.Components.Home.Main;
using Shared.Business.Converter;
using Shared.Business.Form;
using Shared.Core.Converter;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using BusinessColors = Shared.Business.Resources.Colors;
using CoreColors = Shared.Core.Resources.Colors;
using FontDimen = Shared.Core.Resources.FontDimen;
using FontFamilyCore = Shared.Core.Resources.FontFamilyCore;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    public partial class BookingConfirmFragmentJalbeTor2023: MainGrid
    {
        /// <summary>
        /// The booking button and the not-supported notice share row 4, and Property.IsSupport and
        /// its inverse show only one of them at a time.
        /// </summary>
        private void InitializeComponent()
        {
            var invertBooleanConverter = new InvertBooleanConverter();
            var emptyTo0KConverter = new EmptyTo0KConverter();
            var visibilityCellGridConverter = new VisibilityCellGridConverter();
            var isValidPromotionConverter = new IsValidPromotionConverter();
            var stringNotEmptyConverter = new StringNotEmptyConverter();

            Resources = new ResourceDictionary
            {
                { "InvertBooleanConverter", invertBooleanConverter },
                { "EmptyTo0KConverter", emptyTo0KConverter },
                { "VisibilityCellGridConverter", visibilityCellGridConverter },
                { "IsValidPromotionConverter", isValidPromotionConverter },
                { "StringNotEmptyConverter", stringNotEmptyConverter }
            };
            InputTransparent = true;
            CascadeInputTransparent = false;
            BindingContext = new BookingConfirmFragmentJalbeTor2023ViewModel();

            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Marker in the middle of the map
            var centerMarker = new JImage
            {
                Source = Images.IcMarkerStart,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(centerMarker, 0);
            centerMarker.SetBinding(JImage.TintColorProperty, "CenterMarkerViewModel.TintColor");
            centerMarker.SetBinding(VisualElement.IsVisibleProperty, "CenterMarkerViewModel.IsVisible");
            Children.Add(centerMarker);

            // My location button
            var myLocationButton = new MapButton
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(15, 0),
                Size = 30d
            };
            Grid.SetRow(myLocationButton, 0);
            myLocationButton.SetValue(MapButton.IconColorProperty, CoreColors.Primary);
            myLocationButton.SetValue(MapButton.FontFamilyProperty, FontFamilyCore.FontAwesome5ProLight);
            myLocationButton.SetValue(MapButton.IconTextProperty, "\uF601");
            var myLocationTap = new TapGestureRecognizer();
            myLocationTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.MyLocationViewModel.Command");
            myLocationButton.GestureRecognizers.Add(myLocationTap);
            Children.Add(myLocationButton);

            // Company and vehicle type
            var companyFrame = new JFrame
            {
                Margin = new Thickness(8, 8, 8, 0),
                BackgroundColor = Color.White,
                CornerRadius = 10,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 5)
            };
            Grid.SetRow(companyFrame, 1);
            companyFrame.SetBinding(VisualElement.IsVisibleProperty, "Property.IsSupport");
            var companyFrameTap = new TapGestureRecognizer();
            companyFrameTap.Tapped += TapGestureRecognizer_OnTapped;
            companyFrame.GestureRecognizers.Add(companyFrameTap);

            var companyGrid = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0
            };
            companyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            companyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var favoriteCompanyGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(favoriteCompanyGrid, 0);
            Grid.SetColumn(favoriteCompanyGrid, 0);
            favoriteCompanyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            favoriteCompanyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            favoriteCompanyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var favoriteCompanyTap = new TapGestureRecognizer();
            favoriteCompanyTap.SetBinding(TapGestureRecognizer.CommandProperty, "FavoriteCompanyModel.Command");
            favoriteCompanyGrid.GestureRecognizers.Add(favoriteCompanyTap);

            var favoriteCompanyImage = new CachedImage
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                DownsampleToViewSize = false,
                WidthRequest = 28,
                HeightRequest = 28,
                LoadingPlaceholder = Images.LogoAbout,
                ErrorPlaceholder = Images.LogoAbout
            };
            Grid.SetRow(favoriteCompanyImage, 0);
            Grid.SetColumn(favoriteCompanyImage, 0);
            favoriteCompanyImage.SetBinding(CachedImage.SourceProperty, "FavoriteCompanyModel.Source");
            favoriteCompanyGrid.Children.Add(favoriteCompanyImage);

            var favoriteCompanyTextGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(favoriteCompanyTextGrid, 0);
            Grid.SetColumn(favoriteCompanyTextGrid, 1);
            favoriteCompanyTextGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var favoriteCompanyDescRow = new RowDefinition();
            favoriteCompanyDescRow.SetBinding(RowDefinition.HeightProperty,
                new Binding("FavoriteCompanyModel.Desc", converter: visibilityCellGridConverter));
            favoriteCompanyTextGrid.RowDefinitions.Add(favoriteCompanyDescRow);

            var favoriteCompanyName = new Label
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = CoreColors.Primary,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = FontDimen.MediumPlus
            };
            Grid.SetRow(favoriteCompanyName, 0);
            favoriteCompanyName.SetBinding(Label.TextProperty, "FavoriteCompanyModel.Text");
            favoriteCompanyTextGrid.Children.Add(favoriteCompanyName);

            var favoriteCompanyDesc = new Label
            {
                FontAttributes = FontAttributes.Italic,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = FontDimen.Small,
                TextColor = BusinessColors.TextColorGray,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(favoriteCompanyDesc, 1);
            favoriteCompanyDesc.SetBinding(Label.TextProperty, "FavoriteCompanyModel.Desc");
            favoriteCompanyDesc.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("FavoriteCompanyModel.Desc", converter: stringNotEmptyConverter));
            favoriteCompanyTextGrid.Children.Add(favoriteCompanyDesc);

            favoriteCompanyGrid.Children.Add(favoriteCompanyTextGrid);
            companyGrid.Children.Add(favoriteCompanyGrid);

            var vehicleTypeGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(vehicleTypeGrid, 0);
            Grid.SetColumn(vehicleTypeGrid, 1);
            vehicleTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            vehicleTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            vehicleTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var vehicleTypeTap = new TapGestureRecognizer();
            vehicleTypeTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.ShowVehicleTypes");
            vehicleTypeGrid.GestureRecognizers.Add(vehicleTypeTap);

            var vehicleImage = new CachedImageExtend
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                DownsampleToViewSize = true,
                WidthRequest = 28,
                HeightRequest = 28
            };
            Grid.SetColumn(vehicleImage, 0);
            vehicleImage.SetBinding(CachedImage.SourceProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleImage");
            vehicleImage.SetBinding(CachedImageExtend.TintColorProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.TintColor");
            vehicleImage.SetBinding(CachedImage.ErrorCommandProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.ErrorCommand");
            vehicleTypeGrid.Children.Add(vehicleImage);

            var vehicleName = new Label
            {
                FontSize = FontDimen.Medium,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = CoreColors.Primary,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetRow(vehicleName, 0);
            Grid.SetColumn(vehicleName, 1);
            vehicleName.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleName");
            vehicleTypeGrid.Children.Add(vehicleName);

            var vehicleArrow = new Label
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                Text = "\uF063",
                TextColor = CoreColors.Primary,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(vehicleArrow, 0);
            Grid.SetColumn(vehicleArrow, 2);
            vehicleTypeGrid.Children.Add(vehicleArrow);

            companyGrid.Children.Add(vehicleTypeGrid);
            companyFrame.Content = companyGrid;
            Children.Add(companyFrame);

            // Booking panel
            var bookingPanelGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(bookingPanelGrid, 2);
            bookingPanelGrid.SizeChanged += OnSizeChanged;
            bookingPanelGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var bookingFrame = new JFrame
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(10),
                CornerRadius = 8,
                InputTransparent = true,
                CascadeInputTransparent = false,
                BackgroundColor = Color.White
            };
            Grid.SetRow(bookingFrame, 0);

            var bookingGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            for (var i = 0; i < 6; i++)
            {
                bookingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            // Addresses
            var addressGrid = new Grid
            {
                RowSpacing = 0,
                Padding = new Thickness(10, 5)
            };
            Grid.SetRow(addressGrid, 0);
            addressGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            addressGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
            addressGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            var secondDividerRow = new RowDefinition();
            secondDividerRow.SetBinding(RowDefinition.HeightProperty,
                new Binding("Property.DstAddressVm2.IsVisible", converter: visibilityCellGridConverter, converterParameter: "15"));
            addressGrid.RowDefinitions.Add(secondDividerRow);
            var secondAddressRow = new RowDefinition();
            secondAddressRow.SetBinding(RowDefinition.HeightProperty,
                new Binding("Property.DstAddressVm2.IsVisible", converter: visibilityCellGridConverter, converterParameter: "30"));
            addressGrid.RowDefinitions.Add(secondAddressRow);

            var srcAddress = new AddressLayoutV2
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(srcAddress, 0);
            srcAddress.SetValue(AddressLayoutV2.LeftIconSizeProperty, 20d);
            srcAddress.SetValue(AddressLayoutV2.TextColorProperty, CoreColors.Primary);
            srcAddress.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreColors.Primary);
            srcAddress.SetValue(AddressLayoutV2.LeftIconProperty, "\uF2BD");
            srcAddress.SetValue(AddressLayoutV2.FontSizeProperty, FontDimen.SmallPlus);
            srcAddress.SetBinding(AddressLayoutV2.TextProperty, "Property.SrcAddressVm.Text");
            srcAddress.SetValue(AddressLayoutV2.RightIconColorProperty, CoreColors.Primary);
            srcAddress.SetValue(AddressLayoutV2.RightIconProperty, "\uF002");
            srcAddress.SetValue(AddressLayoutV2.IsVisibleRightProperty, true);
            srcAddress.SetBinding(AddressLayoutV2.RightCommandProperty, "Property.SrcAddressVm.RightCommand");
            srcAddress.SetBinding(AddressLayoutV2.CommandProperty, "Property.SrcAddressVm.Command");
            addressGrid.Children.Add(srcAddress);

            var firstDivider = new AddressDivider { HeightRequest = 15 };
            Grid.SetRow(firstDivider, 1);
            addressGrid.Children.Add(firstDivider);

            var dstAddress = new AddressLayoutV2
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(dstAddress, 2);
            dstAddress.SetValue(AddressLayoutV2.LeftIconOverColorProperty, Color.White);
            dstAddress.SetBinding(AddressLayoutV2.LeftIconOverProperty, "Property.DstAddressVm.LeftIconOver");
            dstAddress.SetValue(AddressLayoutV2.LeftIconOverSizeProperty, 13d);
            dstAddress.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreColors.Second);
            dstAddress.SetBinding(AddressLayoutV2.LeftIconProperty, "Property.DstAddressVm.LeftIcon");
            dstAddress.SetValue(AddressLayoutV2.LeftIconSizeProperty, 22d);
            dstAddress.SetValue(AddressLayoutV2.TextColorProperty, BusinessColors.JalbeTorColorGray);
            dstAddress.SetValue(AddressLayoutV2.FontSizeProperty, FontDimen.SmallPlus);
            dstAddress.SetBinding(AddressLayoutV2.TextProperty, "Property.DstAddressVm.Text");
            dstAddress.SetBinding(AddressLayoutV2.CommandProperty, "Property.DstAddressVm.Command");
            dstAddress.SetBinding(AddressLayoutV2.RightIconProperty, "Property.DstAddressVm.RightIcon");
            dstAddress.SetBinding(AddressLayoutV2.IsVisibleRightProperty, "Property.DstAddressVm.IsVisibleRight");
            dstAddress.SetBinding(AddressLayoutV2.RightCommandProperty, "Property.DstAddressVm.RightCommand");
            addressGrid.Children.Add(dstAddress);

            var secondDivider = new AddressDivider { HeightRequest = 15 };
            Grid.SetRow(secondDivider, 3);
            secondDivider.SetBinding(VisualElement.IsVisibleProperty, "Property.DstAddressVm2.IsVisible");
            addressGrid.Children.Add(secondDivider);

            var dstAddress2 = new AddressLayoutV2
            {
                Margin = new Thickness(0, 5, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(dstAddress2, 4);
            dstAddress2.SetValue(AddressLayoutV2.LeftIconOverProperty, "2");
            dstAddress2.SetValue(AddressLayoutV2.LeftIconOverColorProperty, Color.White);
            dstAddress2.SetValue(AddressLayoutV2.LeftIconOverSizeProperty, 12d);
            dstAddress2.SetBinding(VisualElement.IsVisibleProperty, "Property.DstAddressVm2.IsVisible");
            dstAddress2.SetValue(AddressLayoutV2.LeftIconColorProperty, CoreColors.Second);
            dstAddress2.SetValue(AddressLayoutV2.LeftIconProperty, "\uF041");
            dstAddress2.SetValue(AddressLayoutV2.RightIconProperty, "\uF00D");
            dstAddress2.SetValue(AddressLayoutV2.LeftIconSizeProperty, 22d);
            dstAddress2.SetValue(AddressLayoutV2.FontSizeProperty, FontDimen.SmallPlus);
            dstAddress2.SetValue(AddressLayoutV2.TextColorProperty, BusinessColors.JalbeTorColorGray);
            dstAddress2.SetBinding(AddressLayoutV2.TextProperty, "Property.DstAddressVm2.Text");
            dstAddress2.SetBinding(AddressLayoutV2.CommandProperty, "Property.DstAddressVm2.Command");
            dstAddress2.SetValue(AddressLayoutV2.IsVisibleRightProperty, true);
            dstAddress2.SetBinding(AddressLayoutV2.RightCommandProperty, "Property.DstAddressVm2.RightCommand");
            addressGrid.Children.Add(dstAddress2);

            bookingGrid.Children.Add(addressGrid);

            // Payment, promotion and utilities
            var optionsGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(20, 10, 10, 10),
                ColumnSpacing = 0
            };
            Grid.SetRow(optionsGrid, 3);
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var paymentGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 10
            };
            paymentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            paymentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var paymentTap = new TapGestureRecognizer();
            paymentTap.SetBinding(TapGestureRecognizer.CommandProperty, "PaymentMethodCommand");
            paymentGrid.GestureRecognizers.Add(paymentTap);

            var paymentIconStack = new StackLayout { Spacing = 0 };
            Grid.SetColumn(paymentIconStack, 0);
            Grid.SetRow(paymentIconStack, 0);
            paymentIconStack.Children.Add(new Label
            {
                FontSize = 17,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = CoreColors.Primary,
                Text = "\uF2E8",
                FontFamily = FontFamilyCore.FontAwesome5ProLight
            });
            paymentGrid.Children.Add(paymentIconStack);

            var paymentTitle = new Label
            {
                FontSize = FontDimen.MediumMinus,
                Text = Strings.BookPaymentTitle,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = BusinessColors.JalbeTorColorGray,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(paymentTitle, 1);
            paymentGrid.Children.Add(paymentTitle);
            optionsGrid.Children.Add(paymentGrid);

            var extrasGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                ColumnSpacing = 8
            };
            Grid.SetColumn(extrasGrid, 1);
            extrasGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            extrasGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var promotionGrid = new Grid { ColumnSpacing = 4 };
            Grid.SetColumn(promotionGrid, 0);
            promotionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            promotionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var promotionTap = new TapGestureRecognizer();
            promotionTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfirmBookingProperty.PromotionViewModel.Command");
            promotionGrid.GestureRecognizers.Add(promotionTap);

            var promotionIcon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF06B",
                FontSize = 13,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(promotionIcon, 0);
            promotionIcon.SetBinding(Label.TextColorProperty, "ConfirmBookingProperty.PromotionViewModel.TextColor");
            promotionIcon.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("ConfirmBookingProperty.PromotionViewModel.Model", converter: isValidPromotionConverter));
            promotionGrid.Children.Add(promotionIcon);

            var promotionText = new Label
            {
                FontSize = FontDimen.MediumMinus,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(promotionText, 1);
            promotionText.SetBinding(Label.TextColorProperty, "ConfirmBookingProperty.PromotionViewModel.TextColor");
            promotionText.SetBinding(Label.TextProperty, "ConfirmBookingProperty.PromotionViewModel.Text");
            promotionGrid.Children.Add(promotionText);
            extrasGrid.Children.Add(promotionGrid);

            var utilitiesGrid = new Grid { ColumnSpacing = 0 };
            Grid.SetColumn(utilitiesGrid, 1);
            utilitiesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            utilitiesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(36) });
            var utilitiesTap = new TapGestureRecognizer();
            utilitiesTap.SetBinding(TapGestureRecognizer.CommandProperty, "UtilitiesViewModel.Command");
            utilitiesGrid.GestureRecognizers.Add(utilitiesTap);

            var utilitiesDivider = new VDivider
            {
                BackgroundColor = BusinessColors.JalbeTorColorGray,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(utilitiesDivider, 0);
            utilitiesGrid.Children.Add(utilitiesDivider);

            var utilitiesIcon = new Label
            {
                FontSize = 20,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Padding = new Thickness(0, 2, 0, 0),
                TextColor = BusinessColors.JalbeTorColorGray,
                Text = "\uF39B",
                FontFamily = FontFamilyCore.FontAwesome5ProLight
            };
            Grid.SetColumn(utilitiesIcon, 1);
            utilitiesGrid.Children.Add(utilitiesIcon);
            extrasGrid.Children.Add(utilitiesGrid);

            optionsGrid.Children.Add(extrasGrid);
            bookingGrid.Children.Add(optionsGrid);

            // Price and booking button
            var bookingBorder = new SfBorder
            {
                Margin = new Thickness(10, 5),
                CornerRadius = new Thickness(16),
                HasShadow = false,
                Padding = new Thickness(8),
                BorderColor = Color.Transparent,
                BackgroundColor = BusinessColors.BookingButton
            };
            Grid.SetRow(bookingBorder, 4);
            bookingBorder.SetBinding(VisualElement.IsVisibleProperty, "Property.IsSupport");

            var bookingButtonGrid = new Grid { Margin = new Thickness(8, 0, 0, 0) };
            bookingButtonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            bookingButtonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var priceStack = new StackLayout { Spacing = 0 };
            var totalTitleStack = new StackLayout { Spacing = 0 };
            totalTitleStack.Children.Add(new Label
            {
                Text = Strings.BookTotalAmountMoney,
                TextColor = Color.White,
                FontSize = FontDimen.MediumMinus
            });
            priceStack.Children.Add(totalTitleStack);

            var priceValueStack = new StackLayout
            {
                Padding = new Thickness(30, 0, 0, 0),
                Spacing = 0
            };
            var priceEstimate = new Label
            {
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = FontDimen.BodyPlus
            };
            priceEstimate.SetBinding(Label.TextProperty,
                new Binding("ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate", converter: emptyTo0KConverter));
            priceValueStack.Children.Add(priceEstimate);

            var originPrice = new Label
            {
                TextColor = Color.LightGray,
                FontSize = FontDimen.SmallPlus,
                TextDecorations = TextDecorations.Strikethrough
            };
            originPrice.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.OriginPrice");
            originPrice.SetBinding(VisualElement.IsVisibleProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.ShowOriginPrice");
            priceValueStack.Children.Add(originPrice);
            priceStack.Children.Add(priceValueStack);
            bookingButtonGrid.Children.Add(priceStack);

            var bookingButtonBorder = new SfBorder
            {
                Margin = new Thickness(8, 0, 0, 0),
                CornerRadius = new Thickness(16),
                HasShadow = false,
                BorderColor = Color.Transparent,
                BackgroundColor = BusinessColors.GalteTixOrange
            };
            Grid.SetColumn(bookingButtonBorder, 1);
            var bookingButtonTap = new TapGestureRecognizer();
            bookingButtonTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.BookingButton.Command");
            bookingButtonBorder.GestureRecognizers.Add(bookingButtonTap);

            var bookingButtonText = new Label
            {
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(16, 0),
                TextTransform = TextTransform.Uppercase,
                FontSize = FontDimen.BodyPlus
            };
            bookingButtonText.SetBinding(Label.TextProperty, "Property.BookingButton.Text");
            bookingButtonBorder.Content = bookingButtonText;
            bookingButtonGrid.Children.Add(bookingButtonBorder);

            bookingBorder.Content = bookingButtonGrid;
            bookingGrid.Children.Add(bookingBorder);

            // Area not supported
            var notSupportGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(notSupportGrid, 4);
            notSupportGrid.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Property.IsSupport", converter: invertBooleanConverter));
            notSupportGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            notSupportGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var notSupportDivider = new HDivider();
            Grid.SetRow(notSupportDivider, 0);
            notSupportGrid.Children.Add(notSupportDivider);

            var notSupportTitle = new Label
            {
                Text = Strings.TitleNotSupport,
                TextColor = Color.Crimson,
                FontAttributes = FontAttributes.Bold,
                Padding = new Thickness(20, 5, 10, 5),
                FontSize = FontDimen.MediumPlus
            };
            Grid.SetRow(notSupportTitle, 1);
            notSupportGrid.Children.Add(notSupportTitle);
            bookingGrid.Children.Add(notSupportGrid);

            // Route notification
            var routeNotificationGrid = new Grid
            {
                ColumnSpacing = 10,
                Padding = new Thickness(20, 5, 10, 5)
            };
            Grid.SetRow(routeNotificationGrid, 5);
            routeNotificationGrid.SetBinding(VisualElement.IsVisibleProperty, "Property.RouteNotification.IsVisible");
            routeNotificationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            routeNotificationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var routeNotificationIcon = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                Text = "\uF071",
                TextColor = CoreColors.Primary,
                FontSize = 15
            };
            Grid.SetColumn(routeNotificationIcon, 0);
            routeNotificationGrid.Children.Add(routeNotificationIcon);

            var routeNotificationText = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = BusinessColors.JalbeTorColorGray,
                FontAttributes = FontAttributes.Italic,
                FontSize = FontDimen.Small
            };
            Grid.SetColumn(routeNotificationText, 1);
            routeNotificationText.SetBinding(Label.TextProperty, "Property.RouteNotification.Text");
            routeNotificationGrid.Children.Add(routeNotificationText);
            bookingGrid.Children.Add(routeNotificationGrid);

            bookingFrame.Content = bookingGrid;
            bookingPanelGrid.Children.Add(bookingFrame);
            Children.Add(bookingPanelGrid);
        }
    }
}
