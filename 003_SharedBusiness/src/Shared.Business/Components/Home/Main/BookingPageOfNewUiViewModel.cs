/*
 * Adds drawer-header data to the booking page: the signed-in user's name, phone and profile image,
 * the app version text, and the drawer's padding and height. The base constructor runs first, so
 * the base Property insets already exist when the drawer padding and height are worked out here.
 * The user fields are filled from the session store in two cases: on OnCreateView, and whenever an
 * "AccountUserInfo" message arrives from AccountDetailViewModel. After the base booking fragment
 * is shown, the popup-news check runs.
 */
#region

using Shared.Business.Components.Account;
using Shared.Business.Utilities;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.Log;
using Xamarin.Essentials;
using Xamarin.Forms;

#endregion

namespace Shared.Business.Components.Home.Main
{
    public class BookingPageOfNewUiViewModel : BookingPageViewModel
    {
        private string _fullNameAndVersion;
        private string _phoneAndVersion;
        private ImageSource _imageAndVersion;
        private string _versionApp;
        private double _drawerHeaderHeight;
        private Thickness _paddingForDrawer;

        public string FullNameAndVersion
        {
            set { SetProperty(ref _fullNameAndVersion, value); }
            get => _fullNameAndVersion;
        }

        public string PhoneAndVersion
        {
            set { SetProperty(ref _phoneAndVersion, value); }
            get => _phoneAndVersion;
        }

        public ImageSource ImageAndVersion
        {
            set { SetProperty(ref _imageAndVersion, value); }
            get => _imageAndVersion;
        }

        public string VersionApp
        {
            set { SetProperty(ref _versionApp, value); }
            get => _versionApp;
        }

        public double DrawerHeaderHeight
        {
            set { SetProperty(ref _drawerHeaderHeight, value); }
            get => _drawerHeaderHeight;
        }

        public Thickness PaddingForDrawer
        {
            set { SetProperty(ref _paddingForDrawer, value); }
            get => _paddingForDrawer;
        }

        public BookingPageOfNewUiViewModel() : base()
        { 
            InitPaddingForDrawer();
            // The handler reloads everything from Storage.SessionStore rather than from the
            // message payload.
            MessagingCenter.Subscribe<AccountDetailViewModel, Business.Storage.Bo.User>(this, "AccountUserInfo", (sender, value) => {
                UpdateFullName();
            });
            
            // Padding top plus 120, so on Android 20 gives 140, and elsewhere a 44 safe-area top
            // gives 164.
            DrawerHeaderHeight = PaddingForDrawer.Top + 40 + 80;
            Logger.Debug("PaddingForDrawer.Top ==" + PaddingForDrawer.Top);
        }

        /// <summary>
        /// The base constructor calls this override before this class's constructor body runs, so
        /// it must not rely on anything set there.
        /// </summary>
        protected override void InitHeaderHomeViewModel()
        {
            Header = new HeaderHomeViewModel
            {
                Title = CoreStore.Current.AppName,
                DrawerMenus = NavigationManager.NavigationItems(),
                OnBackPressed = delegate
                {
                    OnBackButtonPressed();
                }
            };
        }

        public void InitPaddingForDrawer()
        {
            // Thickness order is left, top, right, bottom; only the top differs between Android
            // and the other platforms.
            PaddingForDrawer = AndroidVersion.Android ? new Thickness(20, 20, 0, 0) : new Thickness(20, Property.SafeAreaThickness.Top, 0, 0);
        }

        public override void OnCreateView()
        {
            UpdateFullName();
            VersionApp = string.Format(Resources.Strings.VersionName, AppInfo.Version);
            base.OnCreateView();
        }

        protected void UpdateFullName()
        {
            PhoneAndVersion = Storage.SessionStore.User.Phone; 
            FullNameAndVersion = Storage.SessionStore.User.Name;

            // A null or empty name falls back to the profile label text.
            if (string.IsNullOrEmpty(Storage.SessionStore.User.Name))
            {
                FullNameAndVersion = Resources.Strings.AccountsUserProfile;
            }

            // The image is assigned inside the callback, and IcUserMenu is the third argument
            // passed to the service.
            Shared.Core.Dependency.RetrieveImageService.RetrieveImageFromBase64(Storage.SessionStore.User.ProfileImageBase64, imageSource =>
            {
                ImageAndVersion = imageSource;
            }, Shared.Core.Resources.Images.IcUserMenu);
        }

        protected override void ShowBookingFragment()
        {
            // The news check is added only on this path, not when NavigateFragment picks the
            // view-car or confirm screen.
            base.ShowBookingFragment();
            CheckPopupNews();
        }
    }
}
