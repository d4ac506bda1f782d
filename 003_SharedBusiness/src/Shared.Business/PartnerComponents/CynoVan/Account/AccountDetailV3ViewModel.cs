/*
 * Shows the signed-in user's account screen: a tappable name label, a profile image and a menu
 * list whose last action can log out. The constructor builds the menu and the name label once,
 * while OnCreateView and OnAppearView reread SessionStore on each appearance so name and photo
 * stay current. Logout goes through a confirmation dialog, a DeleteController request and, on
 * success, wipes the local tables and restarts the app.
 */
using System;
using FFImageLoading.Forms;
using Shared.Business.Components;
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Controller.Account;
using Shared.Core.Constant;
using Shared.Core.Converter;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.CynoVan.Account
{
    public class AccountDetailV3ViewModel : ListViewViewModel<NavigationItem>
    {
        private ImageSource _imageUrl;
        public ImageSource ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public LabelViewModel FullName { get; set; }

        public AccountDetailV3ViewModel()
        {
            // Tapping the name opens the account edit page; OnAppearView then refreshes the name
            // and photo when the user returns.
            FullName = new LabelViewModel(() =>
            {
                PageMap.NavigationNextPage.ShowAccountEditPage();
            }, 500L);
            // The menu is built only here, so it does not change on later appearances.
            UpdateMenu();
        }

        private void UpdateFullName()
        {
            // An empty, null or whitespace-only name falls back to the phone number; a name of "
            // " therefore shows the phone.
            FullName.Text = !string.IsNullOrWhiteSpace(SessionStore.User.Name) ? SessionStore.User.Name : SessionStore.User.Phone;
        }

        public override void ItemTappedExecute(NavigationItem t)
        {
            // An item with no ItemClick does nothing when tapped.
            t.ItemClick?.Invoke();
        }

        private void UpdateMenu()
        {
            // LogoutExecute is handed to the navigation items as the logout callback.
            DataSet = NavigationManager.GetNavigationItemsOfXt(LogoutExecute).ToObservableCollection();
        }

        public override void OnCreateView()
        {
            UpdateFullName();

            // The image is set inside the callback, not from a return value.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, (imageSource) =>
            {
                ImageUrl = imageSource;
            }, Images.IcUserMenu);
        }

        public override void OnAppearView()
        {
            OnCreateView();
        }

        public override bool IsDeveloper()
        {
            return false;
        }

        private static async void LogoutExecute()
        {
            // Nothing is sent until the user accepts the dialog.
            PairDialog.Get().
                SetMessage(Strings.UserProfileManagerLogoutAlert).
                SetAcceptAction(async (popup) =>
                {
                    await new DeleteController().
                    IsWaiting(true).
                    OnSubscribe(new RemoveAccRequest()
                    {
                        PhoneNumber = SessionStore.User.Phone,       
                        CountryCode = "",
                        Password = SessionStore.User.Password
                    }).
                    OnError((i, res) =>
                    {
                        Toast.Show(Strings.UserLogoutProfileFail, ToastDuration.LENGTH_SHORT);
                    }).
                    OnComplete((response) =>
                    {
                        // A Status of 0 counts as failure and shows the same toast as the error
                        // path, keeping all local data.
                        if (response.Status == 0)
                        {
                            Toast.Show(Strings.UserLogoutProfileFail, ToastDuration.LENGTH_SHORT);
                            return;
                        }

                        Toast.Show(Strings.UserLogoutProfileSucceed, ToastDuration.LENGTH_SHORT);

                        // Local tables are cleared only after a successful response and before the
                        // restart, so the app starts again without the stored user.
                        UserDao.DeleteAll();
                        BookedHistoryDao.DeleteAll();
                        AddressHistoryDao.DeleteAll();
                        ScheduleOrderDao.DeleteAll();
                        OrderTripDao.DeleteAll();
                        UiUtils.RestartApp();
                    });
                }).
                ShowAsync();
        }

    }
}
