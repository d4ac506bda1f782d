/*
 * Draws a thin horizontal rule, one unit high, across its container's full width in the shared
 * light gray.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A one-pixel horizontal line.
    /// </summary>
    public class HDivider : BoxView
    {
        public HDivider()
        {
            HeightRequest = 1;
            // FillAndExpand stretches the line across the parent layout, since a BoxView without a
            // width request has no natural width.
            HorizontalOptions = LayoutOptions.FillAndExpand;
            Color = Colors.CGrayLight;
        }
    }
}
