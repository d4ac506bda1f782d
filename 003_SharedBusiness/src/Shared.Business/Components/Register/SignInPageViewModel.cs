/*
 * View model for a phone-number sign-in screen. Assigning PhoneNumber re-runs validation and sets
 * IsPhoneNumberError. UserSignIn checks the network and the number, then takes one of two paths.
 * If a stored SMS wait window is still open for the same phone, it reopens the SMS validation
 * page. Otherwise it calls RegisterProcess.DoSignIn and acts on the returned code; an unknown
 * phone leads to UserRegistry, which starts sign-up with the trimmed number. The view subscribes
 * to soft-keyboard notifications after appearing and unsubscribes when it disappears or is
 * destroyed.
 */
using Shared.Business.Components.Account;
using Shared.Business.Components.General;
using Shared.Business.Config;
using Shared.Business.Languages;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Preference;
using Shared.Connect.Constant;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using System;

namespace Shared.Business.Components.Register
{
    public class SignInPageViewModel : CopyRightViewModel, ISoftKeyboardCycle

    {
        private string _phone;
        private bool _isPhoneNumberError;
        private LanguageViewModel _language;

        public DelegateCommand DoRegisterCommand { get; set; }
        public DelegateCommand DoSignInCommand { get; set; }

        public bool IsPhoneNumberError
        {
            get => _isPhoneNumberError;
            set => SetProperty(ref _isPhoneNumberError, value);
        }

        public string PhoneNumber
        {
            get => _phone;
            set
            {
                SetProperty(ref _phone, value);
                // Validation sees the trimmed value, but the stored value keeps any surrounding
                // whitespace; a null value is passed through as null.
                IsPhoneNumberError = ValidateFormExecute(value?.Trim()) != PhoneNumberError.Ok;
            }
        }

        public LanguageViewModel Language
        {
            get => _language;
            set => SetProperty(ref _language, value);
        }

        public AccountConfig AccountConfig { get; set; }

        public ImageViewModel Logo { get; set; }

        public SignInPageViewModel()
        {
            AccountConfig = ConfigParam.GetAccountConfig();
            DoRegisterCommand = new DelegateCommand(UserRegistry, 500L);
            DoSignInCommand = new DelegateCommand(UserSignIn, 500L);
            Language = new LanguageViewModel(LanguageManager.Active, LanguageListPopup.Show);


            Logo = Constants.SignInLogo;
        }

        public void UpdateParam(string phone)
        {
            // Blank or whitespace input falls back to the session user's phone, and PhoneNumber
            // becomes null if there is no session user.
            PhoneNumber = string.IsNullOrWhiteSpace(phone) ? SessionStore.User?.Phone : phone;
        }
        public override void OnCreateView()
        {
            if (Utils.IsDebug())
            {
                // Debug builds prefill a fixed number; because it is assigned through the
                // property, validation runs as well.
                PhoneNumber = "0300000000";
            }
        }

        public override void OnAfterAppearing()
        {
            SoftKeyboardHandler.Current.Subscribe(this);
        }

        public void NotifyOnSoftKeyboard(bool isVisible)
        {
            // Hides the version text while the keyboard is shown and restores it when the keyboard
            // closes.
            IsVisibleVersion = !isVisible;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; exceptions raised inside the try block
        /// are only logged at debug level.
        /// </summary>
        private async void UserSignIn()
        {
            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.InvalidNetwork);
                return;
            }
            try
            {
                var phone = PhoneNumber?.Trim();
                var phoneError = ValidateFormExecute(phone);
                if (phoneError != PhoneNumberError.Ok)
                {
                    IsPhoneNumberError = true;
                    Toast.Show(AccountProperty.PhoneNumberErrorAlerts[phoneError]);
                    return;
                }

                IsPhoneNumberError = false;
                var timeWaitSms = SharedCache.TimeWaitSmsV2;
                if (timeWaitSms != null)
                {
                    var now = DateTime.Now.CurrentSeconds();
                    // The check uses seconds and needs both a matching phone and a time strictly
                    // inside the window. For example, with start 100, end 160 and now 130, the
                    // validation page reopens without a new request; at exactly 160 the check
                    // fails.
                    var isSmsPending = SessionStore.User.Phone == phone && now > timeWaitSms.StartTime && now < timeWaitSms.EndTime;
                    if (isSmsPending)
                    {
                        RegisterUtils.ShowValidateSmsPage();
                        return;
                    }
                }
                await RegisterProcess.DoSignIn(phone, (code, s, u) =>
                {
                    switch (code)
                    {
                        // A newly sent SMS records a fresh wait window from AccountConfig, so a
                        // repeat sign-in within it skips the request. IsSendingSms only opens the
                        // page and leaves the window unchanged.
                        case RegisterCode.SendSms:
                            Toast.Show(s);
                            RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
                            RegisterUtils.ShowValidateSmsPage();
                            break;
                        case RegisterCode.IsSendingSms:
                            Toast.Show(s);
                            RegisterUtils.ShowValidateSmsPage();
                            break;
                        case RegisterCode.PhoneSignupIsNotFound:
                            ShowWhenPhoneNotSignup(s);
                            break;
                        default:
                            // Any other result code is shown to the user in a dialog with the
                            // returned message.
                            UnitDialog.Get().SetMessage(s).ShowAsync();
                            break;
                    }
                });
            }
            catch (Exception e)
            {
                Logger.Debug(e);
            }
        }

        protected void ShowWhenPhoneNotSignup(string s)
        {
            Toast.Show(s);
            UserRegistry();
        }

        private void UserRegistry()
        {
            // Replaces the session user with an empty one before sign-up, so earlier user data is
            // dropped.
            SessionStore.User = new Shared.Business.Storage.Bo.User();
            RegisterUtils.ShowSignUpPage(PhoneNumber?.Trim());
        }

        public override void OnDisappearView()
        {
            SoftKeyboardHandler.Current.UnSubscribe(this);
        }

        public override void OnDestroy()
        {
            SoftKeyboardHandler.Current.UnSubscribe(this);
        }

        private PhoneNumberError ValidateFormExecute(string phoneNumber)
        {
            // Ok means valid; any other value is used as the key into PhoneNumberErrorAlerts for
            // the toast text.
            return PhoneNumberUtils.IsValid(phoneNumber);
        }
    }
}
