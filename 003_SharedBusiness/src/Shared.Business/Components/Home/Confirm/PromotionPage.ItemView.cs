/*
 * Builds the card shown for one promotion, entirely in code, and leaves every displayed value to
 * bindings against the card's binding context. CreatePromotionItemView stacks a coloured header
 * holding the name above a body grid with five rows: money, code, expiry, applicable brands, and a
 * footer with remaining uses and a tappable action. Text and border colours follow IsApplicable
 * through value converters that GetConverter fetches by resource key, looking in the page's
 * resources before the application's. Each such key must be registered before the view is built,
 * or the lookup fails while the card is being created.
 */
using Shared.Business.Resources;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using FontDimen = Shared.Core.Resources.FontDimen;

namespace Shared.Business.Components.Home.Confirm
{
    public partial class PromotionPage : LfContentPage
    {
        /// <summary>
        /// Each call builds a new view tree with no data in it. All bindings use plain paths with
        /// no Source, so values appear only once the returned view's BindingContext is set to a
        /// promotion item.
        /// </summary>
        private View CreatePromotionItemView()
        {
            var border = new SfBorder
            {
                Margin = new Thickness(10, 5),
                BackgroundColor = Colors.White,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = new Thickness(10),
                Padding = new Thickness(0),
                BorderWidth = 1
            };
            // The border, header background, code text and max-money text all use
            // ActivePrimaryColorConverter on IsApplicable, so every accent on the card switches
            // together when applicability changes.
            border.SetBinding(SfBorder.BorderColorProperty, new Binding("IsApplicable", converter: GetConverter("ActivePrimaryColorConverter")));

            var rootGrid = new Grid
            {
                RowSpacing = 5,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Row 0 holds the header and row 1 holds the body. Both rows are Auto, so the card's
            // height is the sum of their contents.
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Header with the promotion name
            var headerFrame = new JFrame
            {
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10)
            };
            Grid.SetRow(headerFrame, 0);
            // This binding matches the border's, which keeps the header fill the same colour as
            // the card outline.
            headerFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsApplicable", converter: GetConverter("ActivePrimaryColorConverter")));

            var nameLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = FontDimen.Medium
            };
            // The name is limited to two lines and cut at the tail, so a long name cannot push the
            // body down further.
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
            headerFrame.Content = nameLabel;
            rootGrid.Children.Add(headerFrame);

            // Body with the promotion details
            var bodyFrame = new JFrame
            {
                CornerRadius = 10f,
                Padding = new Thickness(0),
                Margin = new Thickness(2)
            };
            Grid.SetRow(bodyFrame, 1);
            // The border width is set through the bindable property with SetValue rather than an
            // initializer.
            bodyFrame.SetValue(JFrame.BorderWidthProperty, 2);

