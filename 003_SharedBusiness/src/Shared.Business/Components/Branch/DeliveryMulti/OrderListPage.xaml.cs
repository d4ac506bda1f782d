/*
 * Builds, entirely in code, the card view for one order row and wraps that builder in a data
 * template. Every displayed value is bound to a property path on the row item, such as CheckBox,
 * IconVehicle, Price, Status, SrcAddress, DstAddress, DebtMoney, WeightName,
 * VehiclePlateDisplayStr and DriverName. The view therefore holds no order state of its own.
 * Converters are looked up by key while each card is built, in the page's resources first and then
 * the application's. Taps on the header and on the call button run commands on the binding context
 * of the element named SfListViewName, passing the row item or the driver's phone.
 */
using System;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.XForms.Border;
using Shared.Core.UI;
using Shared.Business.Resources;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Shared.Core.Helper;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class OrderListPage : LfContentPage
    {
        //-------------------------------------------------------------------------------------------
        #region Contructor
        public OrderListPage()
        {
            // The title is set before InitializeComponent, so a Title assigned in the page's XAML
            // would replace this value.
            Title = Strings.MyOrder;
            InitializeComponent();
        }
        #endregion

        //-------------------------------------------------------------------------------------------
        #region Order item template
        private DataTemplate CreateOrderItemTemplate()
        {
            // The template keeps a delegate rather than a built view, so CreateOrderItemView runs
            // again each time the list realizes a row and every row gets its own view tree.
            return new DataTemplate(CreateOrderItemView);
        }

        /// <summary>
        /// Resolves a converter by resource key. The page's own dictionary takes precedence over
        /// the application's when both define the same key.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            // If the page has the key but its value is not an IValueConverter, the "as" cast
            // yields null and returns at once, so the application dictionary is not consulted for
            // that key.
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value as IValueConverter;
            // The null-conditional operator covers the case where no Application instance exists,
            // such as when the view is built outside a running app.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            // A missing key gives null. A Binding given a null converter passes the source value
            // through unconverted.
            return null;
        }

        /// <summary>
        /// Builds the card as root StackLayout (5 padding on every side), then the SfBorder card,
        /// then a three-row grid. The rows hold the header (50 high), a 1-high divider and the
        /// auto-sized details. The binding context is not set here, so every Binding below resolves
        /// against whatever item the list assigns to the returned view.
        /// </summary>
        internal View CreateOrderItemView()
        {
            var root = new StackLayout { Padding = new Thickness(5, 5, 5, 5) };

            // Only the border colour of the card is data-driven. Background, width, corner radius
            // and padding are fixed.
            var card = new SfBorder
            {
                BackgroundColor = Color.White,
                BorderWidth = 1,
                CornerRadius = new Thickness(10),
                Padding = new Thickness(5)
            };
            // The card outline follows CheckBox.IsChecked through the BorderActiveColorConverter
            // resource, so checking or unchecking an order restyles its whole card.
            card.SetBinding(SfBorder.BorderColorProperty, new Binding("CheckBox.IsChecked", converter: FindConverter("BorderActiveColorConverter")));

            // Row heights 50, 1 and Auto match the header's HeightRequest of 50 and the divider's
            // single unit. Changing one without the other clips or gaps the card.
            var content = new Grid();
            content.RowDefinitions.Add(new RowDefinition { Height = 50 });
            content.RowDefinitions.Add(new RowDefinition { Height = 1 });
            content.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Header: selection mark, vehicle icon, service name, price and status
            var header = new Grid { ColumnSpacing = 0, Padding = new Thickness(8, 0), HeightRequest = 50 };
            // The header has three columns: a bound-width selection column, an Auto column for the
            // vehicle badge and a Star column that takes the remaining width for the text block.
            Grid.SetRow(header, 0);
            var checkColumn = new ColumnDefinition();
            // The selection column's width is converted from CheckBox.IsVisible with the string
            // "24" as converter parameter. checkIcon's own visibility is bound to the same flag,
            // so the column and the icon change together.
            checkColumn.SetBinding(ColumnDefinition.WidthProperty, new Binding("CheckBox.IsVisible", converter: FindConverter("VisibilityCellGridConverter"), converterParameter: "24"));
            header.ColumnDefinitions.Add(checkColumn);
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var selectTap = new TapGestureRecognizer();
            // The cell's binding context is the order item, not the page model. Using the element
            // named SfListViewName as source is what lets the binding reach the command on that
            // element's BindingContext.
            selectTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectedOneCommand", source: SfListViewName));
            // The "." path passes the whole row item as the command parameter, so the handler
            // learns which order was tapped.
            selectTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            header.GestureRecognizers.Add(selectTap);

            var checkIcon = new JIcon
            {
                FontSize = Shared.Core.Resources.FontDimen.MediumPlus,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Colors.OrderSelectAll
            };
            Grid.SetColumn(checkIcon, 0);
            // Font family and text are both derived from CheckBox.IsChecked by two separate
            // converters. Both have to agree for the glyph to render in the right font.
            checkIcon.SetBinding(Label.FontFamilyProperty, new Binding("CheckBox.IsChecked", converter: FindConverter("IconFontFamilyConverter")));
            checkIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("CheckBox.IsVisible"));
            checkIcon.SetBinding(Label.TextProperty, new Binding("CheckBox.IsChecked", converter: FindConverter("IconCheckSquareConverter")));
            header.Children.Add(checkIcon);

            // A 40 by 40 border holds a 32 by 32 image, leaving 4 units between image and outline
            // on each side. The outline and the image tint share IconVehicle.IconColor.
            var vehicleBorder = new SfBorder
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BorderWidth = 1,
                CornerRadius = new Thickness(24),
                HeightRequest = 40,
                WidthRequest = 40
            };
            Grid.SetColumn(vehicleBorder, 1);
            vehicleBorder.SetBinding(SfBorder.BorderColorProperty, new Binding("IconVehicle.IconColor"));
            var vehicleImage = new JImage
            {
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 32,
                WidthRequest = 32,
                VerticalOptions = LayoutOptions.Center
            };
            vehicleImage.SetBinding(Image.SourceProperty, new Binding("IconVehicle.Source"));
            vehicleImage.SetBinding(JImage.TintColorProperty, new Binding("IconVehicle.IconColor"));
            vehicleBorder.Content = vehicleImage;
            header.Children.Add(vehicleBorder);

            // The text block is a 2x2 grid. Row 0 has the service name in the Star column and the
            // price in the Auto column, and row 1 has the status across both columns.
            var info = new Grid
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                RowSpacing = 0,
                Margin = new Thickness(8, 0)
            };
            Grid.SetColumn(info, 2);
            info.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            info.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            info.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            info.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var serviceLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Shared.Core.Resources.FontDimen.Medium,
                TextColor = Color.Black,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center
            };
            // No column is set, so the label stays in column 0. Its tail truncation to one line
            // keeps a long service name from pushing the price out of the Auto column.
            Grid.SetRow(serviceLabel, 0);
            serviceLabel.SetBinding(Label.TextProperty, new Binding("ServiceName"));
            info.Children.Add(serviceLabel);

            var priceLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontSize = Shared.Core.Resources.FontDimen.Medium,
                TextColor = Colors.OrderSelectAll,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(priceLabel, 0);
            Grid.SetColumn(priceLabel, 1);
            // Price visibility is bound separately from its text, so an order can hide its price
            // while Price.Text still holds a value.
            priceLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Price.IsVisible"));
            // Price.Text goes through the MoneyConverter resource before display. If that key is
            // absent, the raw text is shown.
            priceLabel.SetBinding(Label.TextProperty, new Binding("Price.Text", converter: FindConverter("MoneyConverter")));
            info.Children.Add(priceLabel);

            var statusLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.Medium,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(statusLabel, 1);
            Grid.SetColumn(statusLabel, 0);
            // Spanning both columns lets the status use the width under the price as well.
            Grid.SetColumnSpan(statusLabel, 2);
            statusLabel.SetBinding(Label.TextColorProperty, new Binding("Status.TextColor"));
            statusLabel.SetBinding(Label.TextProperty, new Binding("Status.Text"));
            info.Children.Add(statusLabel);

            header.Children.Add(info);
            content.Children.Add(header);

            // The 15-unit side margins inset the divider from the card edges. Row 1 of the outer
            // grid is exactly 1 high to hold it.
            var divider = new HDivider { Margin = new Thickness(15, 0) };
            Grid.SetRow(divider, 1);
            content.Children.Add(divider);

            // Details: addresses, cash on delivery, weight, vehicle and driver
            var details = new StackLayout
            {
                Padding = new Thickness(0),
                Spacing = 6,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(8, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Details stack vertically with 6 units between entries: source address, destination
            // address, a cash and weight line, then the driver block.
            Grid.SetRow(details, 2);

            var sourceGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0
            };
            // Each detail line uses a fixed 24-unit icon column and a Star text column, so the
            // texts of all lines start at the same x position.
            sourceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 24 });
            sourceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // Source and destination icons share a glyph, font and size and differ only in colour
            // (Primary against Second).
            var sourceIcon = new JIcon
            {
                FontSize = 19,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                Text = "\uF3C5",
                TextColor = Shared.Core.Resources.Colors.Primary,
                HorizontalOptions = LayoutOptions.Center,
                FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid
            };
            sourceGrid.Children.Add(sourceIcon);
            // Addresses may wrap to two lines before being cut with an ellipsis at the tail.
            var sourceLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                TextColor = Colors.Address,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(sourceLabel, 1);
            sourceLabel.SetBinding(Label.TextProperty, new Binding("SrcAddress.Text"));
            sourceGrid.Children.Add(sourceLabel);
            details.Children.Add(sourceGrid);

            var destinationGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0
            };
            // Only the destination line has a visibility binding. The source address line is
            // always shown.
            destinationGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("DstAddress.IsVisible"));
            destinationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 24 });
            destinationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var destinationIcon = new JIcon
            {
                FontSize = 19,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = "\uF3C5",
                TextColor = Shared.Core.Resources.Colors.Second,
                FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid
            };
            destinationGrid.Children.Add(destinationIcon);
            var destinationLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                TextColor = Colors.Address,
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(destinationLabel, 1);
            destinationLabel.SetBinding(Label.TextProperty, new Binding("DstAddress.Text"));
            destinationGrid.Children.Add(destinationLabel);
            details.Children.Add(destinationGrid);

            // The Star column holds the cash line and the Auto column holds the weight, so the
            // weight keeps its natural width and the cash text absorbs any shortfall by
            // truncating.
            var moneyGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0
            };
            moneyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            moneyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var codGrid = new Grid { ColumnSpacing = 0 };
            Grid.SetColumn(codGrid, 0);
            codGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 24 });
            codGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // The icon sits inside a StackLayout that has no column set, so it lands in column 0,
            // the 24-unit icon column.
            var codIconHolder = new StackLayout();
            var codIcon = new JIcon
            {
                FontSize = 15,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = "\uF4C0",
                TextColor = Shared.Core.Resources.Colors.Second,
                FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid
            };
            codIconHolder.Children.Add(codIcon);
            codGrid.Children.Add(codIconHolder);

            var codLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(codLabel, 1);
            // The label text has three spans: the localized MyOrderCod string, a literal ": "
            // separator, then the bound debt amount in bold with its own bound colour.
            var codText = new FormattedString();
            codText.Spans.Add(new Span { TextColor = Colors.Address, Text = Strings.MyOrderCod });
            codText.Spans.Add(new Span { TextColor = Colors.Address, Text = ": " });
            // Only this span carries bindings. The two fixed spans keep the Address colour
            // whatever the debt state is.
            var debtSpan = new Span { FontAttributes = FontAttributes.Bold };
            debtSpan.SetBinding(Span.TextColorProperty, new Binding("DebtMoney.TextColor"));
            debtSpan.SetBinding(Span.TextProperty, new Binding("DebtMoney.Text"));
            codText.Spans.Add(debtSpan);
            codLabel.FormattedText = codText;
            codGrid.Children.Add(codLabel);
            moneyGrid.Children.Add(codGrid);

            // EndAndExpand pushes the weight group to the right edge of its Auto column.
            var weightGrid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetColumn(weightGrid, 1);
            weightGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 24 });
            weightGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var weightIcon = new JIcon
            {
                FontSize = 15,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5ProLight,
                Text = "\uF5CD",
                TextColor = Shared.Core.Resources.Colors.Primary
            };
            weightGrid.Children.Add(weightIcon);
            var weightLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                MaxLines = 1,
                TextColor = Colors.Address,
                FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(weightLabel, 1);
            weightLabel.SetBinding(Label.TextProperty, new Binding("WeightName"));
            weightGrid.Children.Add(weightLabel);
            moneyGrid.Children.Add(weightGrid);
            details.Children.Add(moneyGrid);

            // The driver block is a 2x2 grid. Column 0 holds the plate line (row 0) above the
            // driver name line (row 1), and column 1 holds the call button spanning both rows.
            var driverGrid = new Grid { RowSpacing = 0 };
            driverGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            driverGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            driverGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            driverGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var plateGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0
            };
            Grid.SetRow(plateGrid, 0);
            Grid.SetColumn(plateGrid, 0);
            // The plate line is shown or hidden by converting VehiclePlateDisplayStr through
            // StringNotEmptyConverter, and it also displays that same string.
            plateGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("VehiclePlateDisplayStr", converter: FindConverter("StringNotEmptyConverter")));
            plateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 24 });
            plateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var plateImage = new JImage
            {
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 15,
                WidthRequest = 15,
                VerticalOptions = LayoutOptions.Center
            };
            // This reuses the header's IconVehicle source and tint at 15 by 15, so the plate line
            // repeats the vehicle glyph in small.
            plateImage.SetBinding(Image.SourceProperty, new Binding("IconVehicle.Source"));
            plateImage.SetBinding(JImage.TintColorProperty, new Binding("IconVehicle.IconColor"));
            plateGrid.Children.Add(plateImage);
            var plateLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                TextColor = Colors.Address,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(plateLabel, 1);
            plateLabel.SetBinding(Label.TextProperty, new Binding("VehiclePlateDisplayStr"));
            plateGrid.Children.Add(plateLabel);
            driverGrid.Children.Add(plateGrid);

            var driverNameGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0
            };
            Grid.SetRow(driverNameGrid, 1);
            Grid.SetColumn(driverNameGrid, 0);
            // The name line and the call button below bind visibility to the same DriverName path
            // and converter, so they appear and disappear together.
            driverNameGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("DriverName", converter: FindConverter("StringNotEmptyConverter")));
            driverNameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 24 });
            driverNameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var driverIcon = new JIcon
            {
                FontSize = 15,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = "\uF007",
                TextColor = Shared.Core.Resources.Colors.Primary,
                FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid
            };
            driverNameGrid.Children.Add(driverIcon);
            var driverLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                TextColor = Colors.Address,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(driverLabel, 1);
            driverLabel.SetBinding(Label.TextProperty, new Binding("DriverName"));
            driverNameGrid.Children.Add(driverLabel);
            driverGrid.Children.Add(driverNameGrid);

            // Setting row 0 with a span of 2 centres the call button vertically against both the
            // plate and the name lines.
            var callGrid = new Grid
            {
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(callGrid, 0);
            Grid.SetRowSpan(callGrid, 2);
            Grid.SetColumn(callGrid, 1);
            // Visibility depends only on DriverName. The phone passed to the command comes from a
            // different path, ScheduleOrder.DriverInfo.Phone.
            callGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("DriverName", converter: FindConverter("StringNotEmptyConverter")));
            callGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            callGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // A two-row grid stacks the round icon above the caption. The tap recognizer is
            // attached to the grid, so tapping either part triggers the call.
            var callButton = new Grid { RowSpacing = 0 };
            callButton.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            callButton.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            var callTap = new TapGestureRecognizer();
            // As with the header tap, the command is taken from the list element's binding context
            // rather than from the order item.
            callTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.CallDriverCommand", source: SfListViewName));
            // The parameter is the phone read through ScheduleOrder.DriverInfo on the item. A null
            // anywhere along that path makes the parameter null.
            callTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("ScheduleOrder.DriverInfo.Phone"));
            callButton.GestureRecognizers.Add(callTap);

            // A corner radius of 10 is half of the 20 by 20 size, which draws the frame as a
            // circle.
            var callFrame = new JFrame
            {
                HeightRequest = 20,
                WidthRequest = 20,
                CornerRadius = 10f,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(callFrame, 0);
            // Border colour and width are set through their bindable properties directly, with
            // fixed values rather than bindings.
            callFrame.SetValue(JFrame.BorderColorProperty, Shared.Core.Resources.Colors.Primary);
            callFrame.SetValue(JFrame.BorderWidthProperty, 1);
            var callIcon = new JIcon
            {
                FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF10B",
                Color = Shared.Core.Resources.Colors.Primary,
                FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            callFrame.Content = callIcon;
            callButton.Children.Add(callFrame);

            // The caption is the localized BtnCallDriver string, placed in row 1 under the icon.
            var callLabel = new Label
            {
                Text = Strings.BtnCallDriver,
                TextColor = Shared.Core.Resources.Colors.Primary,
                FontSize = Shared.Core.Resources.FontDimen.Small,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(callLabel, 1);
            callButton.Children.Add(callLabel);

            callGrid.Children.Add(callButton);
            driverGrid.Children.Add(callGrid);
            details.Children.Add(driverGrid);

            // The assembly runs inside out: details into row 2 of the content grid, the grid into
            // the card, and the card into the padded root.
            content.Children.Add(details);
            card.Content = content;
            root.Children.Add(card);
            // The root StackLayout, not the card, is returned, so the 5-unit padding spaces
            // consecutive rows apart in the list.
            return root;
        }
        #endregion
    }
}
