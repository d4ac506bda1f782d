/*
 * Builds a bottom-collapse popup from its XAML and passes the caller's parameter to its view
 * model.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Popups;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoriteCompanyPopup : BottomCollapsePopup
    {
        public FavoriteCompanyPopup(FavoriteCompanyParam param)
        {
            InitializeComponent();
            // Must follow InitializeComponent, since the XAML supplies this BindingContext.
            BindingContext.CastObject<FavoriteCompanyPopupViewModel>().UpdateParam(param);
        }
    }
}
