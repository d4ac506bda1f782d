/*
 * Lays out the driver popup in a rounded white frame bound to a new
 * OrderDriverInfoDetailViewModel. Tapping the phone runs CallDriverCommand, and the top label's
 * tap goes to TapGestureRecognizer_OnTapped.
 */
using System;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>
    /// The driver of an order: name, phone (a tap calls), vehicle, state and time
    /// </summary>
    public partial class OrderDriverInfoDetailPage
    {
        private void InitializeComponent()
        {
            BindingContext = new OrderDriverInfoDetailViewModel();
            var avatar = new JImage { WidthRequest = 60, HeightRequest = 60 };
            avatar.SetBinding(Image.SourceProperty, "AvatarLink");
            var phone = Text("DriverPhone");
            var call = new TapGestureRecognizer();
            call.SetBinding(TapGestureRecognizer.CommandProperty, "CallDriverCommand");
            phone.GestureRecognizers.Add(call);
            var close = new Label { Text = "\uF057", HorizontalOptions = LayoutOptions.End };
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += TapGestureRecognizer_OnTapped;
            close.GestureRecognizers.Add(closeTap);

            Content = new JFrame
            {
                CornerRadius = 10,
                Margin = new Thickness(8),
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = new StackLayout
                {
                    Children = { close, avatar, Text("DriverName"), phone, Text("Vehicle"), Text("Status"), Text("TimeTitle"), Text("TimeText") }
                }
            };
        }

        private static Label Text(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            return label;
        }
    }
}
