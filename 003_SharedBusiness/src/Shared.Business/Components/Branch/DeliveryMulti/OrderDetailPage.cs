/*
 * Builds the single-order screen in code, bound to a new OrderDetailPageViewModel. Detail labels
 * come from path lists through Text, each showing a Property item's Text while its IsVisible
 * holds. The three money items pass through MoneyConverter. The driver lines and the call button
 * share DriverInfo.IsVisible, and the cancel, accept and toolbar commands follow the view model.
 */
using Shared.Business.Resources;
using Shared.Core.Converter;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// One order: its addresses, receiver, goods, money, driver, and the cancel / accept buttons of its state
    /// </summary>
    public partial class OrderDetailPage
    {
        private void InitializeComponent()
        {
            BindingContext = new OrderDetailPageViewModel();
            var money = new MoneyConverter();
            var details = new StackLayout { Padding = new Thickness(12), Spacing = 8 };

            details.Children.Add(Text("Property.ShippingMark"));
            foreach (var path in new[]
                     {
                         "Property.SrcAddress", "Property.DstAddress", "Property.RecvFullName", "Property.RecvPhone",
                         "Property.ApartmentNumber", "Property.GoodsType", "Property.GoodsWeight", "Property.ServiceType",
                         "Property.PaymentMethod", "Property.OrderPromotionPrice", "Property.DriverNote", "Property.GoodsNote"
                     })
            {
                details.Children.Add(Text(path + ".Text", path + ".IsVisible"));
            }

            foreach (var path in new[] { "Property.GoodsPrice", "Property.DebtMoney", "Property.TotalAmount" })
            {
                details.Children.Add(Text(path + ".Text", path + ".IsVisible", money));
            }

            details.Children.Add(Text("DriverInfo.DriverName", "DriverInfo.IsVisible"));
            details.Children.Add(Text("DriverInfo.VehiclePlate", "DriverInfo.IsVisible"));
            var call = new Button();
            call.SetBinding(Button.TextProperty, "DriverInfo.DriverName");
            call.SetBinding(IsVisibleProperty, "DriverInfo.IsVisible");
            call.SetBinding(Button.CommandProperty, "DriverInfo.CallDriverCommand");
            details.Children.Add(call);

            var buttons = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(12, 0, 12, 12) };
            buttons.Children.Add(Action("CancelButton", Strings.OrderCancelBtn));
            buttons.Children.Add(Action("AcceptButton"));

            var viewDriver = new ToolbarItem();
            viewDriver.SetBinding(MenuItem.CommandProperty, "ToolbarItem.Command");
            ToolbarItems.Add(viewDriver);

            Content = new StackLayout
            {
                Children =
                {
                    new ScrollView { Content = details, VerticalOptions = LayoutOptions.FillAndExpand },
                    buttons
                }
            };
        }

        private static Label Text(string textPath, string visiblePath = null, IValueConverter converter = null)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(textPath, converter: converter));
            if (visiblePath != null)
            {
                label.SetBinding(IsVisibleProperty, visiblePath);
            }

            return label;
        }

        /// <summary>
        /// A button of the view model's state; its caption is the view model's text unless the page gives it one
        /// </summary>
        private static Button Action(string path, string caption = null)
        {
            var button = new Button { HorizontalOptions = LayoutOptions.FillAndExpand, Text = caption };
            // Only a captionless button binds Text, so the fixed cancel caption is never replaced
            // by the view model.
            if (caption == null)
            {
                button.SetBinding(Button.TextProperty, path + ".Text");
            }

            button.SetBinding(IsVisibleProperty, path + ".IsVisible");
            button.SetBinding(Button.CommandProperty, path + ".Command");
            return button;
        }
    }
}
