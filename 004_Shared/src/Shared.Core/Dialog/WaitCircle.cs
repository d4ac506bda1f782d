/*
 * Shows a small round busy spinner as a popup that background taps cannot close, and removes it
 * again through the base popup's DismissAsync.
 */
using System.Threading.Tasks;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    public class WaitCircle : AbstractPopup
    {
        public static async Task Show()
        {
            var stWaitCircle = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Padding = 0,
                Spacing = 0,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new ActivityIndicator
                    {
                        // The 40×40 spinner sits centred in a 64×64 frame, which leaves (64 − 40)
                        // / 2 = 12 on each side.
                        HeightRequest = 40,
                        IsRunning = true,
                        WidthRequest = 40,
                        Color = Colors.Primary
                    }
                }
            };

            // A CornerRadius of 32 is half the 64 width and height, which turns the frame into a
            // circle.
            var frame = new Frame
            {
                HorizontalOptions = LayoutOptions.Center,
                CornerRadius = 32,
                Margin = 16,
                HeightRequest = 64,
                WidthRequest = 64,
                VerticalOptions = LayoutOptions.Center,
                Padding = 0,
                Content = stWaitCircle
            };

            // The popup pushed here is a WaitDialog, not a WaitCircle, and
            // CloseWhenBackgroundIsClicked is false so a tap outside leaves the spinner up.
            var dialog = new WaitDialog { CloseWhenBackgroundIsClicked = false, Content = frame };
            await PushAsync(dialog);
        }

        public static async Task Dismiss()
        {
            await DismissAsync();
        }
    }
}
