/*
 * Builds the view for one brand a promotion applies to: a bold, white, one-line label inside a
 * rounded, slightly transparent frame in the primary colour, sized 120 by 25.
 */
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Confirm
{
    public partial class PromotionPage
    {
        /// <summary>
        /// One brand a promotion applies to
        /// </summary>
        private View CreateBrandItemView()
        {
            var label = new Label
            {
                HeightRequest = 25,
                Padding = new Thickness(0),
                MaxLines = 1,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The path "." binds the text to the binding context itself, so each list item is
            // shown as the label's text.
            label.SetBinding(Label.TextProperty, ".");

            // The width is fixed at 120, so with MaxLines 1 and tail truncation a long name ends
            // in an ellipsis instead of widening the frame.
            var frame = new JFrame
            {
                Opacity = 0.8,
                BackgroundColor = Shared.Core.Resources.Colors.Primary,
                CornerRadius = 8,
                WidthRequest = 120,
                HeightRequest = 25,
                Padding = new Thickness(0)
            };
            frame.SetValue(JFrame.BorderWidthProperty, 0);
            frame.Content = label;
            return frame;
        }
    }
}
