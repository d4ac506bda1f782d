/*
 * Fills the XAML-declared StackLayout with twenty gray bars, each stretched to full width and 10
 * units tall.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget.Shimmer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QrCode : Grid
    {
        public QrCode()
        {
            InitializeComponent();

            // InitializeComponent has to run first, because it is what assigns the StackLayout
            // field used here.
            for (int i = 0; i < 20; i++)
            {
                StackLayout.Children.Add(new BoxView
                {
                    BackgroundColor = Color.Gray,
                    HorizontalOptions = LayoutOptions.Fill,
                    HeightRequest = 10
                });
            }
        }
    }
}
