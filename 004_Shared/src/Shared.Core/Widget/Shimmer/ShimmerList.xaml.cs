/*
 * Fills the StackLayout declared in this shimmer's XAML with ten identical rows once
 * InitializeComponent has created it. Each row stacks four gray 10-unit bars of differing widths
 * and a 1-unit line beneath them.
 */
using Syncfusion.XForms.Shimmer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget.Shimmer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShimmerList : SfShimmer
    {
        public ShimmerList()
        {
            InitializeComponent();

            // Each pass adds one row; nothing else varies per iteration, so the count alone sets
            // how many rows appear.
            for (int i = 0; i < 10; i++)
            {
                StackLayout.Children.Add(new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Children =
                    {
                        new BoxView {BackgroundColor = Color.Gray, HorizontalOptions = LayoutOptions.Fill, HeightRequest = 10},
                        new BoxView {BackgroundColor = Color.Gray, HorizontalOptions = LayoutOptions.Fill, HeightRequest = 10, Margin = new Thickness(0, 0, 50, 0)},
                        new BoxView {BackgroundColor = Color.Gray, HorizontalOptions = LayoutOptions.Fill, HeightRequest = 10, Margin = new Thickness(0, 0, 20, 0)},
                        new BoxView {BackgroundColor = Color.Gray, HorizontalOptions = LayoutOptions.Fill, HeightRequest = 10, Margin = new Thickness(0, 0, 30, 0)},
                        new BoxView {BackgroundColor = Color.Gray, HorizontalOptions = LayoutOptions.Fill, HeightRequest = 1}
                    }
                });
            }
        }
    }
}
