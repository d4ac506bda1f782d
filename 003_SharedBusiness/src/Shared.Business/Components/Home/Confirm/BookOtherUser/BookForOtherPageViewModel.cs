/*
 * Runs a page where the user enters the phone number and name of a passenger they are booking for,
 * can fill them from the device contacts, and can choose card payment. UpdateParam must be called
 * before the commands run, because CancelExecute reads _param.Model directly. UpdateParam copies
 * the incoming User into the bindable properties and starts a card-balance request that decides
 * whether the card checkbox appears. Accept validates the phone, asks for confirmation and passes
 * a new User to the param's AcceptAction. Cancel either goes straight back or asks first.
 */
using System;
using System.Linq;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Wallet;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using System.Text;
using Xamarin.Essentials;

namespace Shared.Business.Components.Home.Confirm.BookOtherUser
{
    public class BookForOtherPageViewModel : ViewModel
    {
        #region Functions

        public DelegateCommand AcceptCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand OpenContactCommand { get; set; }

        #endregion

        #region Properties
        
        /// <summary>
        /// Set only by UpdateParam; it holds the caller's callbacks and the User shown when the
        /// page opens.
        /// </summary>
        private BookForOtherParam _param;

        private bool _isEditable;
        public bool IsEditable
        {
            get => _isEditable;
            set => SetProperty(ref _isEditable, value);
        }

        private string _passengerName;

        public string PassengerName
        {
            get => _passengerName;
            set => SetProperty(ref _passengerName, value);
        }

        private EntryRequireViewModel _phoneNumber;

        public EntryRequireViewModel PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        private CheckBoxViewModel _payWithCard;

        public CheckBoxViewModel PayWithCard
        {
            get => _payWithCard;
            set => SetProperty(ref _payWithCard, value);
        }

        #endregion

        public BookForOtherPageViewModel()
        {
            OpenContactCommand = new DelegateCommand(OpenContactExecute);
            AcceptCommand = new DelegateCommand(AcceptExecute);
            CancelCommand = new DelegateCommand(CancelExecute);
            // Each text change re-runs OnPhoneNumberChange, so the error flag always matches the
            // current text.
            PhoneNumber = new EntryRequireViewModel(null)
            {
                TextChangeExecute = OnPhoneNumberChange,
            };
            
            // Hidden until UpdateCardInfo receives an Active card status.
            PayWithCard = new CheckBoxViewModel()
            {
                Command = new DelegateCommand(ChangePayWithCard),
                IsVisible = false
            };
        }

        private void OnPhoneNumberChange(string obj)
        {
            PhoneNumber.IsError = !PhoneNumberUtils.IsVnPhoneNumber(PhoneNumber.Text);
        }
        private void ChangePayWithCard()
        {
            // Taps are ignored unless UpdateCardInfo has enabled the box.
            if (!PayWithCard.IsEnable)
            {
                return;
            }
            
            PayWithCard.IsChecked = !PayWithCard.IsChecked;
        }
        private async void OpenContactExecute()
        {
            try
            {
                // The current status is checked first, so the system prompt appears only when
                // permission is not already granted. Either granted path calls PickContactAsync
                // without awaiting it.
                var permissions = await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.ContactsRead>();
                if (permissions == PermissionStatus.Granted)
                {
                    PickContactAsync();
                    return;
                }

                var permissionsRequest = await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.ContactsRead>();
                if (permissionsRequest == PermissionStatus.Granted)
                {
                    PickContactAsync();
                    return;
                }

                // Reached only when both the check and the request fail to return Granted;
                // accepting the dialog opens the app settings.
                await UnitDialog.Get()
                    .SetAcceptLabel(Strings.Settings)
                    .SetMessage(Strings.ContactListReadRequest)
                    .SetAcceptAction((popup) => { NativeHelperService.Current.OpenAppSetting(""); })
                    .Show();

            }
            catch (Exception )
            {
                // Any exception from the permission calls or the dialog ends here; the toast text
                // differs on iOS.
                Toast.Show(Utils.iOS ? "Lỗi mở danh bạ: bạn hãy kiểm tra đã cấu hình quyền danh bạ hay chưa?" : "Lỗi: Mở danh bạ");
            }
        }

        private async void PickContactAsync()
        {
            try
            {
                var contact = await Contacts.PickContactAsync();
                // A null result leaves the name and phone fields unchanged.
                if (contact == null)
                {
                    return;
                }
                
                // Only the first phone number is used; a contact with no phones yields null here.
                var phone = contact.Phones?.FirstOrDefault()?.PhoneNumber;

                PhoneNumber.Text = Utils.RemoveCharNotNumber(phone);
                PassengerName = UiUtils.GetContactDisplayName(contact);
            }
            catch (Exception )
            {
                Toast.Show("Lỗi: Không lấy được danh bạ");
            }
        }

