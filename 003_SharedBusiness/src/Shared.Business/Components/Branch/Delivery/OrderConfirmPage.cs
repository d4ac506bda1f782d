/*
 * Builds the order form in code and binds it to a new OrderConfirmPageViewModel. Most lines come
 * from Row, which binds a caption-and-value line's text, visibility and tap command under one
 * view-model path. Input makes editable entries, and Value is the right-aligned label that Row
 * reuses. The form scrolls in the grid's first row, and the add-to-cart and confirm buttons sit in
 * the auto-sized second row.
 */
using Shared.Business.Resources;
using Shared.Core.Converter;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>
    /// The order form: addresses, receiver (with the contact picker), goods, service, payment, promotion, total, and the
    /// add-to-cart and confirm buttons
    /// </summary>
    public partial class OrderConfirmPage
    {
        private void InitializeComponent()
        {
            BindingContext = new OrderConfirmPageViewModel();
            var money = new MoneyConverter();
            var form = new StackLayout { Padding = new Thickness(12), Spacing = 8 };

            form.Children.Add(Row(null, "Property.SrcAddress"));
            form.Children.Add(Row(null, "Property.DstAddress"));
            form.Children.Add(new Label { Text = Strings.ConfirmOrderRecvTitle });
            form.Children.Add(Input("Property.RecvFullName.Text", Strings.ConfirmOrderRecvFullNameHolder));
            var contact = new Label { Text = "\uF2B9" };
            var pick = new TapGestureRecognizer();
            pick.SetBinding(TapGestureRecognizer.CommandProperty, "OpenContactCommand");
            contact.GestureRecognizers.Add(pick);
            form.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { Input("Property.RecvPhone.Text", Strings.ConfirmOrderRecvPhoneHolder), contact }
            });
            form.Children.Add(Input("Property.ApartmentNumber.Text", Strings.ConfirmOrderRecvApartmentNumberHolder, "Property.ApartmentNumber.IsVisible"));
            form.Children.Add(Row(Strings.ConfirmOrderRecvGoodsTypeHolder, "Property.GoodsType"));
            form.Children.Add(Row(Strings.ConfirmOrderRecvWeightHolder, "Property.GoodsWeight", format: Strings.KgFormat));
            form.Children.Add(Row(Strings.ConfirmOrderRecvGoodsMoney, "Property.GoodsPrice", money));
            form.Children.Add(Row(Strings.ConfirmOrderRecvTempMoney, "Property.DebtMoney", money));
            var service = Row(Strings.ConfirmOrderRecvServiceType, "Property.ServiceType");
            service.Children.Add(Value("Property.ServiceType.SecondText"));
            form.Children.Add(service);
            form.Children.Add(Row(Strings.ConfirmOrderRecvPaymentMethod, "Property.PaymentMethod"));
            form.Children.Add(Row(Strings.ConfirmOrderPromotion, "Property.OrderPromotionPrice"));
            form.Children.Add(Input("Property.GoodsNote", Strings.ConfirmOrderRecvGoodsNoteHolder));
            form.Children.Add(Input("Property.DriverNote", Strings.OrderDriverNote));
            var total = Row(Strings.ConfirmOrderRecvTotalMoney, "Property.TotalAmount", money);
            total.Children.Insert(1, Value("Property.TotalAmount.Title"));
            form.Children.Add(total);

            var addCard = new Button { HorizontalOptions = LayoutOptions.FillAndExpand };
            addCard.SetBinding(Button.TextProperty, "AddCardButton.Text");
            addCard.SetBinding(IsVisibleProperty, "AddCardButton.IsVisible");
            addCard.SetBinding(Button.CommandProperty, "AddCardButton.Command");
            var accept = new Button
            {
                Text = Strings.BtnConfirm, TextColor = Color.White, BackgroundColor = Core.Resources.Colors.Primary,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            accept.SetBinding(Button.CommandProperty, "AcceptCommand");

            Content = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                },
                Children =
                {
                    new ScrollView { Content = form },
                    { new StackLayout { Orientation = StackOrientation.Horizontal, Children = { addCard, accept } }, 0, 1 }
                }
            };
        }

        /// <summary>
        /// A tappable row: its caption and the view model's text; shown while the view model is visible
        /// </summary>
        private static StackLayout Row(string caption, string path, IValueConverter converter = null, string format = null)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            if (caption != null)
            {
                row.Children.Add(new Label { Text = caption });
            }

            // Row appends ".Text", ".IsVisible" and ".Command", so each path must name an object
            // with all three. For example, "Property.GoodsWeight" shows
            // "Property.GoodsWeight.Text" formatted by KgFormat.
            row.Children.Add(Value(path + ".Text", converter, format));
            row.SetBinding(IsVisibleProperty, path + ".IsVisible");
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, path + ".Command");
            row.GestureRecognizers.Add(tap);
            return row;
        }

        private static Label Value(string path, IValueConverter converter = null, string format = null)
        {
            var label = new Label { HorizontalOptions = LayoutOptions.EndAndExpand };
            label.SetBinding(Label.TextProperty, new Binding(path, converter: converter, stringFormat: format));
            return label;
        }

        private static Entry Input(string path, string placeholder, string visiblePath = null)
        {
            var entry = new Entry { Placeholder = placeholder };
            // Two-way binding, so the typed receiver name, phone and notes flow back into the view
            // model.
            entry.SetBinding(Entry.TextProperty, path, BindingMode.TwoWay);
            if (visiblePath != null)
            {
                entry.SetBinding(IsVisibleProperty, visiblePath);
            }

            return entry;
        }
    }
}
