/*
 * Drives the password step that follows a one-time code. On creation it shows the phone number
 * from the session user, requests input focus, and hides the logo while the soft keyboard is open.
 * Verifying checks the network and a non-empty password, then sends the code from the param, the
 * session user's phone and uuid, and the password through the validation controller. A success
 * status stores the password on the session user, persists it and opens the permission page.
 * UpdateParam must run before verifying, because the request reads the code from the param.
 */
using System;
using Shared.Business.Base;
using Shared.Business.Components.General;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    public class SetupPasswordViewModel : BaseViewModel, ISoftKeyboardCycle
    {
        private string _password;

        private string _phoneNumber;

        private bool _isCodeError;

        private bool _isFocus;

        private bool _isVisibleLogo = true;

        private SetupPasswordParam _param;

        /// <summary>
        /// Reads the store on every access, so each use sees whatever user the session currently
        /// holds.
        /// </summary>
        private static Storage.Bo.User User => SessionStore.User;

        public DelegateCommand VerifyByPhoneCommand { get; set; }

        public DelegateCommand BackCommand { get; set; }

        /// <summary>
        /// Set when verification fails, and cleared at the start of each new attempt.
        /// </summary>
        public bool IsCodeError
        {
            get => _isCodeError;
            set => SetProperty(ref _isCodeError, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public virtual string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public bool IsFocus
        {
            get => _isFocus;
            set => SetProperty(ref _isFocus, value);
        }

        public bool IsVisibleLogo
        {
            get => _isVisibleLogo;
            set => SetProperty(ref _isVisibleLogo, value);
        }

        public SetupPasswordViewModel()
        {
            VerifyByPhoneCommand = new DelegateCommand(VerifyByPhone, 500L);
            BackCommand = new DelegateCommand(() => { OnBackButtonPressed(); }, 500L);
        }

        /// <summary>
        /// Must be called before VerifyByPhone can run, since the request reads _param.Otp.
        /// </summary>
        public void UpdateParam(SetupPasswordParam param)
        {
            _param = param;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            PhoneNumber = User.Phone;
            InitFocus();
        }

        /// <summary>
        /// Pairs with the unsubscribe in OnDestroy, so keyboard notifications only reach this view
        /// model while it is active.
        /// </summary>
        public override void OnAfterAppearing()
        {
            SoftKeyboardHandler.Current.Subscribe(this);
        }

        public override void OnDestroy()
        {
            SoftKeyboardHandler.Current.UnSubscribe(this);
        }

        protected virtual void InitFocus()
        {
            IsFocus = true;
        }

        /// <summary>
        /// Hides the logo while the keyboard is visible, for example isVisible true gives
        /// IsVisibleLogo false.
        /// </summary>
        public void NotifyOnSoftKeyboard(bool isVisible)
        {
            IsVisibleLogo = !isVisible;
        }

        protected virtual void VerifyByPhone()
        {
            // Clears a previous error first, so a failed network check leaves no stale error mark.
            IsCodeError = false;

            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.InvalidNetwork, ToastDuration.Short);
                return;
            }

            if (string.IsNullOrEmpty(Password))
            {
                Toast.Show(Strings.UserVerifyTitle, ToastDuration.Short);
                IsCodeError = true;
                return;
            }

            var process = new ValidateSmsRequestV2Process(this);
            process.Request();
        }

        private void ShowPermissionPage()
        {
            PageMap.NavigationNextPage.ShowPermissionPage();
        }

        /// <summary>
        /// Closes the keyboard before going back and returns true to report the press as handled.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            NativeHelperService.Current.CloseKeyboard();
            PageMap.Back();
            return true;
        }

        #region ValidateSmsRequestProcess

        private class ValidateSmsRequestV2Process
        {
            private readonly SetupPasswordViewModel _viewModel;

            public ValidateSmsRequestV2Process(SetupPasswordViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            /// <summary>
            /// The request and its callbacks run inside this fire-and-forget method, so
            /// VerifyByPhone returns before any response arrives.
            /// </summary>
            public async void Request()
            {
                var request = new ValidateV2Request
                {
                    VerifyCode = _viewModel._param.Otp,
                    CountryCode = "84",
                    Phone = User.Phone,
                    Password = _viewModel.Password,
                    Uuid = User.Uuid,
                };

                var action = new ValidateV2Controller();
                await action.IsWaiting(true)
                    .OnSubscribe(request)
                    .OnError((code, _) => { ValidateError(code); })
                    .OnComplete(response => { ValidateComplete(_viewModel.Password, response); });
            }

            /// <summary>
            /// Ignores the error code and shows the same server message for every failure.
            /// </summary>
            private void ValidateError(ErrorCode i)
            {
                Toast.Show(Strings.NotConnectedServer, ToastDuration.Short);
            }

            private void ValidateComplete(string pass, ValidateV2Response validateResponse)
            {
                try
                {
                    // Both statuses count as success. Any other status marks the input as wrong
                    // instead of navigating.
                    if (validateResponse.Status == ValidateCode.CODE_SUCCESS || 
                        validateResponse.Status == ValidateCode.CODE_SUCCESS_TEMP)
                    {
                        if (validateResponse.Status == ValidateCode.CODE_SUCCESS_TEMP)
                        {
                            // Replaces a field only when the response value is not blank. For
                            // example, an empty Email keeps the stored email.
                            User.Email = !string.IsNullOrWhiteSpace(validateResponse.Email) ? validateResponse.Email : User.Email;
                            User.Name = !string.IsNullOrWhiteSpace(validateResponse.Name) ? validateResponse.Name : User.Name;
                            User.ProfileImageLocal = !string.IsNullOrWhiteSpace(validateResponse.Avartar) ? validateResponse.Avartar : User.ProfileImageLocal;
                        }

                        User.Password = pass;
                        // Writes the updated user back to the session before persisting it, so
                        // later reads through User see the new password.
                        SessionStore.User = User;
                        
                        UserDao.Update(User);

                        _viewModel.ShowPermissionPage();
                    }
                    else
                    {
                        _viewModel.IsCodeError = true;
                        Toast.Show(Strings.UserCreateInputError, ToastDuration.Short);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                    Toast.Show(Strings.ErrorAlertSms, ToastDuration.Short);
                }
            }
        }

        #endregion
    }
}
