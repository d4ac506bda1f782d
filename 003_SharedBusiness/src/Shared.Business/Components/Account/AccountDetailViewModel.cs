/*
 * Backs the account detail screen: it shows the session user's phone, name, email, address, avatar
 * and reference code, and lets the user edit them, log out or delete the account. A single edit
 * command toggles between view and edit mode. On the second tap it validates the fields against
 * AccountConfig and sends an update request. Success writes the changes into the shared user
 * object and the local store, and broadcasts them through MessagingCenter. Logout and delete both
 * confirm through a dialog, call the server, then clear five DAOs and restart the app. Avatar
 * picking is allowed only in edit mode and can resume after the user visits the app settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Shared.Connect.Controller.Account;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Business.Base;
using Shared.Business.Config;
using Shared.Business.Resources;
using FontFamilyCore = Shared.Business.Resources.FontFamilyCore;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Shared.Connect.Controller.Core;
using Shared.Business.Storage.Dao;

namespace Shared.Business.Components.Account
{
    public class AccountDetailViewModel : BaseViewModel
    {
        private FontImageSource _fontImageSource;

        /// <summary>
        /// Path returned by the edit-image page alongside the bytes; it is saved to
        /// ProfileImageLocal only when _base64Stream is set.
        /// </summary>
        private string _locationImage;
        /// <summary>
        /// Bytes of the edited avatar from the edit-image page; a non-null value marks a pending
        /// image change, which both DoEditInfoExecute and UpdateSuccessUser check.
        /// </summary>
        private byte[] _base64Stream;
        private bool _isEnableEntry;
        private string _myReference;

        private readonly AccountConfig _accountConfig;
        private bool _isEdit;
        /// <summary>
        /// Same object as SessionStore.User; UpdateSuccessUser mutates it in place, and its fields
        /// are the baseline that edits are compared against.
        /// </summary>
        private readonly User _user;
        /// <summary>
        /// Set when the avatar picker opens the app settings, so OnAppearView can rerun the picker
        /// once when the view comes back.
        /// </summary>
        private bool _isCheckPermission;

        public DelegateCommand DoEditInfoCommand { set; get; }
        public DelegateCommand LabelTabCommand { set; get; }
        public DelegateCommand SelectAvatarImageCommand { set; get; }

        public FontImageSource FontImageSource
        {
            set => SetProperty(ref _fontImageSource, value);
            get => _fontImageSource;
        }

        public bool IsEdit
        {
            // Entering edit mode hides logout, unlocks the entries and swaps the toolbar glyph;
            // leaving it reverses all three. The setter dereferences LogoutBtn, so LogoutBtn must
            // exist before the first assignment.
            set
            {
                _isEdit = value;
                LogoutBtn.IsVisible = !value;
                IsEnableEntry       = value;

                FontImageSource = _isEdit
                    ? new FontImageSource() { Glyph = Parsers.Parse("\uF00C"), Color = Color.White, Size = 22, FontFamily = FontFamilyCore.FontAwesome5Solid }
                    : new FontImageSource() { Glyph = Parsers.Parse("\uF303"), Color = Color.White, Size = 22, FontFamily = FontFamilyCore.FontAwesome5Solid };
            }
            get => _isEdit;
        }

        public bool IsEnableEntry
        {
            set => SetProperty(ref _isEnableEntry, value);
            get => _isEnableEntry;
        }

        public string MyReference
        {
            set => SetProperty(ref _myReference, value);
            get => _myReference;
        }

        public ViewViewModel DeleteBtn { get; set; }
        public ViewViewModel LogoutBtn { get; set; }
        public AccountProperty Property { get; set; }
        
        public AccountDetailViewModel()
        {
            // The buttons are created before IsEdit = false below, because the IsEdit setter
            // writes LogoutBtn.IsVisible.
            LogoutBtn = new ViewViewModel(LogoutExecute, 500);
            // Delete is visible only when the developer config's IsUserNameReview accepts the
            // current phone number.
            DeleteBtn = new ViewViewModel(DeleteExecute, 500)
            {
                IsVisible = ConfigParam.GetDeveloperConfig().IsUserNameReview(SessionStore.User.Phone),
            };

            IsEdit = false;
            _user = SessionStore.User;
            _accountConfig = ConfigParam.GetAccountConfig();
            Property = new AccountProperty
            {
                PhoneNumber = new EntryRequireViewModel {Text = _user.Phone},
                Name        = new EntryRequireViewModel {Text = _user.Name},
                Email       = new EntryRequireViewModel {Text = _user.Email},
                Address     = new EntryRequireViewModel {Text = _user.Address},
            };

            // The reference code falls back to the phone number when MyRefId is null or blank;
            // e.g. MyRefId "" and phone "12345" gives UserRefcodeDefault + ": 12345".
            var uuid = String.IsNullOrWhiteSpace(_user.MyRefId) ? _user.Phone : _user.MyRefId;
            MyReference = Strings.UserRefcodeDefault + ": " + uuid;

            // The stored base64 avatar reaches Property.ImageUrl through a callback rather than a
            // return value, with Images.IcUserMenu passed as the third argument.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64,
                imageSource => { Property.ImageUrl = imageSource; },
                Images.IcUserMenu);

            DoEditInfoCommand            = new DelegateCommand(DoEditInfoExecute, 500);
            LabelTabCommand              = new DelegateCommand(LabelTabExecute, 500);
            SelectAvatarImageCommand     = new DelegateCommand(SelectAvatarImage, 500);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();

            // Each placeholder marks its field as required or optional from the same AccountConfig
            // flags that DoEditInfoExecute validates against.
            Property.Name.Placeholder    = _accountConfig.IsRequiredName  ? Strings.UserNameDefaultRequired    : Strings.UserNameDefault;
            Property.Email.Placeholder   = _accountConfig.IsRequiredEmail ? Strings.UserEmailDefaultRequired   : Strings.UserEmailDefault;
            Property.Address.Placeholder = _accountConfig.IsRequiredAddress ? Strings.UserAddressDefaultRequired : Strings.UserAddressDefault;
        }

        private async void LogoutExecute()
        {
            // Each server-backed action returns early when IsShowConnectedNetwork reports no
            // connection.
            if (!IsShowConnectedNetwork())
            {
                return;
            }
            // Logout is refused with a toast when the phone entry is blank, before any dialog
            // opens.
            if (string.IsNullOrWhiteSpace(Property.PhoneNumber.Text))
            {
                Toast.Show(Strings.UserRegisterPhoneEmpty, ToastDuration.Long);
                return;
            }
            PairDialog.Get()
                .SetMessage(Strings.UserProfileManagerLogoutAlert)
                .SetAcceptAction(async popup =>
                {
                    // Runs only after the user accepts the dialog; the request carries the stored
                    // phone and password with an empty country code.
                    await new DeleteController()
                        .IsWaiting()
                        .OnSubscribe(new RemoveAccRequest()
                        {
                            PhoneNumber = _user.Phone,
                            CountryCode = "",
                            Password = _user.Password,
                        })
                        .OnError((i, res) =>
                        {
                            Toast.Show(Strings.UserLogoutProfileFail, ToastDuration.Long);
                        })
                        .OnComplete(response =>
                        {
                            // A Status of 0 is handled like a transport error; any other value
                            // counts as success.
                            if (response.Status == 0)
                            {
                                Toast.Show(Strings.UserLogoutProfileFail, ToastDuration.Long);
                                return;
                            }
                            Toast.Show(Strings.UserLogoutProfileSucceed, ToastDuration.Long);
                            // On success the user, booking, address, schedule and trip stores are
                            // cleared, and only then is the app restarted.
                            UserDao.DeleteAll();
                            BookedHistoryDao.DeleteAll();
                            AddressHistoryDao.DeleteAll();
                            ScheduleOrderDao.DeleteAll();
                            OrderTripDao.DeleteAll();
                            UiUtils.RestartApp();
                        });
                })
                .ShowAsync();
        }

        /// <summary>
        /// Same flow as logout but through RemoveAccountController, with no blank-phone check and a
        /// boolean Status where false means failure.
        /// </summary>
        private async void DeleteExecute()
        {
            if (!IsShowConnectedNetwork())
            {
                return;
            }
            PairDialog.Get()
                .SetMessage(Strings.UserProfileManagerDeleteAlert)
                .SetAcceptAction(async popup =>
                {
                    await new RemoveAccountController()
                        .IsWaiting()
                        .OnSubscribe(new RemoveAccountRequest()
                        {
                            PhoneNumber = _user.Phone,
                            Password = _user.Password,
                        })
                        .OnError((i, res) =>
                        {
                            Toast.Show(Strings.UserDeleteProfileFail, ToastDuration.Long);
                        })
                        .OnComplete(response =>
                        {
                            if (!response.Status)
                            {
                                Toast.Show(Strings.UserDeleteProfileFail, ToastDuration.Long);
                                return;
                            }
                            Toast.Show(Strings.UserDeleteProfileSucceed, ToastDuration.Long);
                            UserDao.DeleteAll();
                            BookedHistoryDao.DeleteAll();
                            AddressHistoryDao.DeleteAll();
                            ScheduleOrderDao.DeleteAll();
                            OrderTripDao.DeleteAll();
                            UiUtils.RestartApp();
                        });
                })
                .ShowAsync();
        }

        /// <summary>
        /// Acts as a two-step toggle. The first tap only enters edit mode. The second tap leaves
        /// edit mode, validates and sends an update, or commits locally, depending on what changed.
        /// </summary>
        private async void DoEditInfoExecute()
        {
            if (!IsShowConnectedNetwork())
            {
                return;
            }
            // Error highlights from an earlier attempt are cleared before any new validation runs.
            Property.Email.IsError   = false;
            Property.Name.IsError    = false;
            Property.Address.IsError = false;

            if (IsEdit == false)
            {
                IsEdit = true;
            }
            else
            {
                // With no text changes and no new image, it just leaves edit mode, with no toast
                // or save.
                if (_user.Email   == Property.Email.Text &&
                    _user.Name    == Property.Name.Text &&
                    _base64Stream == null &&
                    _user.Address == Property.Address.Text)
                {
                    IsEdit = false;
                }
                else if (_user.Email   != Property.Email.Text ||
                         _user.Name    != Property.Name.Text ||
                         _user.Address != Property.Address.Text)
                {
                    // Reached when any text field differs from the stored user. Checks stop at the
                    // first failure, which marks that entry with IsError and a toast while edit
                    // mode stays on. Name and address fail only when empty, so whitespace passes.
                    if (_accountConfig.IsRequiredName && string.IsNullOrEmpty(Property.Name.Text))
                    {
                        Toast.Show(Strings.RegisterNameHolder, ToastDuration.Long);
                        Property.Name.IsError = true;
                        return;
                    }
                    // Email is checked for emptiness and format only when the config requires it;
                    // an optional email is sent as typed.
                    if (_accountConfig.IsRequiredEmail)
                    {
                        if (string.IsNullOrEmpty(Property.Email.Text))
                        {
                            Toast.Show(Strings.RegisterEmailHolder, ToastDuration.Long);
                            Property.Email.IsError = true;
                            return;
                        }
                        if (!EmailUtils.IsEmail(Property.Email.Text))
                        {
                            Toast.Show(Strings.AccountsPatternEmail, ToastDuration.Long);
                            Property.Email.IsError = true;
                            return;
                        }
                    }
                    if (_accountConfig.IsRequiredAddress && string.IsNullOrEmpty(Property.Address.Text))
                    {
                        Toast.Show(Strings.RegisterAddressHolder, ToastDuration.Long);
                        Property.Address.IsError = true;
                        return;
                    }

                    // ImageBase64 is sent empty, so the request carries only the text fields; a
                    // newly picked avatar is stored locally by UpdateSuccessUser.
                    await new TrustController()
                        .IsWaiting()
                        .OnSubscribe(new UpdateAccRequest()
                        {
                            Language = (short) SessionStore.Current.Language,
                            CountryCode = ConfigParam.GetProjectConfig().CountryCode.ToString(),
                            PhoneNumber = _user.Phone,
                            Password = _user.Password,
                            Uuid = _user.Uuid,
                            Email = Property.Email.Text,
                            Name = Property.Name.Text,
                            Address = Property.Address.Text,
                            ImageBase64 = ""
                        })
                        .IsError(response => response.Status == 0)
                        .OnError((i, res) =>
                        {
                            Toast.Show(Strings.UserUpdateProfileFail, ToastDuration.Long);
                        })
                        .OnComplete(response =>
                        {
                            // Any response not flagged by IsError, i.e. Status other than 0,
                            // commits the edits.
                            UpdateSuccessUser();
                        });
                }
                else
                {
                    // Only the image changed (all text identical, _base64Stream set), so it is
                    // committed locally without a server call.
                    UpdateSuccessUser();
                }
            }
        }

        /// <summary>
        /// Commits the entry texts into _user and adds the avatar path and base64 when a new image
        /// was picked. It then persists through UserDao.Update and sends the user under the
        /// "AccountUserInfo" key to MessagingCenter subscribers.
        /// </summary>
        private void UpdateSuccessUser()
        {
            IsEdit = false;
            Toast.Show(Strings.UserUpdateProfileSucceed, ToastDuration.Long);
            _user.Email   = Property.Email.Text;
            _user.Name    = Property.Name.Text;
            _user.Address = Property.Address.Text;
            if (_base64Stream != null)
            {
                _user.ProfileImageLocal  = _locationImage;
                _user.ProfileImageBase64 = Convert.ToBase64String(_base64Stream);
            }
            UserDao.Update(_user);
            MessagingCenter.Send(this, "AccountUserInfo", _user);
        }

        /// <summary>
        /// Shares the raw MyRefId, not the phone fallback shown in MyReference; nothing happens
        /// when _user is null.
        /// </summary>
        private async void LabelTabExecute()
        {
            if (_user != null)
            {
                await Share.RequestAsync(new ShareTextRequest
                {
                    Text  = _user.MyRefId,
                    Title = Strings.SelectToolToProcess,
                });
            }
        }

        private async void SelectAvatarImage()
        {
            // Picking is ignored outside edit mode, because only the edit flow commits a picked
            // image.
            if (!IsEdit)
            {
                return;
            }

            // The callback flags _isCheckPermission and opens the app settings page; OnAppearView
            // then reruns this method once when the view reappears.
            var              result = await MultiMedia.OpenAvatar(() =>
            {
                _isCheckPermission = true;
                NativeHelperService.Current.OpenAppSetting("");
            });
            // A null or blank path means no image was chosen, and nothing changes.
            if (string.IsNullOrWhiteSpace(result))
            {
                return;
            }

            PageMap.ShowEditImagePage(new EditImageParam
            {
                ImagePath = result,
                Callback  = (value, stream) =>
                {
                    // The edit page returns a path and the image bytes. The preview wraps the same
                    // bytes in a new MemoryStream each time ImageSource asks for one, then the
                    // edit page is popped.
                    _locationImage = value;
                    _base64Stream  = stream;
                    Property.ImageUrl = ImageSource.FromStream(() =>
                    {
                        return new MemoryStream(stream);
                    });
                    PageMap.Back();
                },
            });
        }

        public override void OnAppearView()
        {
            // Reruns the picker once after returning from the settings; the flag is cleared either
            // way, so later appearances don't reopen it.
            if (_isCheckPermission)
            {
                SelectAvatarImage();
            }
            _isCheckPermission = false;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Request code 2 also reopens the picker, giving a second route back from the settings
            // besides OnAppearView.
            if (requestCode == 2)
            {
                Logger.Debug("OnActivityResult RequestCodeSetting.RequestAppSetting=>>>>>>>>>>>>>>>>>>>");
                SelectAvatarImage();
            }
        }

        public override bool IsDeveloper()
        {
            return true;
        }
    }
}
