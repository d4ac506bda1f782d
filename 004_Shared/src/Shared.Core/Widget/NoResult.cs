using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// The empty state of a list: an image and the "no result" text.
    /// </summary>
    public class NoResult : StackLayout
    {
        public NoResult()
        {
            VerticalOptions = LayoutOptions.Center;
            HorizontalOptions = LayoutOptions.Center;
            Children.Add(new JImage
            {
                HorizontalOptions = LayoutOptions.Center,
                Source = Images.IcNoResult
            });
            Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = Strings.NoResult
            });
        }
    }
}
