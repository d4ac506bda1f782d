/*
 * View model for the home screen's header bar and its navigation drawer. The constructor wires up
 * the commands and a language view model. The Set*Header methods switch the bar between menu,
 * back, close and hidden modes by changing the icon, the visibility flags, swiping and
 * NavigationType. MenuCommand reads NavigationType to decide between toggling the drawer and
 * invoking OnBackPressed. The drawer itself is captured once through DrawerToggleCommand. Until
 * that happens, menu taps, CloseMenu and TapBackButtonPressed leave the drawer untouched.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Config;
using Shared.Business.Languages;
using Shared.Business.Resources;
using Shared.Core.MVVM;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNavigationDrawer.XForms;

namespace Shared.Business.Components.Home.Main
{
    public class HeaderHomeViewModel : BindableBase
    {
        private string _title;
        private string _iconNameMenu;
        /// <summary>
        /// Starts true, so the icon and the image are both visible until one of the Set*Header
        /// methods runs.
        /// </summary>
        private bool _isVisibleIcon = true;
        private bool _isVisibleImage = true;
        /// <summary>
        /// Stays null until OnToggleDrawer stores the drawer sent by DrawerToggleCommand, and every
        /// member other than ToggleDrawer works through this field.
        /// </summary>
        private SfNavigationDrawer _sfNavigationDrawer;
        private bool _enableSwipeGesture;
        private LanguageViewModel _language;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string IconNameMenu
        {
            get => _iconNameMenu;
            set => SetProperty(ref _iconNameMenu, value);
        }

        public bool IsVisibleIcon
        {
            get => _isVisibleIcon;
            set => SetProperty(ref _isVisibleIcon, value);
        }

        public bool IsVisibleImage
        {
            get => _isVisibleImage;
            set => SetProperty(ref _isVisibleImage, value);
        }

        public bool EnableSwipeGesture
        {
            get => _enableSwipeGesture;
            set => SetProperty(ref _enableSwipeGesture, value);
        }

        /// <summary>
        /// Set without change notification; ToggleDrawer reads it to choose between toggling the
        /// drawer and calling OnBackPressed.
        /// </summary>
        public NavigationType NavigationType { get; set; }

        public DelegateCommand<SfNavigationDrawer> MenuCommand { get; set; }

        public DelegateCommand<object> MenuItemTapCommand { get; set; }

        public DelegateCommand<object> DrawerToggleCommand { get; set; }

        public List<NavigationItem> DrawerMenus { get; set; }

        public DelegateCommand AccountInfoTapCommand { get; set; }

        public Action OnBackPressed { get; set; }

        public LanguageViewModel Language
        {
            get => _language;
            set => SetProperty(ref _language, value);
        }

        public HeaderHomeViewModel()
        {
            MenuItemTapCommand = new DelegateCommand<object>(OnMenuItemSelected);
            MenuCommand = new DelegateCommand<SfNavigationDrawer>(ToggleDrawer);
            DrawerToggleCommand = new DelegateCommand<object>(OnToggleDrawer);
            AccountInfoTapCommand = new DelegateCommand(AccountInfoTapExecute);

            // Uses the same glyph as SetBackHeader when IsDashboard is true, otherwise the one
            // SetMenuHeader uses; NavigationType keeps its default until a Set*Header call.
            IconNameMenu = AppThemeConfigUtils.IsDashboard ? "\uF060" : "\uF0C9";
            // The callback closes an open drawer first, so the language popup is not shown on top
            // of it.
            Language = new LanguageViewModel(LanguageManager.Active, () =>
            {
                CloseMenu();
                LanguageListPopup.Show();
            });
        }

        /// <summary>
        /// Opens the account detail page when support is configured in the menu, and the plain
        /// account page otherwise.
        /// </summary>
        private static void AccountInfoTapExecute()
        {
            if (ConfigParam.GetMenuConfig().IsSupportInMenu)
            {
                PageMap.NavigationNextPage.ShowAccountDetailPage();
                return;
            }

            PageMap.NavigationNextPage.ShowAccountPage();
        }

        public void SetBackHeader()
        {
            IconNameMenu = "\uF060";
            NavigationType = NavigationType.Back;
            EnableSwipeGesture = false;
            IsVisibleIcon = true;
            IsVisibleImage = false;
        }

        public void SetCloseHeader()
        {
            IconNameMenu = "\uF00D";
            NavigationType = NavigationType.Close;
            EnableSwipeGesture = false;
            IsVisibleIcon = true;
            IsVisibleImage = false;
        }
        
        /// <summary>
        /// Leaves IconNameMenu and NavigationType as the previous mode set them, so MenuCommand
        /// keeps that mode's behaviour while hidden.
        /// </summary>
        public void SetHideHeader()
        {
            EnableSwipeGesture = false;
            IsVisibleIcon = false;
            IsVisibleImage = false;
        }

        public void SetMenuHeader()
        {
            IconNameMenu = "\uF0C9";
            NavigationType = NavigationType.Menu;
            EnableSwipeGesture = true;
            IsVisibleImage = Constants.IsImageNavigationDrawer;
            // Exactly one of image and icon is shown: if IsImageNavigationDrawer is true the image
            // shows and the icon hides, otherwise the reverse.
            IsVisibleIcon = !IsVisibleImage;
        }

        private void OnMenuItemSelected(object o)
        {
            // Expects the list view's tap event args; null args or null item data end early, and
            // any other argument type fails the cast.
            var ev = (ItemTappedEventArgs)o;
            var menu = (NavigationItem)ev?.ItemData;
            if (menu == null)
            {
                return;
            }

            // The drawer is toggled before the item's action runs, so it collapses as the action
            // starts; entries without ItemClick only toggle it.
            _sfNavigationDrawer?.ToggleDrawer();
            menu.ItemClick?.Invoke();
        }

        /// <summary>
        /// Toggle navigation drawer
        /// </summary>
        /// <param name="navigationDrawer"></param>
        private void ToggleDrawer(SfNavigationDrawer navigationDrawer)
        {
            // Menu mode toggles the drawer passed as the command parameter, not the captured one;
            // Back and Close call OnBackPressed; any other value does nothing.
            if (NavigationType == NavigationType.Menu)
            {
                navigationDrawer?.ToggleDrawer();
                return;
            }

            if (NavigationType == NavigationType.Back ||
                NavigationType == NavigationType.Close)
            {
                OnBackPressed?.Invoke();
            }
        }

        /// <summary>
        /// Chạy khi load navigation drawer
        /// </summary>
        /// <param name="obj"></param>
        private void OnToggleDrawer(object obj)
        {
            // Only the first drawer is kept; later calls with another drawer are ignored.
            if (_sfNavigationDrawer == null)
            {
                _sfNavigationDrawer = (SfNavigationDrawer)obj;
            }
        }

        public void CloseMenu()
        {
            // Toggles only when open, because toggling a closed drawer would open it.
            if (_sfNavigationDrawer is { IsOpen: true })
            {
                _sfNavigationDrawer?.ToggleDrawer();
            }
        }

        /// <summary>
        /// Returns true when the back press was used to close an open drawer, and false when there
        /// is no drawer or it is closed, leaving the caller to handle back.
        /// </summary>
        public bool TapBackButtonPressed()
        {
            if (_sfNavigationDrawer is not { IsOpen: true })
            {
                return false;
            }

            _sfNavigationDrawer.ToggleDrawer();
            return true;
        }
    }
}
