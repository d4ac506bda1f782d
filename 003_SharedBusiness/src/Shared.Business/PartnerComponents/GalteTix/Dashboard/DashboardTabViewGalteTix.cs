using Shared.Business.Resources;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    /// <summary>
    /// The views of the GalteTix dashboard tab that InitializeComponent makes and the code uses, and the
    /// highlight places' header and items.
    /// </summary>
    public partial class DashboardTabViewGalteTix
    {
        private CarouselView RecommendCarouselView;
        private CarouselView AdvertiseCarouselView;
        private IndicatorView IndicatorView;
        private IndicatorView IndicatorView2;
        private SfListView DashboardBonusListView;
        private SfListView HighLightPlacesListView;

        /// <summary>The title over the highlight places.</summary>
        private object CreateHighLightPlacesHeader()
        {
            return new Label { Text = Strings.PlacePriorityTitle, FontAttributes = FontAttributes.Bold, Margin = new Thickness(0, 0, 0, 5) };
        }

        /// <summary>A highlight place: its image, name and address.</summary>
        private object CreateHighLightPlacesItem()
        {
            var image = new JImage { Aspect = Aspect.AspectFill, HeightRequest = 100 };
            image.SetBinding(Image.SourceProperty, "ImageLink");
            var name = new Label { FontAttributes = FontAttributes.Bold, MaxLines = 1 };
            name.SetBinding(Label.TextProperty, "Name");
            var address = new Label { MaxLines = 2 };
            address.SetBinding(Label.TextProperty, "Address");
            return new StackLayout { Padding = new Thickness(0, 0, 10, 10), Children = { image, name, address } };
        }
    }
}
