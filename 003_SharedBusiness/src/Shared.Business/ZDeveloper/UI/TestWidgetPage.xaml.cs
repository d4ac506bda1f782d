/*
 * Code-behind for a page whose content comes only from its XAML; the constructor loads that
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestWidgetPage : ContentPage
    {
        public TestWidgetPage()
        {
            InitializeComponent();
        }
    }
}
