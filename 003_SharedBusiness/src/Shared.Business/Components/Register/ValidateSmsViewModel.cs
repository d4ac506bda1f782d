/*
 * Drives an SMS one-time-code verification screen in a registration flow. On view creation it
 * starts listening for incoming SMS through IListenToSmsRetriever, copies the session user's phone
 * into PhoneNumber, starts a countdown from a shared wait-time record, and either offers an OTP
 * already held in that record through a popup or focuses the input. A code that is typed or read
 * from a message must be exactly four digits before a nested request process sends it to the
 * server with a freshly generated password. On success that process updates the session and stored
 * user and opens the permission page. The resend and sign-in commands call the server again and
 * restart the countdown when the reply code reports a registration.
 */
using System;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Base;
using Shared.Business.Components.General;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    public class ValidateSmsViewModel : BaseViewModel, ISoftKeyboardCycle
    {
        /// <summary>
        /// Read from SessionStore.User on every access, so the nested request classes edit the
        /// current session object. They then write it back and persist it.
        /// </summary>
        private static User User => SessionStore.User;
        private string _verifyCode;
        private string _phoneNumber;
        private bool _isRetrySms;
        private CountDownTimer _downTimer;
        private string _remainTime;
        private bool _isCodeError;
        private bool _isFocus;
        /// <summary>
        /// Starts true, and the ShowTimer setter keeps IsRetrySms its opposite, so the retry option
        /// appears only while no countdown runs.
        /// </summary>
        private bool _showTimer = true;
        private bool _isVisibleLogo = true;
        protected AccountConfig AccountConfig { get; set; }
        public DelegateCommand VerifyByPhoneCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand OnResendCodeV2Command { get; set; }
        public DelegateCommand OnSignInCodeCommand { get; set; }

        public string RemainTime
        {
            get => _remainTime;
            set => SetProperty(ref _remainTime, value);
        }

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

        public bool IsRetrySms
        {
            get => _isRetrySms;
            set => SetProperty(ref _isRetrySms, value);
        }

        public virtual string VerifyCode
        {
            get => _verifyCode;
            set => SetProperty(ref _verifyCode, value);
        }
        public bool IsFocus
        {
            get => _isFocus;
            set => SetProperty(ref _isFocus, value);
        }

        public bool ShowTimer
        {
            get => _showTimer;
            set
            {
                SetProperty(ref _showTimer, value);
                IsRetrySms = !value;
            }
        }

        public bool IsVisibleLogo
        {
            get => _isVisibleLogo;
            set => SetProperty(ref _isVisibleLogo, value);
        }

        public ValidateSmsViewModel()
        {
            AccountConfig = ConfigParam.GetAccountConfig();
            VerifyByPhoneCommand = new DelegateCommand(VerifyByPhone, 500);
            BackCommand = new DelegateCommand(() => { OnBackButtonPressed(); }, 500);
            OnResendCodeV2Command = new DelegateCommand(OnResendCodeV2, 500);
            OnSignInCodeCommand = new DelegateCommand(OnSignInCode, 500);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            RegisterSmsStart();
            PhoneNumber = User.Phone;
            // A cached SharedTimeWaitSmsV2 is reused so that reopening the page resumes the
            // remaining wait instead of restarting it. Only when the cache is empty is a new
            // record built from AccountConfig.
            var sharedTimeWaitSms = SharedCache.TimeWaitSmsV2 ?? RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
            SetupTimer(sharedTimeWaitSms);
            // If the shared record already carries an OTP, the popup offers it. Accepting keeps
            // only its digits and takes the last four, while declining just focuses the input.
            if (!string.IsNullOrWhiteSpace(sharedTimeWaitSms.SmsOtpCode))
            {
                LfPopupPage.ShowOnlyAsync(new SmsOtpPopup(sharedTimeWaitSms.SmsOtpCode, (status, s) =>
                {
                    if (status)
                    {
                        ReadOtpFromMessage(Utils.FilterNumber(s));
                    }
                    else
                    {
                        InitFocus();
                    }
                }));
            }
            else
            {
                InitFocus();
            }

            // Debug builds prefill VerifyCode with "9999", which passes the four-digit check.
            if (Utils.IsDebug())
            {
                ReadOtpFromMessage("9999");
            }
        }

        public override void OnAfterAppearing()
        {
            // Paired with the unsubscribe in OnDestroy; while subscribed, NotifyOnSoftKeyboard
            // hides the logo whenever the keyboard is shown.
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

        public void NotifyOnSoftKeyboard(bool isVisible)
        {
            IsVisibleLogo = !isVisible;
        }

        private void SetupTimer(SharedTimeWaitSms timeWaitSms)
        {
            // Remaining time is EndTime minus now, in seconds. Example: EndTime 1000 and now 940
            // give 60, so ShowTimer is true and the timer runs 60000 ms with 1000 ms ticks. When
            // the result is zero or less, no timer is created and the retry option shows.
            var currentTimeStampSecond = DateTime.Now.CurrentSeconds();
            var timeReportSms = timeWaitSms.EndTime - currentTimeStampSecond;
            ShowTimer = timeReportSms > 0;
            // The old timer is cancelled before the early return, so a reset or expired wait never
            // leaves a previous countdown still writing RemainTime.
            _downTimer?.Cancel();
            if (!ShowTimer)
            {
                return;
            }

            _downTimer = new CountDownTimer(timeReportSms * 1000, 1000);
            _downTimer.OnTick += (l) =>
            {
                // The tick value is treated as remaining milliseconds. Example: 65000 is shown as
                // "01 : 05", and only the minutes and seconds parts are formatted.
                double second = l;
                TimeSpan t = TimeSpan.FromMilliseconds(second);
                RemainTime = $"{t.Minutes:00} : {t.Seconds:00}";
            };
            // Finishing the countdown sets ShowTimer to false, which in turn turns IsRetrySms on.
            _downTimer.OnFinish += () => { ShowTimer = false; };
            _downTimer.StartImmediate();
        }

        /// <summary>
        /// Unlike OnCreateView, this ignores the cached record and always builds a new wait record,
        /// so the countdown restarts in full after a new SMS is requested. It also registers the
        /// SMS listener again.
        /// </summary>
        private void ResetTimer()
        {
            RegisterSmsStart();
            var sharedTimeWaitSms = RegisterUtils.SetSharedTimeWaitSms(AccountConfig);
            SetupTimer(sharedTimeWaitSms);
        }

        protected virtual async void VerifyByPhone()
        {
            // The error flag is cleared first, so only the check that fails below sets it again.
            // Network is checked before the code, so an offline user gets a toast rather than a
            // code error.
            IsCodeError = false;
            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.InvalidNetwork);
                return;
            }
            if (string.IsNullOrEmpty(VerifyCode))
            {
                IsCodeError = true;
                return;
            }
            // Requires exactly four characters, each accepted by char.IsDigit. Example: "123" or
            // "12a4" sets IsCodeError and stops.
            if (VerifyCode.Length != 4 || !VerifyCode.All(char.IsDigit))
            {
                IsCodeError = true;
                return;
            }
            // On Android, when the developer config flags the session phone, the server check is
            // skipped. The SMS listener is released and the password setup page opens with the
            // typed code as Otp.
            if (Utils.Android && ConfigParam.GetDeveloperConfig().IsUserNameReview(User.Phone))
            {
                DependencyService.Get<IListenToSmsRetriever>().UnregisterSmsUserConsentApi();
                RegisterUtils.ShowSetupPasswordPage(new SetupPasswordParam
                {
                    Otp = VerifyCode,
                });
            }
            else
            {
                // The only request path shown here; the V2 process sends the code and handles the
                // reply.
                new ValidateSmsRequestV2Process(this).Request();
            }

        }

        protected virtual async void OnResendCodeV2()
        {
            // Stops silently when the network dialog reports no connection.
            var networkStatus = await NetworkDialog.Enable();
            if (!networkStatus)
            {
                return;
            }
            var user = User;
            var httpMethodConfig = ConfigParam.GetHttpMethodConfig();
            // The config string selects the register call. "RegisterV5" is told this is an SMS
            // resend and its response is reduced to its Code. "RegisterV3" is called directly, and
            // any other value uses V2 with the user's IsCheckRule flag.
            if (httpMethodConfig.Register == "RegisterV5")
            {
                await RegisterProcess.DoRegisterV5(user, (response, message, arg3) => { UserRegistryV2Complete(response.Code, message, arg3); }, ActionCommandType.ResendSms);
            }
            else if (httpMethodConfig.Register == "RegisterV3")
            {
                await RegisterProcess.DoRegisterV3(user, UserRegistryV2Complete);
            }
            else
            {
                await RegisterProcess.DoRegisterV2(user, user.IsCheckRule, UserRegistryV2Complete);
            }
        }

        private void UserRegistryV2Complete(RegisterCode code, string s, User user)
        {
            // Register, RegisterV2 and RegisterDevice count as a new SMS having been sent and
            // restart the countdown. Any other code only shows the message as a toast.
            if (code == RegisterCode.Register ||
                code == RegisterCode.RegisterV2 ||
                code == RegisterCode.RegisterDevice)
            {
                ResetTimer();
            }
            else
            {
                Toast.Show(s);
            }
        }

        private async void OnSignInCode()
        {
            var networkStatus = await NetworkDialog.Enable();
            if (!networkStatus)
            {
                return;
            }

            // The message is always shown. The countdown restarts only for Register or RegisterV2,
            // not RegisterDevice, unlike the resend handler.
            await RegisterProcess.DoSignIn(PhoneNumber?.Trim(), (code, str, arg3) =>
            {
                Toast.Show(str);
                if (code == RegisterCode.Register ||
                    code == RegisterCode.RegisterV2)
                {
                    ResetTimer();
                }
            });
        }

        private void ShowPermissionPage()
        {
            // The SMS listener is released before leaving, matching the back and review paths.
            DependencyService.Get<IListenToSmsRetriever>().UnregisterSmsUserConsentApi();
            PageMap.NavigationNextPage.ShowPermissionPage();
        }

        public override bool OnBackButtonPressed()
        {
            // Releases the SMS listener and closes the keyboard before navigating back. It returns
            // true after handling the navigation itself.
            DependencyService.Get<IListenToSmsRetriever>().UnregisterSmsUserConsentApi();
            NativeHelperService.Current.CloseKeyboard();
            RegisterUtils.GoBackFromValidateSmsPage();
            return true;
        }

        private void RegisterSmsStart()
        {
            // A successful read puts the message's digits into VerifyCode. The raw message is
            // saved to the shared store in every case, whether or not the read succeeded.
            DependencyService.Get<IListenToSmsRetriever>().RegisterSmsUserConsentApi((state, s) =>
            {
                if (state)
                {
                    ReadOtpFromMessage(Utils.FilterNumber(s));
                }

                RegisterUtils.SetSharedOtpMessage(s);
            });
        }

        protected virtual void ReadOtpFromMessage(string message)
        {
            // Blank or shorter input is ignored; longer input keeps its last four characters.
            // Example: "1234567" gives "4567".
            if (string.IsNullOrWhiteSpace(message) || message.Length < 4)
            {
                return;
            }

            var length = message.Length;
            VerifyCode = message.Substring(length - 4, 4);
        }

        #region ValidateSmsRequestProcess

        /// <summary>
        /// Holds the view model so that a reply can set IsCodeError or navigate. The subclass below
        /// overrides Request with the V2 endpoint.
        /// </summary>
        class ValidateSmsRequestProcess
        {
            protected ValidateSmsViewModel ViewModel;

            public ValidateSmsRequestProcess(ValidateSmsViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual async void Request()
            {
                // The value from Utils.CreateKeys(20, 30) is sent as Password. The lambda captures
                // it so the same value becomes User.Password on success. The country code is fixed
                // at "84".
                var pass = Utils.CreateKeys(20, 30);
                ValidateRequest param = new ValidateRequest
                {
                    VerifyCode = ViewModel.VerifyCode,
                    CountryCode = "84",
                    Phone = User.Phone,
                    Password = pass,
                    Uuid = User.Uuid,
                };

                // Failures go to ValidateError with the error code, and results go to
                // ValidateComplete together with the captured password.
                await new ValidateController()
                    .IsWaiting()
                    .OnSubscribe(param)
                    .OnError(((code, response) => { ValidateError(code); }))
                    .OnComplete((response) => { ValidateComplete(pass, response); });
            }

            private void ValidateComplete(string pass, ValidateResponse validateResponse)
            {
                try
                {
                    var message = "";
                    // Status 0 and any status other than 1 or 2 produce the input-error message.
                    // An empty message afterwards marks success.
                    if (validateResponse.Status == 0)
                    {
                        message = Strings.UserCreateInputError;
                    }
                    else if (validateResponse.Status == 1 || validateResponse.Status == 2)
                    {
                        //Mới đăng kí lần đầu
                        if (validateResponse.Status == 2)
                        {
                            // Server profile fields overwrite local ones only when non-blank.
                            // Example: an empty Email keeps the user's current Email.
                            User.Email = !string.IsNullOrWhiteSpace(validateResponse.Email)
                                ? validateResponse.Email
                                : User.Email;
                            User.Name = !string.IsNullOrWhiteSpace(validateResponse.Name)
                                ? validateResponse.Name
                                : User.Name;
                            User.ProfileImageLocal = !string.IsNullOrWhiteSpace(validateResponse.Avartar)
                                ? validateResponse.Avartar
                                : User.ProfileImageLocal;
                        }

                        // The password is set, the object is written back to the session and then
                        // saved through UserDao, for both status 1 and 2.
                        User.Password = pass;
                        SessionStore.User = User;
                        UserDao.Update(User);
                    }
                    else
                    {
                        message = Strings.UserCreateInputError;
                    }

                    if (string.IsNullOrEmpty(message))
                    {
                        ViewModel.ShowPermissionPage();
                    }
                    else
                    {
                        // A failed validation marks the code as wrong and shows the reason.
                        ViewModel.IsCodeError = true;
                        Toast.Show(message);
                    }
                }
                catch (Exception e)
                {
                    // Any exception while applying the reply is logged, and the user sees a
                    // generic SMS error instead of a crash.
                    Logger.Debug(e);
                    Toast.Show(Strings.ErrorAlertSms);
                }
            }

            /// <summary>
            /// The error code is ignored; every failure shows the same not-connected message.
            /// </summary>
            protected async void ValidateError(ErrorCode i)
            {
                Toast.Show(Strings.NotConnectedServer);
            }
        }

        #endregion

        #region Validate

        /// <summary>
        /// Same flow as the base class, but against the V2 endpoint, whose reply status is a
        /// ValidateCode value rather than a number.
        /// </summary>
        class ValidateSmsRequestV2Process : ValidateSmsRequestProcess
        {
            public ValidateSmsRequestV2Process(ValidateSmsViewModel viewModel) : base(viewModel)
            {
            }

            public override async void Request()
            {
                var pass = Utils.CreateKeys(20, 30);
                ValidateV2Request param = new ValidateV2Request
                {
                    VerifyCode = ViewModel.VerifyCode,
                    CountryCode = "84",
                    Phone = User.Phone,
                    Password = pass,
                    Uuid = User.Uuid,
                };

                await new ValidateV2Controller()
                    .IsWaiting()
                    .OnSubscribe(param)
                    .OnError(((code, response) => { ValidateError(code); }))
                    .OnComplete((response) => { ValidateComplete(pass, response); });
            }

            /// <summary>
            /// This method is separate from the base class's private one because it takes a
            /// ValidateV2Response; the OnComplete lambda above calls this one.
            /// </summary>
            private void ValidateComplete(string pass, ValidateV2Response validateResponse)
            {
                try
                {
                    // Activated and New both count as success. Only New also merges the profile
                    // fields from the reply.
                    if (validateResponse.Status == ValidateCode.Activated || validateResponse.Status == ValidateCode.New)
                    {
                        //Mới đăng kí lần đầu
                        if (validateResponse.Status == ValidateCode.New)
                        {
                            User.Email = !string.IsNullOrWhiteSpace(validateResponse.Email)
                                ? validateResponse.Email
                                : User.Email;
                            User.Name = !string.IsNullOrWhiteSpace(validateResponse.Name)
                                ? validateResponse.Name
                                : User.Name;
                            User.ProfileImageLocal = !string.IsNullOrWhiteSpace(validateResponse.Avartar)
                                ? validateResponse.Avartar
                                : User.ProfileImageLocal;
                        }

                        // Unlike the base version, navigation happens right after saving, and
                        // there is no separate message check.
                        User.Password = pass;
                        SessionStore.User = User;
                        UserDao.Update(User);
                        ViewModel.ShowPermissionPage();
                    }
                    else
                    {
                        // Every other status marks the code as wrong and shows the input-error
                        // message.
                        ViewModel.IsCodeError = true;
                        Toast.Show(Strings.UserCreateInputError);
                    }
                }
                catch (Exception e)
                {
                    // Same fallback as the base class: the exception is logged and a generic SMS
                    // error is shown.
                    Logger.Debug(e);
                    Toast.Show(Strings.ErrorAlertSms);
                }
            }
        }

        #endregion
    }
}
