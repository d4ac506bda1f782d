/*
 * Runs a sign-up form. It checks the form, the network and the terms checkbox. It then either
 * reopens the SMS validation page, or builds a User from the form and sends it through one of
 * three registration calls chosen by configuration. The session user from SessionStore is the
 * baseline that the form is compared against to decide whether an SMS window can be reused. The
 * completion handler saves the returned user and starts the SMS wait window, either at once or
 * after a dialog is accepted, then routes to SMS validation. Otherwise it only shows the message.
 * OnAfterAppearing subscribes to soft keyboard changes and OnDestroy unsubscribes, so the logo
 * hides while the keyboard is up.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Base;
using Shared.Business.Components.Account;
using Shared.Business.Components.General;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Preference;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
namespace Shared.Business.Components.Register
{
    public class RegisterPageViewModel : BaseViewModel, ISoftKeyboardCycle
    {
        public DelegateCommand DoValidateSmsCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand DoRegisterV2Command { get; set; }

        /// <summary>
        /// Starts true in the constructor and is flipped by keyboard visibility notifications.
        /// </summary>
        private bool _isVisibleLogo;

        public bool IsVisibleLogo
        {
            get => _isVisibleLogo;
            set => SetProperty(ref _isVisibleLogo, value);
        }

        /// <summary>
        /// Read from SessionStore on every access, so each comparison below uses whatever session
        /// user is current at that moment.
        /// </summary>
        protected User User => SessionStore.User;
        public AccountConfig AccountConfig { get; set; }
        public AccountProperty Property { get; set; }
        public ImageViewModel Logo { get; set; }

        public RegisterPageViewModel()
        {
            AccountConfig = ConfigParam.GetAccountConfig();
            // The form fields are set up for sign-up from the account configuration loaded just
            // above, so AccountConfig must be assigned first.
            Property = new AccountProperty().OnSetupSignUp(AccountConfig);
            _isVisibleLogo = true;

            DoValidateSmsCommand = new DelegateCommand(DoValidateSms);
            // Wrapped in a lambda because the command needs an action and the bool returned by
            // OnBackButtonPressed is discarded.
            BackCommand = new DelegateCommand(() => { OnBackButtonPressed(); });
            DoRegisterV2Command = new DelegateCommand(UserRegistry);
            Logo = Constants.SignInLogo;
        }

        public override void OnAfterAppearing()
        {
            // Paired with the unsubscribe in OnDestroy; without it this view model keeps receiving
            // keyboard notifications.
            SoftKeyboardHandler.Current.Subscribe(this);
        }

        public override void OnDestroy()
        {
            SoftKeyboardHandler.Current.UnSubscribe(this);
        }

        public void NotifyOnSoftKeyboard(bool isVisible)
        {
            // Hides the logo while the keyboard is shown, to leave room for the form.
            IsVisibleLogo = !isVisible;
        }

        public override bool OnBackButtonPressed()
        {
            // The keyboard is closed before navigating back so it does not stay open over the
            // previous page.
            NativeHelperService.Current.CloseKeyboard();
            PageMap.Back();
            return true;
        }

        /// <summary>
        /// Because this is async void and nothing awaits it, any exception from validation or
        /// registration is caught here and shown as a generic failure toast. The steps run in
        /// order: validate, reuse an open SMS window, then register.
        /// </summary>
        protected virtual async void UserRegistry()
        {
            try
            {
                if (!ValidateRegisterForm())
                {
                    return;
                }

                // When the same phone and unchanged details are still inside the wait window, no
                // new registration request is sent.
                if (IsValidateSendSms())
                {
                    RegisterUtils.ShowValidateSmsPage();
                    return;
                }

                await DoRegister();
            }
            catch (Exception e)
            {
                Toast.Show(Strings.UserRegisterFail);
                Logger.Debug("UserRegistryV2 =>>", e);
            }
        }

        protected virtual async Task DoRegister()
        {
            HttpMethodConfig httpMethodConfig = ConfigParam.GetHttpMethodConfig();
            // Matching is exact and case-sensitive; any other value, including null, falls through
            // to V2.
            if (httpMethodConfig.Register == "RegisterV5")
            {
                await DoRegisterV5();
            }
            else if (httpMethodConfig.Register == "RegisterV3")
            {
                await DoRegisterV3();
            }
            else
            {
                await DoRegisterV2();
            }
        }

        private async Task DoRegisterV2()
        {
            // Unlike V3 and V5, this request carries no birth date or gender, and the terms
            // checkbox state is passed separately.
            User user = new User()
            {
                Phone = Property.PhoneNumber.Text,
                Name = FullName,
                Email = Property.Email.Text,
                ReferCode = Property.PresenterReference.Text?.Trim(),
                Address = Property.Address.Text,
                Mrs = Property.NameTypeComboBox?.SelectedItem?.Name
            };
            await RegisterProcess.DoRegisterV2(user, Property.TermsConditions.IsChecked, UserRegistryV2Complete);
        }

        private async Task DoRegisterV3()
        {
            // DateOfBirth is sent as 0 when the field is hidden or still holds its default value.
            User user = new User()
            {
                Phone = Property.PhoneNumber.Text,
                Name = FullName,
                Email = Property.Email.Text,
                ReferCode = Property.PresenterReference.Text?.Trim(),
                Address = Property.Address.Text,
                DateOfBirth = Property.DateOfBirth.IsVisible && !Property.DateOfBirth.Model.IsDefault() ? Property.DateOfBirth.Model.CurrentSeconds() : 0,
                Gender = (GenderEnum)Property.Gender.Value,
                Mrs = Property.NameTypeComboBox?.SelectedItem?.Name
            };

            await RegisterProcess.DoRegisterV3(user, UserRegistryV2Complete);
        }

        protected async Task DoRegisterV5()
        {
            User user = new User()
            {
                Phone = Property.PhoneNumber.Text,
                Name = FullName,
                Email = Property.Email.Text,
                ReferCode = Property.PresenterReference.Text?.Trim(),
                Address = Property.Address.Text,
                DateOfBirth = Property.DateOfBirth.IsVisible && !Property.DateOfBirth.Model.IsDefault() ? Property.DateOfBirth.Model.CurrentSeconds() : 0,
                Gender = (GenderEnum)Property.Gender.Value,
                Mrs = Property.NameTypeComboBox?.SelectedItem?.Name
            };

            // The V5 response is reduced to its Code so the shared V2 completion handler can
            // process it.
            await RegisterProcess.DoRegisterV5(user, (RegisterV5Response response, string s, User registeredUser) =>
            {
                UserRegistryV2Complete(response.Code, s, registeredUser);
            });
        }

        protected bool IsValidateSendSms()
        {
            // With no stored window there is nothing to reuse, so the caller proceeds to register.
            SharedTimeWaitSms sharedTimeWaitSms = SharedCache.TimeWaitSmsV2;

            if (sharedTimeWaitSms == null)
            {
                return false;
            }

            long currentTimeSecond = DateTime.Now.CurrentSeconds();

            // Both bounds are exclusive. For example, with StartTime 100 and EndTime 160, a time
            // of 130 qualifies but 100 or 160 does not. The phone must also match the session user
            // and the other details must be unchanged.
            bool isSendSms = User.Phone == Property.PhoneNumber.Text
                             && !IsInfoChange()
                             && currentTimeSecond > sharedTimeWaitSms.StartTime
                             && currentTimeSecond < sharedTimeWaitSms.EndTime;
            return isSendSms;
        }

        /// <summary>
        /// Success saves the user, shows the message, starts the wait window and opens SMS
        /// validation at once. SendSmsDifference saves the user and opens SMS validation when the
        /// dialog is accepted, without resetting the window. UserDeactiveFail saves the user and,
        /// on accept, restarts the window before opening the page. Any other code only shows the
        /// message and saves nothing.
        /// </summary>
        protected virtual async void UserRegistryV2Complete(RegisterCode code, string s, User user)
        {
            if (code == RegisterCode.Success)
            {
                RegisterProcess.UpdateUserInDatabase(user);

                Toast.Show(s);
                RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
                RegisterUtils.ShowValidateSmsPage();
            }
            else if (code == RegisterCode.SendSmsDifference)
            {
                RegisterProcess.UpdateUserInDatabase(user);

                await new UnitDialog()
                    .SetMessage(s)
                    .SetAcceptAction(popup =>
                    {
                        RegisterUtils.ShowValidateSmsPage();
                    }).Show();
            }
            else if (code == RegisterCode.UserDeactiveFail)
            {
                RegisterProcess.UpdateUserInDatabase(user);

                await new UnitDialog()
                    .SetMessage(s)
                    .SetAcceptAction(popup =>
                    {
                        RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
                        RegisterUtils.ShowValidateSmsPage();
                    }).Show();
            }
            else
            {
                await new UnitDialog()
                    .SetMessage(s).Show();
            }
        }

        /// <summary>
        /// Uses the same branching as the V2 completion handler, code for code.
        /// </summary>
        protected virtual async void UserRegistryV5Complete(RegisterCode code, string s, User user)
        {
            if (code == RegisterCode.Success)
            {
                RegisterProcess.UpdateUserInDatabase(user);

                Toast.Show(s);
                RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
                RegisterUtils.ShowValidateSmsPage();
            }
            else if (code == RegisterCode.SendSmsDifference)
            {
                RegisterProcess.UpdateUserInDatabase(user);

                await new UnitDialog()
                    .SetMessage(s)
                    .SetAcceptAction(popup =>
                    {
                        RegisterUtils.ShowValidateSmsPage();
                    }).Show();
            }
            else if (code == RegisterCode.UserDeactiveFail)
            {
                RegisterProcess.UpdateUserInDatabase(user);

                await new UnitDialog()
                    .SetMessage(s)
                    .SetAcceptAction(popup =>
                    {
                        RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
                        RegisterUtils.ShowValidateSmsPage();
                    }).Show();
            }
            else
            {
                await new UnitDialog()
                    .SetMessage(s).Show();
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure. The form check shows no toast
        /// here, while the network and terms failures each show their own message.
        /// </summary>
        protected virtual bool ValidateRegisterForm()
        {
            if (!Property.IsValidateForm())
            {
                return false;
            }
            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.InvalidNetwork);
                return false;
            }
            if (!Property.TermsConditions.IsChecked)
            {
                Toast.Show(Strings.AccountsTermOfUsedError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The phone is not compared here, because IsValidateSendSms checks it separately.
        /// </summary>
        protected virtual bool IsInfoChange()
        {
            return User.Name != FullName
                   || User.Email != Property.Email.Text
                   || User.Address != Property.Address.Text;
        }

        private string FullName
        {
            get
            {
                // When IsMrs is set, the selected title and the name are joined by one space. For
                // example, title "X" and name "Y" give "X Y". Otherwise only the typed name is
                // used.
                return AccountConfig.IsMrs ? Property.NameTypeComboBox.SelectedItem.Name + " " + Property.Name.Text : Property.Name.Text;
            }
        }

        /// <summary>
        /// Fields are compared with the session user in the order phone, email, name, address, and
        /// the first mismatch shows its own toast. Unlike IsValidateSendSms, no time window is
        /// checked before opening SMS validation.
        /// </summary>
        private void DoValidateSms()
        {
            if (!ValidateRegisterForm())
            {
                return;
            }
            if (User.Phone != Property.PhoneNumber.Text)
            {
                Toast.Show(Strings.UserRegisterMessagePhoneChange);
                return;
            }
            if (User.Email != Property.Email.Text)
            {
                Toast.Show(Strings.UserRegisterMessageEmailChange);
                return;
            }
            if (User.Name != FullName)
            {
                Toast.Show(Strings.UserRegisterMessageNameChange);
                return;
            }
            if (User.Address != Property.Address.Text)
            {
                Toast.Show(Strings.UserRegisterMessageAddressChange);
                return;
            }

            RegisterUtils.ShowValidateSmsPage();
        }
    }
}
