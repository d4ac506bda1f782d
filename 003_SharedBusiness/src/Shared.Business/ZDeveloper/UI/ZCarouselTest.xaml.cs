/*
 * Compiled XAML test page that hands its carousel control to the recommend-slide object of its
 * view model.
 */
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZCarouselTest
    {
        public ZCarouselTest()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates RecommendCarouselView; before that
            // call the field would still be null.
            BindingContext.CastObject<ZCarouselTestViewModel>().RecommendSlide.CarouselView = RecommendCarouselView;
        }
    }
}
