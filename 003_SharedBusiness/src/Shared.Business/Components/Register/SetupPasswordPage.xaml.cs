/*
 * Builds the password setup page and passes the incoming parameter on to its view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    public partial class SetupPasswordPage : LfContentPage
    {
        public SetupPasswordPage(SetupPasswordParam param)
        {
            InitializeComponent();
            // The binding context is cast to SetupPasswordViewModel, so it must already hold one
            // when the parameter is passed.
            BindingContext.CastObject<SetupPasswordViewModel>().UpdateParam(param);
        }
    }
}
