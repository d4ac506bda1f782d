/*
 * Configures the JalbeTor dashboard tabs: a key-to-tab table builds each page's view, and colour
 * and font overrides style the menu icons. OnSelectionChanged shows a tab, building its content
 * only on the first visit or while the tab still holds a wait placeholder. It then asks the
 * content's binding context to reload on that first visit or to update on later ones.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Promotion;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.JalbeTor2023.AboutMe;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using FontFamilyCore = Shared.Business.Resources.FontFamilyCore;
using Strings = Shared.Business.Resources.Strings;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{
    public class DashboardTabManagerJalbeTor : DashboardTabManager
    {
        public ObservableCollection<TabItemHeaderContent> TabItems { get; set; }
        /// <summary>
        /// Lookups use the active tab item's Key, not its position, so the gaps between keys 0, 1,
        /// 3 and 5 are fine. Each read builds a fresh dictionary with fresh view factories, and new
        /// hides the base member.
        /// </summary>
        public new static Dictionary<int, TabItemModel> MenuConfigDic =>
            new Dictionary<int, TabItemModel> {
                {0, new TabItemModel(() => Strings.HomeDashboard,  () => new DashboardTabViewJalbeTor(), false)},
                {1, new TabItemModel(() => Strings.ActivityDashboard,  () => PageMap.NavigationNextPage.GetDashboardHistoryTabView(isVisibleHeader: true), true)},
                {3, new TabItemModel(() => Strings.PromotionDashboard,  () => new PromotionInfoTabView(showTabMenuHeader: true), true)},
                {5, new TabItemModel(() => Strings.AccountDashboard,  () => new AboutMeJALBETORTabView(), true)},
            };

        protected override Color GetMenuIconInactiveColor()
        {
            return Colors.JalbeTorMenuInActive;
        }

        protected override string GetMenuIconActiveFontFamily()
        {
            return FontFamilyCore.FontJalbeTorSolid;
        }

        protected override string GetMenuIconInactiveFontFamily()
        {
            return FontFamilyCore.FontJalbeTorLight;
        }

        public override void OnSelectionChanged(int index = 0)
        {
            try
            {
                var item = TabItems[index];
                UpdateMenu(item);
                // Falls back to this class's table only when the base MenuConfig has not been set.
                if (MenuConfig == null)
                    MenuConfig = MenuConfigDic;
                var menuItem = MenuConfig.TryGet(_activeSfTabItem.Key);

                // An active key missing from the table throws here and lands in the catch below.
                if (menuItem == null)
                    throw new ArgumentException("OnSelectionChanged Menu chưa được định nghĩa");
                var tabItem = SfTabView.Items[index];
                // Null content or a wait indicator counts as unbuilt, so MainGrid runs once per
                // tab.
                var isFirstTime = tabItem.Content == null || tabItem.Content is WaitIndicator || tabItem.Content is WaitIndicatorHeader;
                if (isFirstTime)
                {
                    tabItem.Content = menuItem.MainGrid();
                }
                TabItemViewModel =
                    tabItem.Content.BindingContext.CastObject<ITabItem>();
                if (isFirstTime)
                {
                    TabItemViewModel.OnTabReload();
                }
                else
                {
                    TabItemViewModel.OnTabUpdate();
                }
            }
            catch (Exception exception)
            {
                // Any failure, including an index outside TabItems, is only logged at debug level
                // and is not rethrown.
                Core.Log.Logger.Debug(nameof(OnSelectionChanged), exception);
            }
        }
    }
}
