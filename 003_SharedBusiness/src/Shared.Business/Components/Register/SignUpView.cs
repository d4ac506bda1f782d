/*
 * On a back press from sign-up, closes the keyboard and returns to a sign-in page built from the
 * entered phone number.
 */
using Shared.Connect;
using Shared.Core;
using Shared.Core.Dependency;

namespace Shared.Business.Components.Register
{
    public class SignUpViewModel : RegisterPageViewModel
    {
        #region Overrides

        public override bool OnBackButtonPressed()
        {
            NativeHelperService.Current.CloseKeyboard();

            RegisterUtils.Back(RegisterUtils.GetSignInPage(Property.PhoneNumber.Text));
            // Returning true reports the press as handled.
            return true;
        }

        #endregion
    }
}
