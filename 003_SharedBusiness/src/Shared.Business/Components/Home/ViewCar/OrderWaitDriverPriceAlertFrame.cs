/*
 * Shows the total of the active order as a white rounded row: a fixed "total amount" label on the
 * left and the red amount on the right. A tap anywhere on the frame runs showDetail. Update reads
 * the order from SessionStore.ActiveBooked and recomputes the total with its promotions, so it
 * must be called again whenever the order or promotion changes.
 */
using System;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.ViewCar
{
    /// <summary>
    /// The total of the active order; a tap shows its detail
    /// </summary>
    public class OrderWaitDriverPriceAlertFrame : JFrame
    {
        private readonly Label _totalPrice;

        public OrderWaitDriverPriceAlertFrame(Action showDetail)
        {
            CornerRadius = 10;
            Padding = new Thickness(12, 8);
            Margin = new Thickness(8, 0);
            BackgroundColor = Color.White;
            _totalPrice = new Label
            {
                TextColor = Business.Resources.Colors.RedMain,
                FontSize = FontDimen.Medium,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Label
                    {
                        // This text is set once, at construction, and is not refreshed later.
                        Text = Strings.OrderTotalAmount,
                        FontSize = FontDimen.Medium,
                        VerticalOptions = LayoutOptions.CenterAndExpand
                    },
                    _totalPrice
                }
            };
            var tap = new TapGestureRecognizer();
            // With a null showDetail, a tap does nothing.
            tap.Tapped += (sender, args) => showDetail?.Invoke();
            GestureRecognizers.Add(tap);
        }

        public void Update()
        {
            var orderTrip = SessionStore.ActiveBooked.OrderTrip;
            // With no active order, the total shown is a formatted 0. Before the first Update, the
            // amount label has no text.
            _totalPrice.Text = Utils.FormatMoneyByVnd(orderTrip?.GetTotalMoney(SessionStore.ActiveBooked.PromotionStore) ?? 0);
        }
    }
}
