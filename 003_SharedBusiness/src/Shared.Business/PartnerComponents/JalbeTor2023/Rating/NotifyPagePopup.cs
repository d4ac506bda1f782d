/*
 * Builds a centred white stack from a NotifyPageParam. It shows the icon in large primary-coloured
 * text, a bold title, the message and a dismiss button, all centred.
 */
using Shared.Business.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Colors = Shared.Business.Resources.Colors;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Rating
{
    /// <summary>
    /// A short notice in a popup (e.g. the thanks after a rating): icon, title, message and a close button.
    /// </summary>
    public class NotifyPagePopup : LfPopupPage
    {
        public NotifyPagePopup(NotifyPageParam param)
        {
            // The button's handler awaits DismissAsync, which closes the popup.
            var close = new Button { Text = Strings.BtnDismiss };
            close.Clicked += async (sender, args) => await DismissAsync();

            Content = new StackLayout
            {
                Padding = 20,
                Spacing = 10,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new Label
                    {
                        // The icon is shown as text in the FontAwesome 5 Solid font, so Icon must
                        // be a glyph of that font, not an image path.
                        Text = param.Icon,
                        FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid,
                        FontSize = 60,
                        TextColor = Colors.Primary,
                        HorizontalTextAlignment = TextAlignment.Center
                    },
                    new Label { Text = param.Title, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center },
                    new Label { Text = param.Content, HorizontalTextAlignment = TextAlignment.Center },
                    close
                }
            };
        }
    }
}
