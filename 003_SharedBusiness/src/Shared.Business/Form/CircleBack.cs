/*
 * Builds a 40×40 white frame whose corner radius is half its side, so it is drawn as a circle,
 * holding the primary-coloured ArrowLeft icon; a tap on the frame calls PageMap.Back.
 */
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>
    /// A round back button at the top of a page: a tap goes back to the previous page.
    /// </summary>
    public class CircleBack : ContentView
    {
        public CircleBack()
        {
            var icon = new JIcon
            {
                Text = FontAwesomeKey.ArrowLeft,
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                FontSize = FontDimen.Large,
                TextColor = Colors.Primary,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            var frame = new Frame
            {
                WidthRequest = 40,
                HeightRequest = 40,
                CornerRadius = 20,
                Padding = 0,
                Margin = new Thickness(15, 10),
                HasShadow = false,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                Content = icon
            };
            // The recognizer sits on the frame, not on the whole view, so only the 40×40 circle
            // takes taps; the 15/10 margin around it does not.
            frame.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(_ => PageMap.Back()) });
            Content = frame;
        }
    }
}
