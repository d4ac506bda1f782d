/*
 * Builds one card of the GalteTix history list as an Expander. The header is a grid with the
 * vehicle icon over two rows, the destination, total fee, time line and an expand icon; the
 * content holds either a failed label or a detail grid, picked by IsStatusSuccess. Item bindings
 * read the history item, while the detail and collapse commands are bound through the fourth entry
 * of parentValues to the view model that owns the list. Bound and Visible add bindings to a label
 * and return it, so they nest.
 */
using Shared.Business.Resources;
using Shared.Core.Widget;
using Syncfusion.SfRating.XForms;
using Syncfusion.XForms.Border;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using CoreResources = Shared.Core.Resources;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    /// <summary>
    /// Builds one item of the GalteTix history list (the list's item template): a card whose header shows the
    /// vehicle type, destination, total fee and time, and whose expanded part shows the payment split, driver,
    /// plate and rating (or "failed"); a tap on the expanded part opens the detail.
    /// </summary>
    public class HistoryItemTemplateLoader
    {
        /// <summary>
        /// The history tab whose list the items are in.
        /// </summary>
        public HistoryTabViewGalteTix root;

        /// <summary>
        /// The template, the list and the layouts around it, outermost last.
        /// </summary>
        public object[] parentValues;

        public object LoadDataTemplate()
        {
            // The converters are read by key from the history tab's resources, so each key must
            // exist there when the template loads.
            var money = (IValueConverter)root.Resources["MoneyConverter"];
            var invert = (IValueConverter)root.Resources["InvertBooleanConverter"];
            var visiblePositive = (IValueConverter)root.Resources["VisiblePositiveNumberConverter"];
            var switchIcon = (IValueConverter)root.Resources["SwitchIconConverter"];
            // The item's own binding context is the history item, so list-level commands need this
            // outer element as their binding source.
            var viewModelSource = parentValues[3];

            // Three columns (icon auto, text star, fee auto) and two rows; the icon spans both
            // rows so the text and fee sit beside it.
            var header = new Grid { ColumnSpacing = 15 };
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var vehicle = new JImage { HeightRequest = 32, WidthRequest = 32 };
            vehicle.SetBinding(Image.SourceProperty, "ImageVehicleType");
            // The icon is tinted by the item's state colour, so one image serves every status.
            vehicle.SetBinding(JImage.TintColorProperty, "TextColorState");
            Grid.SetRowSpan(vehicle, 2);
            header.Children.Add(vehicle, 0, 0);
            header.Children.Add(Bound(new Label { FontAttributes = FontAttributes.Bold, MaxLines = 1 }, "ToAddress"), 1, 0);
            header.Children.Add(Bound(new Label { FontAttributes = FontAttributes.Bold, TextColor = CoreResources.Colors.Primary }, "TotalFee", money), 2, 0);
            var timeDisplay = new Span();
            timeDisplay.SetBinding(Span.TextProperty, "TimeDisplay");
            var timeGroup = new Span();
            timeGroup.SetBinding(Span.TextProperty, "TimeGroup");
            // The second header row reads as "TimeDisplay, TimeGroup" in italics under the
            // destination.
            header.Children.Add(new Label
            {
                FontAttributes = FontAttributes.Italic,
                FormattedText = new FormattedString { Spans = { timeDisplay, new Span { Text = ", " }, timeGroup } }
            }, 1, 1);
            var switchLabel = new JIcon { FontFamily = CoreResources.FontFamilyCore.FontAwesome5Solid, TextColor = CoreResources.Colors.Primary };
            // SwitchIconConverter turns IsExpanded into the open or closed icon glyph.
            switchLabel.SetBinding(Label.TextProperty, new Binding("IsExpanded", converter: switchIcon));
            header.Children.Add(switchLabel, 2, 1);

            var failed = new Label { Text = Strings.BookFail, FontAttributes = FontAttributes.Italic, TextColor = Colors.RedMain };
            // The failed label and the detail grid bind to the same flag in opposite ways, so only
            // one of the two shows in the shared cell.
            failed.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStatusSuccess", converter: invert));

            var detail = new Grid { RowSpacing = 0 };
            detail.SetBinding(VisualElement.IsVisibleProperty, "IsStatusSuccess");
            // Each payment row's caption and amount use the same converter on the same value, so
            // both hide together when that account paid nothing.
            detail.Children.Add(Visible(new Label { Text = Strings.PromotionAccount2 }, "PromotionAccountFee", visiblePositive), 2, 0);
            detail.Children.Add(Visible(Bound(new Label { TextColor = Colors.RedMain }, "PromotionAccountFee", money), "PromotionAccountFee", visiblePositive), 3, 0);
            detail.Children.Add(Visible(new Label { Text = Strings.MainAccount2 }, "MainAccountFee", visiblePositive), 2, 1);
            detail.Children.Add(Visible(Bound(new Label { TextColor = Colors.RedMain }, "MainAccountFee", money), "MainAccountFee", visiblePositive), 3, 1);
            detail.Children.Add(new Label { Text = Strings.Driver, FontAttributes = FontAttributes.Bold }, 0, 2);
            detail.Children.Add(Bound(new Label { FontAttributes = FontAttributes.Bold }, "HistoryParserOrder.NameDrive"), 1, 2);
            detail.Children.Add(new Label { Text = Strings.Vehicle }, 0, 3);
            detail.Children.Add(Bound(new Label(), "HistoryParserOrder.Plate"), 1, 3);
            detail.Children.Add(new Label { Text = Strings.Rating }, 0, 4);
            // The rating is disabled so its five stars only display the trip's rating.
            var rating = new SfRating { IsEnabled = false, ItemCount = 5 };
            rating.SetBinding(SfRating.ValueProperty, "HistoryParserOrder.Rating");
            detail.Children.Add(rating, 1, 4);

            var content = new Grid { Children = { failed, detail } };
            var detailTap = new TapGestureRecognizer();
            // A tap anywhere on the expanded part sends the history item itself (path ".") to
            // GoToDetailCommand.
            detailTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.GoToDetailCommand", source: viewModelSource));
            detailTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            content.GestureRecognizers.Add(detailTap);

            var expander = new Expander { Header = header, Content = content };
            expander.SetBinding(Expander.IsExpandedProperty, "IsExpanded");
            // Every toggle sends the item to CollapseOtherCommand.
            expander.SetBinding(Expander.CommandProperty, new Binding("BindingContext.CollapseOtherCommand", source: viewModelSource));
            expander.SetBinding(Expander.CommandParameterProperty, ".");

            // The expander sits in a white card with 15 rounded corners, 20 margin at the sides
            // and 10 above and below.
            return new Grid
            {
                Children =
                {
                    new SfBorder
                    {
                        BorderColor = Color.Transparent,
                        BackgroundColor = Color.White,
                        CornerRadius = new Thickness(15),
                        BorderWidth = 1,
                        Margin = new Thickness(20, 10),
                        Padding = 10,
                        Content = expander
                    }
                }
            };
        }

        private static Label Bound(Label label, string path, IValueConverter converter = null)
        {
            label.SetBinding(Label.TextProperty, new Binding(path, converter: converter));
            return label;
        }

        private static Label Visible(Label label, string path, IValueConverter converter)
        {
            label.SetBinding(VisualElement.IsVisibleProperty, new Binding(path, converter: converter));
            return label;
        }
    }
}
