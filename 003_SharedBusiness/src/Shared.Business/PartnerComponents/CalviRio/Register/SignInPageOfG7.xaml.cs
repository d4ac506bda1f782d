/*
 * Page code that loads its layout, then passes an optional phone number (empty by default) to its
 * bound view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.CalviRio.Register
{
    public partial class SignInPageOfG7 : LfContentPage
    {
        public SignInPageOfG7(string phoneNumber = "")
        {
            InitializeComponent();

            BindingContext.CastObject<SignInPageOfG7ViewModel>()
                .UpdateParam(phoneNumber);
        }
    }
}
