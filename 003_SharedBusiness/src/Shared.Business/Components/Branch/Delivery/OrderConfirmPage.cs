using Shared.Business.Resources;
using Shared.Core.Converter;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>
    /// The order form: addresses, receiver, goods, service, payment, promotion, total and the confirm button
    /// </summary>
    public partial class OrderConfirmPage
    {
        private void InitializeComponent()
        {
            BindingContext = new OrderConfirmPageViewModel();
            var money = new MoneyConverter();
            var form = new StackLayout { Padding = new Thickness(12), Spacing = 8 };

            form.Children.Add(Row("Property.SrcAddress.Text", "Property.SrcAddress.Command"));
            form.Children.Add(Row("Property.DstAddress.Text", "Property.DstAddress.Command"));
            form.Children.Add(Input("Property.RecvFullName"));
            form.Children.Add(Input("Property.RecvPhone"));
            var apartment = Row("Property.ApartmentNumber.Text", "Property.ApartmentNumber.Command");
            apartment.SetBinding(IsVisibleProperty, "Property.ApartmentNumber.IsVisible");
            form.Children.Add(apartment);
            form.Children.Add(Row("Property.GoodsType.Text", "Property.GoodsType.Command"));
            form.Children.Add(Row("Property.GoodsWeight.Text", "Property.GoodsWeight.Command"));
            form.Children.Add(Row("Property.GoodsPrice.Text", "Property.GoodsPrice.Command", money));
            form.Children.Add(Row("Property.DebtMoney.Text", "Property.DebtMoney.Command", money));
            form.Children.Add(Row("Property.ServiceType.Text", "Property.ServiceType.Command"));
            form.Children.Add(Row("Property.PaymentMethod.Text", "Property.PaymentMethod.Command"));
            form.Children.Add(Row("Property.OrderPromotionPrice.Text", "Property.OrderPromotionPrice.Command"));
            var driverNote = new Entry { Placeholder = Strings.OrderDriverNote };
            driverNote.SetBinding(Entry.TextProperty, "Property.DriverNote", BindingMode.TwoWay);
            form.Children.Add(driverNote);
            form.Children.Add(Row("Property.TotalAmount.Text", "Property.TotalAmount.Command", money));

            var accept = new Button { Text = Strings.BtnConfirm, TextColor = Color.White, BackgroundColor = Core.Resources.Colors.Primary };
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
                    { accept, 0, 1 }
                }
            };
        }

        private static Label Row(string textPath, string commandPath, IValueConverter converter = null)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(textPath, converter: converter));
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            label.GestureRecognizers.Add(tap);
            return label;
        }

        private static Entry Input(string path)
        {
            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, path + ".Text", BindingMode.TwoWay);
            entry.SetBinding(Entry.PlaceholderProperty, path + ".Placeholder");
            return entry;
        }
    }
}