            var bodyGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0
            };
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var codeRow = new RowDefinition();
            // The code row's height comes from IsDisplay through VisibilityGridStarConverter
            // instead of Auto. codeGrid's IsVisible is bound to the same flag below, so the row
            // and its content must be changed together.
            codeRow.SetBinding(RowDefinition.HeightProperty, new Binding("IsDisplay", converter: GetConverter("VisibilityGridStarConverter")));
            bodyGrid.RowDefinitions.Add(codeRow);
            // Rows 2, 3 and 4 hold the expiry, brands and footer. The SetRow calls below (money 0,
            // code 1, expiry 2, brands 3, footer 4) depend on this order.
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Money row
            var moneyGrid = new Grid
            {
                Padding = new Thickness(10, 0, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(moneyGrid, 0);
            // The three Auto columns hold the title, the amount and the optional maximum, each
            // sized to its text.
            moneyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            moneyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            moneyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var moneyTitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                FontSize = FontDimen.SmallPlus,
                Text = Strings.PromotionCodeSaleItemMoney
            };
            Grid.SetColumn(moneyTitleLabel, 0);
            moneyGrid.Children.Add(moneyTitleLabel);

            var moneyLabel = new Label
            {
                FontSize = FontDimen.SmallPlus,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(moneyLabel, 1);
            // The amount uses a separate red-based converter, so it is coloured differently from
            // the other accents when applicable.
            moneyLabel.SetBinding(Label.TextColorProperty, new Binding("IsApplicable", converter: GetConverter("ActiveRedColorConverter")));
            moneyLabel.SetBinding(Label.TextProperty, new Binding("MoneyStr"));
            moneyGrid.Children.Add(moneyLabel);

            var maxMoneyLabel = new Label
            {
                FontSize = FontDimen.Small,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(maxMoneyLabel, 2);
            maxMoneyLabel.SetBinding(Label.TextColorProperty, new Binding("IsApplicable", converter: GetConverter("ActivePrimaryColorConverter")));
            // The maximum-amount label is shown only when HasMaxMoney is true. Its Auto column
            // then measures to no width, and the amount stays directly after the title.
            maxMoneyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasMaxMoney"));
            maxMoneyLabel.SetBinding(Label.TextProperty, new Binding("MaxMoneyStr"));
            moneyGrid.Children.Add(maxMoneyLabel);
            bodyGrid.Children.Add(moneyGrid);

            // Code row
            var codeGrid = new Grid
            {
                Padding = new Thickness(10, 0, 0, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(codeGrid, 1);
            // Hides the whole code block when IsDisplay is false, matching the bound height of row
            // 1.
            codeGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDisplay"));
            codeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            codeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var codeTitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                FontSize = FontDimen.SmallPlus,
                Text = Strings.PromotionCode
            };
            Grid.SetColumn(codeTitleLabel, 0);
            codeGrid.Children.Add(codeTitleLabel);

            var codeLabel = new Label
            {
                FontSize = FontDimen.SmallPlus,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(codeLabel, 1);
            codeLabel.SetBinding(Label.TextColorProperty, new Binding("IsApplicable", converter: GetConverter("ActivePrimaryColorConverter")));
            codeLabel.SetBinding(Label.TextProperty, new Binding("Code"));
            codeGrid.Children.Add(codeLabel);
            bodyGrid.Children.Add(codeGrid);

            // Expiry date row
            var expireLabel = new Label
            {
                Padding = new Thickness(10, 0, 0, 0),
                TextColor = Color.Black,
                FontSize = FontDimen.Small,
                FontAttributes = FontAttributes.None,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(expireLabel, 2);
            // The expiry text is shown only when HaveExpireDate is true. The row is Auto, so it
            // takes no height while hidden.
            expireLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HaveExpireDate"));
            expireLabel.SetBinding(Label.TextProperty, new Binding("ExpDate"));
            bodyGrid.Children.Add(expireLabel);

            // Applicable brands row
            var brandGrid = new Grid
            {
                Padding = new Thickness(10, 0, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(brandGrid, 3);
            brandGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            brandGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            brandGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // The Star column gets the remaining width. The brand chip still stays 120 wide at the
            // start of that column because of its WidthRequest and Start alignment.
            brandGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var brandTitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                FontSize = FontDimen.SmallPlus,
                Text = Strings.ApplicableBrand
            };
            Grid.SetColumn(brandTitleLabel, 0);
            brandGrid.Children.Add(brandTitleLabel);

            var brandNameFrame = new JFrame
            {
                Opacity = 0.8,
                BackgroundColor = Shared.Core.Resources.Colors.Primary,
                CornerRadius = 8f,
                WidthRequest = 120,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 25,
                Padding = new Thickness(0)
            };
            Grid.SetRow(brandNameFrame, 0);
            Grid.SetColumn(brandNameFrame, 1);
            // The chip is shown only when StringNotEmptyConverter accepts BrandName. Its border
            // width is zeroed next, so the chip is a plain filled pill.
            brandNameFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("BrandName", converter: GetConverter("StringNotEmptyConverter")));
            brandNameFrame.SetValue(JFrame.BorderWidthProperty, 0);

            var brandNameLabel = new Label
            {
                HeightRequest = 25,
                Padding = new Thickness(0),
                MaxLines = 1,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            brandNameLabel.SetBinding(Label.TextProperty, new Binding("BrandName"));
            brandNameFrame.Content = brandNameLabel;
            brandGrid.Children.Add(brandNameFrame);

            // The brand list lays out three items per row at a fixed item size of 25, for example
            // seven brands fill three item rows. Its own scrolling is off, so its bound
            // HeightRequest alone decides how many brands are visible inside the card.
            var brandListView = new SfListView
            {
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                Orientation = Syncfusion.ListView.XForms.Orientation.Vertical,
                ItemSize = 25,
                IsScrollingEnabled = false,
                ItemSpacing = new Thickness(3),
                LayoutManager = new GridLayout { SpanCount = 3 },
                ItemTemplate = new DataTemplate(CreateBrandItemView)
            };
            Grid.SetColumn(brandListView, 0);
            // The list sits in row 1 and spans both columns, so it runs under the title and the
            // chip at full width.
            Grid.SetColumnSpan(brandListView, 2);
            Grid.SetRow(brandListView, 1);
            // The horizontal padding of 10 lines the brand items up with the left padding of 10
            // used by the other body rows.
            brandListView.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(10, 0));
            // The height is derived from the number of brands by ListHeightRequestConverter.
            // Because scrolling is disabled, a height smaller than the items would clip brands.
            brandListView.SetBinding(VisualElement.HeightRequestProperty, new Binding("BrandList.Count", converter: GetConverter("ListHeightRequestConverter")));
            // The list is hidden when ListNotEmptyConverter rejects BrandList, so an empty list
            // takes no space in the Auto brand row.
            brandListView.SetBinding(VisualElement.IsVisibleProperty, new Binding("BrandList", converter: GetConverter("ListNotEmptyConverter")));
            brandListView.SetBinding(SfListView.ItemsSourceProperty, new Binding("BrandList"));
            brandGrid.Children.Add(brandListView);
            bodyGrid.Children.Add(brandGrid);

            // Remaining uses and action row
            var footerGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(footerGrid, 4);
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // The Auto column fits the remaining-uses badge. The Star column takes the rest, where
            // EndAndExpand pushes the action button to the right edge.
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var remainFrame = new JFrame
            {
                Margin = new Thickness(10, 5, 0, 8),
                BackgroundColor = Colors.ColorGrayLight,
                CornerRadius = 2f,
                Padding = new Thickness(5, 2)
            };
            Grid.SetColumn(remainFrame, 0);

            var remainLabel = new Label
            {
                FontSize = FontDimen.Small,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            // The badge text uses its own red/white converter on IsApplicable against the light
            // grey badge background.
            remainLabel.SetBinding(Label.TextColorProperty, new Binding("IsApplicable", converter: GetConverter("ActiveRedWhiteColorConverter")));
            remainLabel.SetBinding(Label.TextProperty, new Binding("RemainUser"));
            remainFrame.Content = remainLabel;
            footerGrid.Children.Add(remainFrame);

            var actionFrame = new JFrame
            {
                Padding = new Thickness(10, 5),
                Margin = new Thickness(0, 0, 10, 5),
                CornerRadius = 2f,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(actionFrame, 1);
            // The action button is shown only for applicable promotions, so an item that isn't
            // applicable offers no tap target.
            actionFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsApplicable"));
            actionFrame.SetValue(JFrame.BorderWidthProperty, 2);
            // The button's border and its label text (below) both bind TextColorPromotion, which
            // keeps the outline and the text the same colour.
            actionFrame.SetBinding(JFrame.BorderColorProperty, new Binding("TextColorPromotion"));

            var tapGesture = new TapGestureRecognizer();
            // The command is resolved from the item's context. No CommandParameter is set, so the
            // command receives null and must identify the promotion from its own state.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("TapPromotionCommand"));
            actionFrame.GestureRecognizers.Add(tapGesture);

            var actionLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = FontDimen.Small
            };
            actionLabel.SetBinding(Label.TextColorProperty, new Binding("TextColorPromotion"));
            actionLabel.SetBinding(Label.TextProperty, new Binding("StrPromotion"));
            actionFrame.Content = actionLabel;
            footerGrid.Children.Add(actionFrame);
            bodyGrid.Children.Add(footerGrid);

            // The pieces are attached from the inside out. The returned border is the root of the
            // card.
            bodyFrame.Content = bodyGrid;
            rootGrid.Children.Add(bodyFrame);
            border.Content = rootGrid;
            return border;
        }

        /// <summary>
        /// Converters are resolved once per binding, each time a card is built. The result is cast
        /// directly, so a resource under the key that is not an IValueConverter raises an
        /// InvalidCastException.
        /// </summary>
        private IValueConverter GetConverter(string key)
        {
            // The page's own resources are checked first, so a converter defined on the page takes
            // precedence over an application-wide one with the same key.
            if (Resources.TryGetValue(key, out var value))
            {
                return (IValueConverter)value;
            }
            // Falls back to the application dictionary. Its indexer throws when the key is missing
            // there too, which aborts building the card.
            return (IValueConverter)Application.Current.Resources[key];
        }
    }
}
