using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A running activity indicator in the middle; what a tab shows until its content is loaded.
    /// </summary>
    public class WaitIndicator : StackLayout
    {
        public WaitIndicator()
        {
            Children.Add(new ActivityIndicator
            {
                WidthRequest = 40,
                HeightRequest = 40,
                IsRunning = true,
                Color = Colors.Primary,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
        }
    }
}
