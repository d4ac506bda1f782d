/*
 * View model for the page where the signed-in user edits their profile. The constructor fills the
 * form from the account config and the session user, then wires the save, dismiss or delete, and
 * avatar commands. Saving builds a User from the form and sends it through
 * RegisterProcess.DoRegisterV5, then acts on the returned code. A picked avatar is kept in fields
 * and written into the user record only when a save succeeds. A permission flag lets the avatar
 * picker run again after the user returns from the app settings screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget.datepicker;
using Xamarin.Forms;

namespace Shared.Business.Components.Account
{
    public class AccountEditViewModel : Shared.Business.Base.BaseViewModel
    {
        /// <summary>
        /// The picked avatar's path and bytes from the image editor stay null until an image is
        /// picked, and UpdateUserInDatabase treats null bytes as no new avatar.
        /// </summary>
        private string _locationImage = null;
        private byte[] _base64Stream = null;
        /// <summary>
        /// Set when avatar selection sends the user to app settings; OnAppearView or
        /// OnActivityResult clears it and retries the selection.
        /// </summary>
        private bool _isCheckPermission;

        public DelegateCommand DoEditInfoCommand { get; set; }
        public IconTextViewModel DismissViewModel { get; set; }

        private SfDatePicker DateTimePicker { get; set; }
        public AccountProperty Property { get; set; }

        public DelegateCommand SelectAvatarImageCommand { get; set; }

        public AccountEditViewModel()
        {
            var config = ConfigParam.GetAccountConfig();
            Property = new AccountProperty().OnSetupEdit(config).UpdateUserInfo(SessionStore.User);
            // A referral code already stored for the user is shown but locked, so DoRegisterV5
            // sends no code for it.
            if (!string.IsNullOrWhiteSpace(SessionStore.User.ReferCode))
            {
                Property.PresenterReference.IsEnable = false;
                Property.PresenterReference.Text = SessionStore.User.ReferCode;
            }

            // The lambda reads DateTimePicker when it runs, not now, so UpdateParam must supply
            // the picker before the date field is tapped.
            Property.DateOfBirth.CommandExecute = () => { Property.ShowDatePicker(DateTimePicker); };
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource => { Property.ImageUrl = imageSource; }, Images.IcUserMenu);
            DoEditInfoCommand = new DelegateCommand(DoRegisterV5, 500L);
            // When the developer config matches the session phone, the dismiss slot becomes a
            // delete-account action; otherwise it just navigates back.
            if (ConfigParam.GetDeveloperConfig().IsUserNameReview(SessionStore.User.Phone))
            {
                DismissViewModel = new IconTextViewModel(DeleteExecute) {Text = Strings.UserProfileManagerDelete, IconText = "\uF2ED"};
            }
            else
            {
                DismissViewModel = new IconTextViewModel(PageMap.Back) {Text = Strings.BtnDismiss, IconText = "\uF00D"};
            }

            SelectAvatarImageCommand = new DelegateCommand(SelectAvatarImage, 500L);
        }

        /// <summary>
        /// Cập nhật SfDatePicker cho BirthDay, vì chưa xác định param này ở đâu.
        /// </summary>
        /// <param name="datePicker"></param>
        public void UpdateParam(SfDatePicker datePicker)
        {
            DateTimePicker = datePicker;
            // Rejects any selected date that is not earlier than DateTime.Now: it shows a toast
            // and returns false.
            DateTimePicker.IsDateValid = date =>
            {
                if (DateTimePicker.GetDateTimeSelected(date).CompareTo(DateTime.Now) < 0) return true;

                Toast.Show(Strings.DateOfBirthMustBeEarlier, ToastDuration.Long);

                return false;
            };
        }

        #region Delete sure account

        /// <summary>
        /// Checks the network, then asks for confirmation. The removal request uses the phone and
        /// password held in the session.
        /// </summary>
        private async void DeleteExecute()
        {
            if (!IsShowConnectedNetwork()) return;
            PairDialog.Get()
                .SetMessage(Strings.UserProfileManagerDeleteAlert)
                .SetAcceptAction(async popup =>
                {
                    var controller = new RemoveAccountController().IsWaiting().OnSubscribe(
                        new RemoveAccountRequest
                        {
                            PhoneNumber = SessionStore.User.Phone,
                            Password = SessionStore.User.Password
                        });
                    // A request error and a response with Status false both show the same failure
                    // toast and leave local data untouched.
                    await controller.OnError((i, res) => { Toast.Show(Strings.UserDeleteProfileFail, ToastDuration.Long); }).OnComplete(response =>
                    {
                        if (!response.Status)
                        {
                            Toast.Show(Strings.UserDeleteProfileFail, ToastDuration.Long);
                        }
                        else
                        {
                            Toast.Show(Strings.UserDeleteProfileSucceed, ToastDuration.Long);
                            // The local tables are cleared before the restart, so the restarted
                            // app holds no data from the removed account.
                            UserDao.DeleteAll();
                            BookedHistoryDao.DeleteAll();
                            AddressHistoryDao.DeleteAll();
                            ScheduleOrderDao.DeleteAll();
                            OrderTripDao.DeleteAll();
                            UiUtils.RestartApp();
                        }
                    });
                })
                .ShowAsync();
        }

        #endregion

        private async void DoRegisterV5()
        {
            // The form is validated before the network check, so invalid input is reported even
            // when offline.
            if (!Property.IsValidateForm()) return;
            if (!IsShowConnectedNetwork()) return;
            // Gender and password come from the session unchanged. The referral code is trimmed
            // and sent only when the field is editable. Date of birth is sent as 0 when the field
            // is hidden or still holds its default value.
            var user = new User
            {
                Phone = SessionStore.User.Phone,
                Name = Property.Name.Text,
                Email = Property.Email.Text,
                ReferCode = Property.PresenterReference.IsEnable ? Property.PresenterReference.Text?.Trim() : null,
                Address = Property.Address.Text,
                DateOfBirth = Property.DateOfBirth.IsVisible && !Property.DateOfBirth.Model.IsDefault() ? Property.DateOfBirth.Model.CurrentSeconds() : 0,
                Gender = SessionStore.User.Gender,
                Password = SessionStore.User.Password
            };
            await RegisterProcess.DoRegisterV5(user, async (response, message, bo) =>
            {
                // Both codes count as a successful update: the user is saved, listeners on
                // "AccountUserInfo" are told, and the page closes.
                if (response.Code == RegisterCode.AccountExist || response.Code == RegisterCode.SuccessfulRegister)
                {
                    UpdateUserInDatabase(bo);
                    Toast.Show(Strings.UserUpdateProfileSucceed, ToastDuration.Long);
                    MessagingCenter.Send(this, "AccountUserInfo", SessionStore.User);
                    PageMap.Back();
                }
                else if (response.Code == RegisterCode.SuccessfulRegisterRefer)
                {
                    UpdateUserInDatabase(bo);
                    await new UnitDialog().SetMessage(Strings.AccountAlreadyHaveRefId).Show();
                    MessagingCenter.Send(this, "AccountUserInfo", SessionStore.User);
                }
                else
                {
                    // Any other code shows the message that came back with the response.
                    await new UnitDialog().SetMessage(message).Show();
                }
            }, commandType: ActionCommandType.Bottom);
        }

        /// <summary>
        /// The avatar fields on the returned user are replaced only when a new image was picked on
        /// this page; otherwise its own values are saved as they are.
        /// </summary>
        private void UpdateUserInDatabase(User user)
        {
            if (_base64Stream != null)
            {
                user.ProfileImageLocal = _locationImage;
                user.ProfileImageBase64 = Convert.ToBase64String(_base64Stream);
            }

            RegisterProcess.UpdateUserInDatabase(user);
        }

        private async void SelectAvatarImage()
        {
            string assetsPath;
            // The callback marks that settings were opened, so the selection can be retried when
            // the user comes back.
            var path = await MultiMedia.OpenAvatar(() =>
            {
                _isCheckPermission = true;
                NativeHelperService.Current.OpenAppSetting();
            });
            assetsPath = path;
            // A cancelled or empty pick stops here without opening the editor.
            if (string.IsNullOrWhiteSpace(assetsPath)) return;
            PageMap.ShowEditImagePage(new EditImageParam
            {
                ImagePath = assetsPath,
                Callback = (value, stream) =>
                {
                    _locationImage = value;
                    _base64Stream = stream;

                    // The factory makes a new MemoryStream over the same bytes each time, so the
                    // image source can be read more than once.
                    Property.ImageUrl = ImageSource.FromStream(
                        () => new MemoryStream(stream));
                    PageMap.Back();
                }
            });
        }

        public override void OnAppearView()
        {
            // The flag is cleared after the retry, so returning to the page starts at most one new
            // selection.
            if (_isCheckPermission)
            {
                SelectAvatarImage();
            }

            _isCheckPermission = false;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Acts only on request code 2 while the flag is set, and clears the flag before
            // retrying so OnAppearView does not start a second selection.
            if (_isCheckPermission && requestCode == 2)
            {
                _isCheckPermission = false;
                SelectAvatarImage();
            }
        }
    }
}