        private async void CancelExecute()
        {
            // This tests the phone the page was opened with, not the edited text. If there was
            // none, the page goes back without asking and without calling CancelAction.
            if (string.IsNullOrWhiteSpace(_param.Model.Phone))
            {
                PageMap.Back();
                return;
            }

            await PairDialog.Get()
                .SetTitle(Strings.CancelBookForOtherInfo)
                .SetMessage(Strings.CancelBookForOtherConfirm)
                .SetCancelAction(popup =>
                {
                    // Both dialog buttons leave the page, but only the accept button calls
                    // CancelAction.
                    PageMap.Back();
                })
                .SetAcceptAction((popup) =>
                {
                    _param?.CancelAction?.Invoke();
                    PageMap.Back();
                })
                .Show();
        }

        private async void AcceptExecute()
        {
            // The empty check runs first, so blank input gets its own message before the pattern
            // check.
            if (PhoneNumber.IsRequiredInput && string.IsNullOrWhiteSpace(PhoneNumber.Text))
            {
                Toast.Show(Strings.UserRegisterPhoneEmpty);
                return;
            }

            // IsValid gets the trimmed text and shows the pattern toast through its error
            // callback; a false result stops here.
            if (!PhoneNumberUtils.IsValid(PhoneNumber.Text?.Trim(), error =>
            {
                Toast.Show(Strings.AccountsPatternPhone);
            }))
            {
                return;
            }

            // Example: a phone of 0912345678 with the card box checked gives the confirm span
            // text, then "0912345678, ", then the card payment label.
            var spanStr = new StringBuilder();
            spanStr.Append(Strings.BookForOtherConfirmSpanText);
            spanStr.Append(PhoneNumber.Text);
            spanStr.Append(", ");
            var payInLabel = PayWithCard.IsChecked ? Strings.PayWithCardLabel : Strings.CustomerPay;
            spanStr.Append(payInLabel);

            await PairDialog.Get()
                .SetTitle(Strings.BookForOtherConfirm)
                .SetMessage(spanStr.ToString())
                .SetAcceptAction(popup =>
                {
                    // A new User is built from the untrimmed text instead of changing
                    // _param.Model; this method does not navigate away.
                    _param?.AcceptAction?.Invoke(new User()
                    {
                        Phone = PhoneNumber.Text,
                        Name = PassengerName,
                        IsPayWithCard = PayWithCard.IsChecked
                    });
                })
                .Show();
        }

        public void UpdateParam(BookForOtherParam param)
        {
            _param = param;
            // Replaces a null Model so the reads below and CancelExecute can use it.
            _param.Model ??= new User();
            PayWithCard.IsChecked = param.Model.IsPayWithCard;
            IsEditable = param.IsEditable;
            PassengerName = param.Model.Name;
            PhoneNumber.Text = param.Model.Phone;
            // The required flag is set only here, so Accept's empty check applies only after
            // UpdateParam.
            PhoneNumber.IsRequiredInput = true;
            UpdateCardInfo();
        }

        /// <summary>
        /// Queries with the signed-in user's stored phone and password, not the passenger's. Errors
        /// are ignored, which leaves the box hidden with IsChecked taken from Model. On completion
        /// IsChecked is overwritten: a Model with IsPayWithCard true becomes unchecked when the
        /// status is not Active, and an Active status checks the box even if Model had it false.
        /// </summary>
        private async void UpdateCardInfo()
        {
            var request = new CustGetCardBalanceRequest
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password
            };

            await new CustGetCardBalanceController()
                .IsWaiting(true)
                .OnSubscribe(request)
                .OnError((i, response) => { })
                .OnComplete((response) =>
                {
                    PayWithCard.IsChecked = response.Status == CardPaymentStatus.Active;
                    PayWithCard.IsVisible = response.Status == CardPaymentStatus.Active;
                    PayWithCard.IsEnable = response.Status == CardPaymentStatus.Active;
                });
        }
    }

    public class BookForOtherParam
    {
        public User Model { get; set; }
        /// <summary>
        /// Defaults to true; UpdateParam copies it into IsEditable.
        /// </summary>
        public bool IsEditable { get; set; } = true;
        public Action<User> AcceptAction { get; set; }
        public Action CancelAction { get; set; }
    }
    
}
