using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{
    /// <summary>
    /// The JalbeTor dashboard tab: built by InitializeComponent; its lists' items are made here.
    /// </summary>
    public partial class DashboardTabViewJalbeTor
    {
        public DashboardTabViewJalbeTor()
        {
            InitializeComponent();
            BindingContext.CastObject<DashboardTabViewJalbeTorViewModel>().UpdateParam(AdvertiseCarouselView, RecommendCarouselView);
        }

        /// <summary>A route: its icon and name.</summary>
        private object LoadRoutesTemplate()
        {
            var icon = new JImage { WidthRequest = 40, HeightRequest = 40, HorizontalOptions = LayoutOptions.Center };
            icon.SetBinding(Image.SourceProperty, "Source");
            icon.SetBinding(JImage.TintColorProperty, "TintColor");
            var name = new Label { HorizontalTextAlignment = TextAlignment.Center, MaxLines = 2 };
            name.SetBinding(Label.TextProperty, "RouteName");
            return new StackLayout { Spacing = 4, Children = { icon, name } };
        }

        /// <summary>A banner of the recommend carousel; a tap opens it.</summary>
        private object LoadRecommendSlideTemplate()
        {
            return Banner("BindingContext.RecommendSlide.OnTapCommand");
        }

        /// <summary>A banner of the advertise carousel; a tap opens it.</summary>
        private object LoadAdvertiseSlideTemplate()
        {
            return Banner("BindingContext.AdvertiseSlide.OnTapCommand");
        }

        /// <summary>A highlighted promotion: its image.</summary>
        private object LoadPromotionHighlightTemplate()
        {
            var image = new JImage { Aspect = Aspect.AspectFill };
            image.SetBinding(Image.SourceProperty, "Image");
            return image;
        }

        /// <summary>A promotion or advertise of the bonus row: image and name; a tap opens it.</summary>
        private object LoadBonusTemplate()
        {
            var image = new JImage { Aspect = Aspect.AspectFill, HeightRequest = 100 };
            image.SetBinding(Image.SourceProperty, "Image");
            var name = new Label { MaxLines = 2 };
            name.SetBinding(Label.TextProperty, "Name");
            var layout = new StackLayout { WidthRequest = 150, Children = { image, name } };
            layout.GestureRecognizers.Add(Tap("BindingContext.DashboardBonus.TapCommand"));
            return layout;
        }

        /// <summary>A view given by the view model, shown as it is.</summary>
        private object LoadContentViewTemplate()
        {
            var holder = new ContentView();
            holder.BindingContextChanged += (sender, args) => holder.Content = holder.BindingContext as View;
            return holder;
        }

        private View Banner(string commandPath)
        {
            var image = new JImage { Aspect = Aspect.Fill };
            image.SetBinding(Image.SourceProperty, "Image");
            var banner = new ContentView { Padding = new Thickness(10, 5), Content = image };
            banner.GestureRecognizers.Add(Tap(commandPath));
            return banner;
        }

        private TapGestureRecognizer Tap(string commandPath)
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            return tap;
        }
    }
}
