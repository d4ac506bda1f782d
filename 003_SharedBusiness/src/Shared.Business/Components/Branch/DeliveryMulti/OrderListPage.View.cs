/*
 * Builds the order list page in code: three tab headers, a wait layout around a multi-select list,
 * and a bottom action bar, all bound to an OrderListViewModel.
 */
using Syncfusion.XForms.Border;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public partial class OrderListPage : Shared.Core.Widget.LfContentPage
    {
        /// <summary>
        /// The bottom bar's fourth column takes its width from AcceptButton.IsVisible through the
        /// cell-grid converter, with parameter "120".
        /// </summary>
        private void InitializeComponent()
        {
            var visibleWaitViewStateSuccessConverter = new Shared.Core.Converter.VisibleWaitViewStateSuccessConverter();
            var activeColorConverter = new Shared.Core.Converter.ActiveColorConverter();
            var stringNotEmptyConverter = new Shared.Core.Converter.StringNotEmptyConverter();
            var iconFontFamilyConverter = new Shared.Core.Converter.IconFontFamilyConverter();
            var borderActiveColorConverter = new Shared.Core.Converter.ActiveColorConverter
            {
                Active = Shared.Business.Resources.Colors.OrderSelectAll,
                InActive = Color.LightGray
            };
            var moneyConverter = new Shared.Core.Converter.MoneyConverter();
            var iconCheckSquareConverter = new Shared.Core.Converter.IconCheckSquareConverter();
            var visibilityCellGridConverter = new Shared.Core.Converter.VisibilityCellGridConverter();
            var badgeViewVisibleConverter = new Shared.Core.Converter.BadgeViewVisibleConverter();
            var invertBooleanConverter = new Shared.Core.Converter.InvertBooleanConverter();

            Resources = new ResourceDictionary
            {
                { "VisibleWaitViewStateSuccessConverter", visibleWaitViewStateSuccessConverter },
                { "ActiveColorConverter", activeColorConverter },
                { "StringNotEmptyConverter", stringNotEmptyConverter },
                { "IconFontFamilyConverter", iconFontFamilyConverter },
                { "BorderActiveColorConverter", borderActiveColorConverter },
                { "MoneyConverter", moneyConverter },
                { "IconCheckSquareConverter", iconCheckSquareConverter },
                { "VisibilityCellGridConverter", visibilityCellGridConverter },
                { "BadgeViewVisibleConverter", badgeViewVisibleConverter },
                { "InvertBooleanConverter", invertBooleanConverter }
            };
            BackgroundColor = Color.WhiteSmoke;
            Title = Shared.Business.Resources.Strings.MyShoppingCardTitle;

            var deleteToolbarItem = new Shared.Core.Widget.BindableToolbarItem();
            deleteToolbarItem.SetBinding(MenuItem.CommandProperty, "Property.DeleteButton.Command");
            deleteToolbarItem.SetBinding(Shared.Core.Widget.BindableToolbarItem.IsVisibleProperty, "Property.DeleteButton.IsVisible");
            deleteToolbarItem.SetBinding(MenuItem.IconImageSourceProperty, "Property.DeleteButton.IconImageSource");
            ToolbarItems.Add(deleteToolbarItem);

            BindingContext = new OrderListViewModel();

            var rootGrid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            // Tabs
            var tabGrid = new Grid
            {
                Padding = new Thickness(10, 5),
                BackgroundColor = Color.White,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(tabGrid, 0);

            var localTab = new StackLayout { Spacing = 0 };
            Grid.SetColumn(localTab, 0);
            var localTap = new TapGestureRecognizer();
            localTap.SetBinding(TapGestureRecognizer.CommandProperty, "TabLocalViewModel.Command");
            localTab.GestureRecognizers.Add(localTap);
            var localBorder = new SfBorder
            {
                BorderColor = Color.Transparent,
                BorderWidth = 1,
                WidthRequest = 32,
                HeightRequest = 32,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = new Thickness(16),
                Content = new Shared.Core.Widget.JIcon
                {
                    FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid,
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Text = "\uF07A",
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.White
                }
            };
            localBorder.SetBinding(SfBorder.BackgroundColorProperty, "TabLocalViewModel.TextColor");
            var localBadge = new Shared.Business.Form.BadgeView
            {
                WidthRequest = 16,
                HeightRequest = 16,
                BackgroundColor = Color.Red,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, -20, -15, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            localBadge.SetBinding(VisualElement.IsVisibleProperty, new Binding("TabLocalViewModel.Text", converter: badgeViewVisibleConverter));
            localBadge.SetValue(Frame.CornerRadiusProperty, 8f);
            localBadge.SetBinding(Shared.Business.Form.BadgeView.TextProperty, "TabLocalViewModel.Text");
            localTab.Children.Add(new Grid { Children = { localBorder, localBadge } });
            var localLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.Small,
                Text = Shared.Business.Resources.Strings.OrderTabNone,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            localLabel.SetBinding(Label.TextColorProperty, "TabLocalViewModel.TextColor");
            localTab.Children.Add(localLabel);
            tabGrid.Children.Add(localTab);

            var serverTab = new StackLayout { Spacing = 0 };
            Grid.SetColumn(serverTab, 1);
            var serverTap = new TapGestureRecognizer();
            serverTap.SetBinding(TapGestureRecognizer.CommandProperty, "TabServerViewModel.Command");
            serverTab.GestureRecognizers.Add(serverTap);
            var serverImage = new Shared.Core.Widget.JImage
            {
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 24,
                WidthRequest = 24,
                Source = Shared.Core.Resources.Images.IcMotorbikeType,
                VerticalOptions = LayoutOptions.Center
            };
            serverImage.SetValue(Shared.Core.Widget.JImage.TintColorProperty, Color.White);
            var serverBorder = new SfBorder
            {
                BorderColor = Color.Transparent,
                BorderWidth = 1,
                WidthRequest = 32,
                HeightRequest = 32,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = new Thickness(16),
                Content = serverImage
            };
            serverBorder.SetBinding(SfBorder.BackgroundColorProperty, "TabServerViewModel.TextColor");
            serverTab.Children.Add(serverBorder);
            var serverLabel = new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.Small,
                Text = Shared.Business.Resources.Strings.OrderTabPerform,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            serverLabel.SetBinding(Label.TextColorProperty, "TabServerViewModel.TextColor");
            serverTab.Children.Add(serverLabel);
            tabGrid.Children.Add(serverTab);

            var completeTab = new StackLayout { Spacing = 0 };
            Grid.SetColumn(completeTab, 2);
            var completeTap = new TapGestureRecognizer();
            completeTap.SetBinding(TapGestureRecognizer.CommandProperty, "TabCompleteViewModel.Command");
            completeTab.GestureRecognizers.Add(completeTap);
            var completeBorder = new SfBorder
            {
                BackgroundColor = Shared.Business.Resources.Colors.MenuIconInactive,
                BorderColor = Color.Transparent,
                BorderWidth = 1,
                WidthRequest = 32,
                HeightRequest = 32,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = new Thickness(16),
                Content = new Shared.Core.Widget.JIcon
                {
                    FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid,
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Text = "\uF21E",
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.White
                }
            };
            var completeBadge = new Shared.Business.Form.BadgeView
            {
                WidthRequest = 16,
                HeightRequest = 16,
                BackgroundColor = Color.Red,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, -20, -15, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            completeBadge.SetBinding(VisualElement.IsVisibleProperty, new Binding("TabCompleteViewModel.Text", converter: badgeViewVisibleConverter));
            completeBadge.SetValue(Frame.CornerRadiusProperty, 8f);
            completeBadge.SetBinding(Shared.Business.Form.BadgeView.TextProperty, "TabCompleteViewModel.Text");
            completeTab.Children.Add(new Grid { Children = { completeBorder, completeBadge } });
            completeTab.Children.Add(new Label
            {
                FontSize = Shared.Core.Resources.FontDimen.Small,
                Text = Shared.Business.Resources.Strings.OrderTabComplete,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Shared.Business.Resources.Colors.MenuIconInactive,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            });
            tabGrid.Children.Add(completeTab);
            rootGrid.Children.Add(tabGrid);

            // Order list
            var waitLayout = new Shared.Core.Widget.WaitLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(waitLayout, 1);
            waitLayout.SetBinding(Shared.Core.Widget.WaitLayout.StateProperty, "WaitState");

            var emptyView = new Grid
            {
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.WhiteSmoke
            };
            var emptyContent = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(16),
                RowSpacing = 10,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(192) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            var emptyImage = new Image
            {
                Source = Shared.Core.Resources.Images.IcNoResult,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 192,
                WidthRequest = 192
            };
            Grid.SetRow(emptyImage, 0);
            emptyContent.Children.Add(emptyImage);
            var emptyLabel = new Label
            {
                FontSize = 20,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(emptyLabel, 1);
            emptyLabel.SetBinding(Label.TextProperty, "Property.EmptyViewModel.Text");
            emptyContent.Children.Add(emptyLabel);
            var emptyButton = new Shared.Core.Widget.IconTextButton
            {
                HeightRequest = 40,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Shared.Core.Resources.Colors.Second
            };
            Grid.SetRow(emptyButton, 2);
            Grid.SetColumn(emptyButton, 0);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.IconTextProperty, "\uF217");
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.IconColorProperty, Color.White);
            emptyButton.SetValue(Frame.CornerRadiusProperty, 8f);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.IconSizeProperty, Shared.Core.Resources.FontDimen.MediumPlus);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.TextSizeProperty, Shared.Core.Resources.FontDimen.MediumPlus);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.TextProperty, Shared.Business.Resources.Strings.BtnAddCardContinue);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.TextColorProperty, Color.White);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.AllCapsProperty, true);
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.OrientationProperty, StackOrientation.Horizontal);
            emptyButton.SetBinding(Shared.Core.Widget.IconTextButton.CommandProperty, "Property.EmptyViewModel.Command");
            emptyButton.SetValue(Shared.Core.Widget.IconTextButton.TextAttributesProperty, FontAttributes.Bold);
            emptyContent.Children.Add(emptyButton);
            emptyView.Children.Add(emptyContent);
            waitLayout.SetValue(Shared.Core.Widget.WaitLayout.EmptyProperty, emptyView);

            var listView = new Syncfusion.ListView.XForms.SfListView
            {
                StyleId = "SfListViewName",
                AutoFitMode = Syncfusion.ListView.XForms.AutoFitMode.Height,
                SelectionBackgroundColor = Shared.Core.Resources.Colors.Primary,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                AllowSwiping = true
            };
            listView.SetBinding(Syncfusion.ListView.XForms.SfListView.ItemsSourceProperty, "DataSet");
            listView.SetBinding(Syncfusion.ListView.XForms.SfListView.TapCommandProperty, "ListViewTapCommand");
            listView.SetBinding(Syncfusion.ListView.XForms.SfListView.LoadMoreCommandParameterProperty, new Binding(".", source: listView));
            var itemTemplateLoader = new ItemTemplateLoader { root = this };
            var itemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { itemTemplate, listView, waitLayout, rootGrid, this };
            listView.ItemTemplate = itemTemplate;
            SfListViewName = listView;
            waitLayout.ContentView = listView;
            rootGrid.Children.Add(waitLayout);

            // Bottom bar
            var bottomGrid = new Grid
            {
                HeightRequest = 48,
                VerticalOptions = LayoutOptions.EndAndExpand,
                ColumnSpacing = 0,
                BackgroundColor = Shared.Business.Resources.Colors.OrderSelectAll,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(1) },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(bottomGrid, 2);
            bottomGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("WaitState", converter: visibleWaitViewStateSuccessConverter));
            var acceptColumn = new ColumnDefinition();
            acceptColumn.SetBinding(ColumnDefinition.WidthProperty, new Binding("Property.AcceptButton.IsVisible", converter: visibilityCellGridConverter, converterParameter: "120"));
            bottomGrid.ColumnDefinitions.Add(acceptColumn);

            var selectAllLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 3,
                Padding = new Thickness(8, 0)
            };
            Grid.SetColumn(selectAllLayout, 0);
            var selectAllTap = new TapGestureRecognizer();
            selectAllTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.SelectedAll.Command");
            selectAllLayout.GestureRecognizers.Add(selectAllTap);
            var selectAllIcon = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Shared.Core.Resources.FontDimen.MediumPlus,
                TextColor = Color.White
            };
            selectAllIcon.SetBinding(VisualElement.IsVisibleProperty, "Property.SelectedAll.IsVisible");
            selectAllIcon.SetBinding(Label.FontFamilyProperty, new Binding("Property.SelectedAll.IsChecked", converter: iconFontFamilyConverter));
            selectAllIcon.SetBinding(Label.TextProperty, new Binding("Property.SelectedAll.IsChecked", converter: iconCheckSquareConverter));
            selectAllLayout.Children.Add(selectAllIcon);
            var countSpan = new Span
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Shared.Core.Resources.FontDimen.MediumPlus
            };
            countSpan.SetBinding(Span.TextProperty, "Count");
            selectAllLayout.Children.Add(new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 1,
                TextColor = Color.White,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span
                        {
                            FontAttributes = FontAttributes.Bold,
                            FontSize = Shared.Core.Resources.FontDimen.MediumPlus,
                            Text = Shared.Business.Resources.Strings.MyShoppingCardSelectAll
                        },
                        new Span { FontAttributes = FontAttributes.Bold, FontSize = Shared.Core.Resources.FontDimen.MediumPlus, Text = "(" },
                        countSpan,
                        new Span { FontAttributes = FontAttributes.Bold, FontSize = Shared.Core.Resources.FontDimen.MediumPlus, Text = ")" }
                    }
                }
            });
            bottomGrid.Children.Add(selectAllLayout);

            var divider = new Shared.Core.Widget.VDivider { BackgroundColor = Color.White };
            Grid.SetColumn(divider, 1);
            bottomGrid.Children.Add(divider);

            var createOrderLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Shared.Core.Resources.Colors.Second
            };
            Grid.SetColumn(createOrderLayout, 2);
            createOrderLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Property.TotalMoney.IsVisible", converter: invertBooleanConverter));
            var createOrderTap = new TapGestureRecognizer();
            createOrderTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.AddCardButton.Command");
            createOrderLayout.GestureRecognizers.Add(createOrderTap);
            createOrderLayout.Children.Add(new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span
                        {
                            FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5ProLight,
                            Text = "\uF217",
                            FontSize = Shared.Core.Resources.FontDimen.MediumPlus
                        },
                        new Span { Text = " " },
                        new Span
                        {
                            Text = Shared.Business.Resources.Strings.BtnCreateOrder,
                            FontAttributes = FontAttributes.Bold,
                            FontSize = Shared.Core.Resources.FontDimen.MediumPlus
                        }
                    }
                }
            });
            bottomGrid.Children.Add(createOrderLayout);

            var totalMoneyLayout = new StackLayout { BackgroundColor = Shared.Core.Resources.Colors.Primary };
            Grid.SetColumn(totalMoneyLayout, 2);
            totalMoneyLayout.SetBinding(VisualElement.IsVisibleProperty, "Property.TotalMoney.IsVisible");
            var totalMoneyLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                MaxLines = 2,
                Margin = new Thickness(8, 0, 30, 0),
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = Shared.Core.Resources.FontDimen.MediumPlus
            };
            totalMoneyLabel.SetBinding(Label.TextProperty, new Binding("Property.TotalMoney.Text", converter: moneyConverter));
            totalMoneyLayout.Children.Add(totalMoneyLabel);
            bottomGrid.Children.Add(totalMoneyLayout);

            var acceptLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Shared.Core.Resources.Colors.Primary
            };
            Grid.SetColumn(acceptLayout, 3);
            acceptLayout.SetBinding(VisualElement.IsVisibleProperty, "Property.AcceptButton.IsVisible");
            var acceptTap = new TapGestureRecognizer();
            acceptTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.AcceptButton.Command");
            acceptLayout.GestureRecognizers.Add(acceptTap);
            var acceptTextSpan = new Span();
            acceptTextSpan.SetBinding(Span.TextProperty, "Property.AcceptButton.Text");
            acceptLayout.Children.Add(new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontSize = Shared.Core.Resources.FontDimen.MediumPlus,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = Shared.Business.Resources.Strings.BtnBuy },
                        new Span { Text = "(" },
                        acceptTextSpan,
                        new Span { Text = ")" }
                    }
                }
            });
            bottomGrid.Children.Add(acceptLayout);
            rootGrid.Children.Add(bottomGrid);

            Content = rootGrid;
        }
    }
}
