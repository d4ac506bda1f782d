/*
 * Popup page that loads its compiled XAML layout and passes the caller's parameter on to its view
 * model.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UtilitiesPopup : LfPopupPage
    {
        public UtilitiesPopup(UtilitiesModalParam param)
        {
            InitializeComponent();

            // This constructor never sets the binding context, so it must already hold a
            // UtilitiesModalViewModel by this point.
            this.BindingContext.CastObject<UtilitiesModalViewModel>().UpdateParam(param);
        }
    }
}
