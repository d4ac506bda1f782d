/*
 * Shows a busy popup: with no text it is the round spinner from WaitCircle, otherwise a rounded
 * box holding a spinner and a message. The message label is kept in a field so UpdateMessage can
 * change its text while the popup is on screen. The static Dismiss removes the popup through the
 * base class.
 */
using System.Threading.Tasks;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    public class WaitDialog : AbstractPopup
    {
        public bool IsAppearing { get; set; }

        private Label _label;

        /// <summary>
        /// Null, empty or whitespace text goes to the circle. The instance created for other text
        /// is not returned, so a caller who needs UpdateMessage must create a WaitDialog and call
        /// ShowRectangle itself.
        /// </summary>
        public static async Task Show(string str = null)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                await WaitCircle.Show();
            }
            else
            {
                await new WaitDialog().ShowRectangle(str);
            }
        }

        public async Task ShowRectangle(string str)
        {
            string label = str;
            // The label is hidden only for null or empty text; whitespace passed straight to
            // ShowRectangle gives a visible but blank label.
            _label = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Text = label,
                Style = Styles.StDialogMessage,
                IsVisible = !string.IsNullOrEmpty(str)
            };

            var stWaitDialog = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Padding = 0,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new ActivityIndicator
                    {
                        Margin = 8,
                        HeightRequest = 48,
                        IsRunning = true,
                        WidthRequest = 48,
                        Color = Colors.Primary
                    }, _label
                }
            };

            var frame = new Frame
            {
                HorizontalOptions = LayoutOptions.Center,
                CornerRadius = 10,
                Margin = 16,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(10, 5, 10, 5),
                Content = stWaitDialog
            };
            // This is set on every show, so a tap on the background never closes the wait box.
            CloseWhenBackgroundIsClicked = false;
            Content = frame;
            await PushAsync(this);
        }

        public void UpdateMessage(string value)
        {
            // Before ShowRectangle has run there is no label, and the update is skipped without
            // error.
            if (_label != null)
            {
                _label.Text = value;
            }
        }

        public static async Task Dismiss()
        {
            await DismissAsync();
        }
    }
}
