/*
 * Runs the dashboard tab bar. It highlights the selected header and builds each tab's content view
 * only on first visit, using a menu map keyed by the header's Key. It then forwards appear and
 * disappear events to that tab's view model. The constructor subscribes to a MessagingCenter
 * message named after the class, so other code can switch tabs by sending a DashboardTabParam.
 * SfTabView must be assigned before selection, SelectedIndex or NextTab are used. Subclasses can
 * override the colours, fonts, NextTab and OnSelectionChanged.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Notify;
using Shared.Business.Components.Promotion;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using FontFamilyCore = Shared.Business.Resources.FontFamilyCore;
using Strings = Shared.Business.Resources.Strings;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace Shared.Business.Components.Dashboard
{
    public class DashboardTabManager : IDashboardTabManager, IOnAppearView, IOnDisappearView
    {
        /// <summary>
        /// The header currently shown as active; it stays null until the first successful
        /// UpdateMenu.
        /// </summary>
        protected TabItemHeaderContent _activeSfTabItem;

        /// <summary>
        /// Title, fontIcon, view hiển thị theo index của item
        /// </summary>
        private Dictionary<int, TabItemModel> DefaultMenu => new Dictionary<int, TabItemModel>
        {
            { ( int ) DashboardTab.Dashboard, new TabItemModel(() => Strings.HomeDashboard, () => new DashboardTabView(), false) },
            { ( int ) DashboardTab.History, new TabItemModel(() => Strings.ActivityDashboard, () => PageMap.NavigationNextPage.GetDashboardHistoryTabView(true), true) },
            { ( int ) DashboardTab.Notify, new TabItemModel(() => Strings.NotifyDashboard, () => new NotifyTabView(true), true) },
            { ( int ) DashboardTab.Promotion, new TabItemModel(() => Strings.HomePromotionTitle, () => new PromotionInfoTabView(true), true) },
        };

        /// <summary>
        /// When null at selection time, this is filled from DefaultMenu, which builds a new
        /// dictionary on every read. Entries hold factories, so a view is created only when its tab
        /// first needs content. Keys are DashboardTab values cast to int, matched against the
        /// header's Key.
        /// </summary>
        public Dictionary<int, TabItemModel> MenuConfig { get; set; }

        public SfTabView SfTabView { get; set; }
        
        protected ITabItem TabItemViewModel { get; set; }

        public DashboardTabManager()
        {
            // Lưu ý: tránh quên unsubscribe khi backHome hoặc exitApp
            MessagingCenter.Unsubscribe<DashboardTabManager>(this, nameof(DashboardTabManager));

            // A DashboardTabParam sent under this message name moves the tab bar to MenuPosition
            // through the overridable NextTab.
            MessagingCenter.Subscribe(this, nameof(DashboardTabManager), (DashboardTabParam param) =>
            {
                NextTab(param.MenuPosition);
            });

        }

        /// <summary>
        /// The old header must be reset before _activeSfTabItem is replaced; in the other order the
        /// previous tab would keep its active colours.
        /// </summary>
        protected void UpdateMenu(TabItemHeaderContent item)
        {
            UpdateInActiveMenu();

            UpdateActiveMenu(item);
        }

        private void UpdateActiveMenu(TabItemHeaderContent item)
        {
            _activeSfTabItem = item;

            _activeSfTabItem.TextColor = GetMenuIconActiveColor();
            // The icon copies the text colour so both parts of the header always match.
            _activeSfTabItem.IconColor = _activeSfTabItem.TextColor;
            _activeSfTabItem.IconFontFamily = GetMenuIconActiveFontFamily();
        }

        protected virtual Color GetMenuIconActiveColor() => Colors.MenuIconActive;

        protected virtual Color GetMenuIconInactiveColor() => Colors.MenuIconInactive;

        protected virtual string GetMenuIconInactiveFontFamily() => FontFamilyCore.FontAwesome5ProLight;

        protected virtual string GetMenuIconActiveFontFamily() => FontFamilyCore.FontAwesome5Solid;

        /// <summary>
        /// Does nothing before any tab has been selected.
        /// </summary>
        public void UpdateInActiveMenu()
        {
            if (_activeSfTabItem == null)
            {
                return;
            }

            _activeSfTabItem.TextColor = GetMenuIconInactiveColor();
            _activeSfTabItem.IconColor = _activeSfTabItem.TextColor;
            _activeSfTabItem.IconFontFamily = GetMenuIconInactiveFontFamily();
        }

        public virtual void OnSelectionChanged(int index = 0)
        {
            try
            {
                // A bad index, a header that is not a TabItemHeaderContent, or a Key missing from
                // MenuConfig all end in the catch below. That catch only logs, so any steps
                // already done, such as the new highlight, stay in place.
                var sfTabItem = SfTabView.Items[index];

                UpdateMenu(sfTabItem.HeaderContent.CastObject<TabItemHeaderContent>());

                MenuConfig ??= DefaultMenu;
                var menu = MenuConfig.TryGet(_activeSfTabItem.Key);

                if (menu == null)
                {
                    throw new ArgumentException("OnSelectionChanged Menu chưa được định nghĩa");
                }

                // Content counts as unbuilt while it is null or still a wait-indicator
                // placeholder; the factory then runs once, and later selections reuse the built
                // view.
                var lazyLoad = sfTabItem.Content == null || sfTabItem.Content is WaitIndicator || sfTabItem.Content is WaitIndicatorHeader;
                
                if (lazyLoad)
                {
                    sfTabItem.Content = menu.MainGrid();
                }

                // The content's BindingContext must implement ITabItem. A freshly built tab gets
                // OnTabReload and an existing one OnTabUpdate; for example, the first visit to
                // Notify creates NotifyTabView and reloads it, while later visits only update it.
                TabItemViewModel = sfTabItem.Content.BindingContext.CastObject<ITabItem>();

                if (lazyLoad)
                {
                    TabItemViewModel.OnTabReload();
                }
                else
                {
                    TabItemViewModel.OnTabUpdate();
                }
            }
            catch (Exception e)
            {
                Logger.Debug(nameof(OnSelectionChanged), e);
            }
        }

        public int SelectedIndex
        {
            get => SfTabView.SelectedIndex;
            set => SfTabView.SelectedIndex = value;
        }

        /// <summary>
        /// Appear and disappear reach only the most recently selected tab's view model, and do
        /// nothing before the first selection.
        /// </summary>
        public void OnAppearView()
        {
            TabItemViewModel?.OnTabAppearView();
        }

        public void OnDisappearView()
        {
            TabItemViewModel?.OnTabDisappearView();
        }

        /// <summary>
        /// Only sets SfTabView.SelectedIndex; it calls no other method in this class.
        /// </summary>
        protected virtual void NextTab(int index)
        {
            SfTabView.SelectedIndex = index;
        }
    }
}
