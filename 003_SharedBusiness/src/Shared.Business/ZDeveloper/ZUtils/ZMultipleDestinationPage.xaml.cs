 /*
  * Page code-behind that loads its XAML layout and then has its view model update the address
  * once, when the page is constructed.
  */
 using Shared.Core.Converter;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Form;
using Shared.Business.Resources;

namespace Shared.Business.ZDeveloper.ZUtils
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZMultipleDestinationPage : ContentPage
    {
        public ZMultipleDestinationPage()
        {
            InitializeComponent();
            // This comes after InitializeComponent so that the binding context read here reflects
            // the loaded XAML.
            BindingContext.CastObject<ZMultipleDestinationPageViewModel>().UpdateAddress();
        }
    }
}
