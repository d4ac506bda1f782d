/*
 * Shows the notice of the active route as bold red text in a white rounded frame. Update sets the
 * text and hides the whole frame when the text is null, empty or whitespace.
 */
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.ViewCar.DriverInfoView
{
    /// <summary>
    /// The notice of the active route, shown above the driver info
    /// </summary>
    public class RouteAlertView : JFrame
    {
        private readonly Label _labelAlert;

        public RouteAlertView()
        {
            CornerRadius = 10;
            Padding = new Thickness(8);
            BackgroundColor = Color.White;
            _labelAlert = new Label
            {
                TextColor = Business.Resources.Colors.RedMain,
                FontSize = FontDimen.Medium,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            Content = _labelAlert;
        }

        public void Update(string notifyContent)
        {
            _labelAlert.Text = notifyContent;
            // Until Update is first called, the frame stays visible with an empty label.
            IsVisible = !string.IsNullOrWhiteSpace(notifyContent);
        }
    }
}
