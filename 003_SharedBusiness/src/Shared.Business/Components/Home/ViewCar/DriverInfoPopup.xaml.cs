/*
 * Builds a popup page that hands a ScheduleOrder to its view model, and offers a static helper
 * that creates the popup and shows it through LfPopupPage.
 */
using Rg.Plugins.Popup.Pages;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Extender;
using Shared.Business.Storage.Bo;
using Shared.Core.Widget;

namespace Shared.Business.Components.Home.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverInfoPopup : PopupPage
    {
        public DriverInfoPopup(ScheduleOrder scheduleOrder)
        {
            InitializeComponent();

            // This must follow InitializeComponent, which loads the XAML that is expected to
            // supply a DriverInfoPopupViewModel as BindingContext.
            BindingContext.CastObject<DriverInfoPopupViewModel>().UpdateParam(scheduleOrder);
        }

        public static async Task Show(ScheduleOrder scheduleOrder) => await LfPopupPage.Show(new DriverInfoPopup(scheduleOrder));
    }
}
