/*
 * Backs an account-detail screen that fills its profile fields, profile image and reference-code
 * label from SessionStore.User each time it is created or appears. Logout and account deletion
 * follow the same path: check the network, ask for confirmation in a two-button dialog, then send
 * the session phone and password to a server controller. On a successful reply, both clear the
 * local user, booking, address, schedule and trip tables and then restart the app. The edit
 * command opens the edit page, and tapping the label shares the reference code through the
 * platform share sheet.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using System;
using Xamarin.Essentials;

namespace Shared.Business.Components.Account
{
    public class AccountDetailV2ViewModel : Base.BaseViewModel
    {
		private string _myReference;
		public string MyReference { get => _myReference; set => SetProperty(ref _myReference, value); }

		public DelegateCommand DoEditInfoCommand { get; set; }
		public DelegateCommand LabelTabCommand { get; set; }
		public ViewViewModel DeleteBtn { get; set; }
		public ViewViewModel LogoutBtn { get; set; }
		public AccountProperty Property { get; }
		public AccountDetailV2ViewModel()
        {
            var config = ConfigParam.GetAccountConfig();
			// The presenter-reference entry is shown only when the account config enables
			// references and the session user has a non-blank ReferUser; OnSetupEdit then applies
			// the rest of the config to the property set.
			Property = new AccountProperty()
			{
				PresenterReferenceName = new EntryViewModel(null, 500){ IsVisible = config.IsReference && !string.IsNullOrWhiteSpace(SessionStore.User.ReferUser) },
			}.OnSetupEdit(config);
			LogoutBtn = new ViewViewModel(LogoutExecute);
			// The delete button is hidden unless the developer config's IsUserNameReview accepts
			// the session phone.
			DeleteBtn = new ViewViewModel(DeleteExecute) { IsVisible = ConfigParam.GetDeveloperConfig().IsUserNameReview(SessionStore.User.Phone) };
			DoEditInfoCommand = new DelegateCommand(DoEditInfoExecute);
            LabelTabCommand = new DelegateCommand(LabelTabExecute);
        }

        public override void OnCreateView()
        {
			Property.UpdateUserInfo(SessionStore.User);
			RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource => { Property.ImageUrl = imageSource; },Images.IcUserMenu);
			// A blank or whitespace MyRefId falls back to the phone, so MyRefId "" with Phone
			// "0123" yields the label text "<UserRefcodeDefault>: 0123".
			var referenceName = string.IsNullOrWhiteSpace(SessionStore.User.MyRefId) ? SessionStore.User.Phone : SessionStore.User.MyRefId;
			MyReference = $"{Strings.UserRefcodeDefault}: {referenceName}";
        }

        public override void OnAppearView()
        {
            // The whole setup is rerun on every appearance, so the fields, image and label re-read
            // SessionStore.User each time rather than only at creation.
            OnCreateView();
        }

		private async void LogoutExecute()
		{
            if (!IsShowConnectedNetwork()) return;

            // This checks the phone text shown on screen, but the request below sends
            // SessionStore.User.Phone.
            if (string.IsNullOrWhiteSpace(Property.PhoneNumber.Text)) 
            {
                Toast.Show(Strings.UserRegisterPhoneEmpty, ToastDuration.Long);
                return;
            }

            _ = PairDialog.Get()
                .SetMessage(Strings.UserProfileManagerLogoutAlert)
                .SetAcceptAction(async popup => 
                {
                    await new DeleteController()
                        .IsWaiting()
                        .OnSubscribe(new RemoveAccRequest() { PhoneNumber = SessionStore.User.Phone, CountryCode = "", Password = SessionStore.User.Password })
                        .OnError((i, res) => Toast.Show(Strings.UserLogoutProfileFail, ToastDuration.Long))
                        .OnComplete(response => 
                        {
                            // The logout reply carries a numeric status, and only 0 counts as
                            // failure; any other value goes on to clear the local data.
                            if(response.Status == 0)
                            {
                                Toast.Show(Strings.UserLogoutProfileFail, ToastDuration.Long); return;
                            }
                            Toast.Show(Strings.UserLogoutProfileSucceed, ToastDuration.Long);
                            // Local tables are cleared before the restart, so the app comes back
                            // up without the stored session data.
                            UserDao.DeleteAll();
                            BookedHistoryDao.DeleteAll();
                            AddressHistoryDao.DeleteAll();
                            ScheduleOrderDao.DeleteAll();
                            OrderTripDao.DeleteAll();
                            UiUtils.RestartApp();
                        });
                }).ShowAsync();

		}

        private async void DeleteExecute()
        {
            if (!IsShowConnectedNetwork()) return;

            _ = PairDialog.Get()
                .SetMessage(Strings.UserProfileManagerDeleteAlert)
                .SetAcceptAction(async popup =>
                {
                    await new RemoveAccountController()
                        .IsWaiting()
                        .OnSubscribe(new RemoveAccountRequest() { PhoneNumber = SessionStore.User.Phone, Password = SessionStore.User.Password })
                        .OnError((i, res) => Toast.Show(Strings.UserDeleteProfileFail, ToastDuration.Long))
                        .OnComplete(response =>
                        {
                            // The delete reply carries a boolean status, unlike the numeric one
                            // used by logout.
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
                }).ShowAsync();
        }

        private async void DoEditInfoExecute()
        {
			PageMap.NavigationNextPage.ShowAccountEditPage();
		}


		private async void LabelTabExecute()
        {
			var referenceName = string.IsNullOrWhiteSpace(SessionStore.User.MyRefId) ? SessionStore.User.Phone : SessionStore.User.MyRefId;
			// Both MyRefId and Phone can be blank, and in that case nothing is shared.
			if (string.IsNullOrWhiteSpace(referenceName)) return;
			await Share.RequestAsync(new ShareTextRequest()
			{
				Text = referenceName,
				Title = Strings.SelectToolToProcess
			});
		}

        public override bool IsDeveloper() => false;
    }
}
