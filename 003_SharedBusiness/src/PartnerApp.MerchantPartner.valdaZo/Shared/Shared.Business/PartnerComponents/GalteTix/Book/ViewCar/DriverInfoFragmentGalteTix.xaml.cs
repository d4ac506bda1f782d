/*
 * Code-behind for a grid view whose layout is declared in compiled XAML; the constructor only
 * builds that layout through InitializeComponent.
 */
using Shared.Business.Components.Home.Main;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverInfoFragmentGalteTix : MainGrid
    {
        public DriverInfoFragmentGalteTix()
        {
            InitializeComponent();
        }
    }
}
