/*
 * On each selection it updates the header menu and looks up the menu entry for the active header's
 * key. It builds that tab's content the first time, or while the tab still holds a wait indicator.
 * It then tells the content's ITabItem view model to reload if the content was just built, or to
 * update if it was already there. Any failure is logged at debug level and the method returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Business.Components.Dashboard;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.GalteTix.AboutMe;
using Shared.Business.PartnerComponents.GalteTix.Notify;
using Shared.Business.PartnerComponents.GalteTix.Wallet;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    /// <summary>
    /// The GalteTix dashboard tabs: the page draws its own tab bar (TabItems), the tab view only holds the
    /// contents, made on first selection from the menu of the header's key.
    /// </summary>
    public class DashboardTabManagerSfTabView : DashboardTabManager
    {
        public ObservableCollection<DashboardTabManagerGalteTixModel> TabItems { get; set; }

        /// <summary>
        /// The getter builds a new dictionary on every read. It is read only while MenuConfig is
        /// null, so the stored config is built once and a config set beforehand takes precedence.
        /// </summary>
        private static Dictionary<int, TabItemModel> GalteTixMenu => new Dictionary<int, TabItemModel>
        {
            { FooterMenuPosition.HomeDashboard, new TabItemModel(() => Strings.HomeDashboard, () => new DashboardTabViewGalteTix(), false) },
            { FooterMenuPosition.ActivityDashboard, new TabItemModel(() => Strings.ActivityDashboard, () => PageMap.NavigationNextPage.GetDashboardHistoryTabView(true), true) },
            { FooterMenuPosition.NotifyDashboard, new TabItemModel(() => Strings.NotifyDashboard, () => new NotifyTabViewGalteTix(true), true) },
            { FooterMenuPosition.Wallet, new TabItemModel(() => Strings.WalletDashboard, () => new WalletTabView(), true) },
            { FooterMenuPosition.Account, new TabItemModel(() => Strings.AccountDashboard, () => new AboutMeTabView(), true) },
        };

        public override void OnSelectionChanged(int index = 0)
        {
            try
            {
                // UpdateMenu runs before _activeSfTabItem is read below. An index out of range for
                // TabItems throws here and is caught below.
                UpdateMenu(TabItems[index].HeaderContent);

                MenuConfig ??= GalteTixMenu;
                var menu = MenuConfig.TryGet(_activeSfTabItem.Key);
                if (menu == null)
                {
                    throw new ArgumentException("OnSelectionChanged: no menu for key " + _activeSfTabItem.Key);
                }

                var tabItem = SfTabView.Items[index];
                // A tab holding no content, a WaitIndicator or a WaitIndicatorHeader counts as not
                // loaded yet; any other content is reused.
                var lazyLoad = tabItem.Content == null || tabItem.Content is WaitIndicator || tabItem.Content is WaitIndicatorHeader;
                if (lazyLoad)
                {
                    tabItem.Content = menu.MainGrid();
                }

                TabItemViewModel = tabItem.Content.BindingContext.CastObject<ITabItem>();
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
    }
}
