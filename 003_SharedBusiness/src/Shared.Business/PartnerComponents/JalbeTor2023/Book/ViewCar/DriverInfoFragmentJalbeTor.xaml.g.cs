using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book.ViewCar {
    
    
    public partial class DriverInfoFragmentJalbeTor {
        
        private DataTemplate CreateDriverItemTemplate() {
            return new DataTemplate(() => {
                var item = new Grid {
                    RowSpacing = 0d,
                    Margin = new Thickness(0d, 4d, 0d, 0d)
                };
                item.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                item.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                item.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1d) });

                var header = new Grid { RowSpacing = 0d };
                header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d) });
                header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var nameSpan = new Span();
                nameSpan.SetBinding(Span.TextProperty, "Name");
                var amountSpan = new Span();
                amountSpan.SetBinding(Span.TextProperty, "Amount");
                var nameText = new FormattedString();
                nameText.Spans.Add(nameSpan);
                nameText.Spans.Add(new Span { Text = "(" });
                nameText.Spans.Add(amountSpan);
                nameText.Spans.Add(new Span { Text = ")" });

                var nameLabel = new Label {
                    FontSize = Shared.Core.Resources.FontDimen.Medium,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = Shared.Business.Resources.Colors.GalteTixColorGray,
                    FormattedText = nameText
                };
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 0);
                header.Children.Add(nameLabel);

                var divider = new Shared.Core.Widget.VDivider {
                    HeightRequest = 20d,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Shared.Business.Resources.Colors.GalteTixColorGray
                };
                Grid.SetRow(divider, 0);
                Grid.SetColumn(divider, 1);
                header.Children.Add(divider);

                var totalLabel = new Label {
                    TextColor = Shared.Business.Resources.Colors.GalteTixColorGray,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1
                };
                Grid.SetRow(totalLabel, 0);
                Grid.SetColumn(totalLabel, 2);
                totalLabel.SetBinding(Label.TextProperty, new Binding("TotalPrice", converter: FindMoneyConverter()));
                header.Children.Add(totalLabel);

                item.Children.Add(header);

                var detailsLabel = new Label {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontSize = Shared.Core.Resources.FontDimen.Small,
                    MaxLines = 2,
                    TextColor = Shared.Business.Resources.Colors.TextColorGray,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(detailsLabel, 1);
                detailsLabel.SetBinding(Label.TextProperty, "Details");
                item.Children.Add(detailsLabel);

                return item;
            });
        }

        private IValueConverter FindMoneyConverter() {
            if (Resources != null && Resources.TryGetValue("MoneyConverter", out var local))
                return (IValueConverter)local;
            return (IValueConverter)Application.Current.Resources["MoneyConverter"];
        }
    }
}
