/*
 * Shows a time string in a popup: the constructor loads the markup, then passes the string to
 * DisplayTime on the view model held in BindingContext, where the markup can bind to it.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OffTimePopupGalteTix
    {
        public OffTimePopupGalteTix(string timeSpanStr)
        {
            // Runs before BindingContext is read, since this constructor never sets BindingContext
            // itself.
            InitializeComponent();
            BindingContext
                .CastObject<OffTimePopupGalteTixViewModel>()
                .DisplayTime = timeSpanStr;
        }
    }

    public class OffTimePopupGalteTixViewModel : Core.MVVM.ViewModel
    {
        private string _displayTime;
        public string DisplayTime
        {
            get => _displayTime;
            set => SetProperty(ref _displayTime, value);
        }
    }
}
