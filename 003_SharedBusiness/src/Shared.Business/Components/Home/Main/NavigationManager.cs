/*
 * Builds the navigation drawer menus as NavigationItem lists from the menu configuration.
 * NavigationItems gives one menu, and GetNavigationItemsOfXt gives another that also takes a
 * logout action. Each builder declares its entries with an Enable flag from config, drops disabled
 * ones and sorts the rest by MenuId. Position therefore comes from DrawerId values, not from
 * declaration order. HeaderHomeViewModel runs an entry's ItemClick when it is tapped.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.History;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.Support;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Home.Main
{
    public static class NavigationManager
    {
        public static List<NavigationItem> NavigationItems()
        {
            // Config is read once per call, so a later config change only shows after the list is
            // built again.
            var menuConfig = ConfigParam.GetMenuConfig();
            // After construction the list is filtered by Enable and ordered by MenuId. For
            // example, with IsFixedRoute false the FixRoute entry is removed. Help, FeedBack and
            // About all depend on IsSupportInMenu, so they appear or vanish together.
            return new List<NavigationItem>
            {
                new NavigationItem
                {
                    // Booking is always enabled and has no ItemClick, so tapping it only toggles
                    // the drawer. It is the only entry that sets TextColor and BackGroundColor.
                    MenuId = DrawerId.Booking,
                    DrawerIcon = "\uF1B9",
                    Enable = true,
                    DrawerNamer = Strings.HomeScreenTitle,
                    TextColor = Core.Resources.Colors.Primary,
                    BackGroundColor = Business.Resources.Colors.ColorDrawerActive
                },

                new NavigationItem
                {
                    MenuId = DrawerId.FixRoute,
                    DrawerIcon = "\uF4D7",
                    DrawerNamer = Strings.HomeFixedRoute,
                    ItemClick = PageMap.ShowFixedRoutePage,
                    Enable = menuConfig.IsFixedRoute
                },
                
                new NavigationItem
                {
                    MenuId = DrawerId.FixContact,
                    DrawerIcon = "\uF1B9",
                    DrawerNamer = Strings.HomeFixedContract,
                    ItemClick = PageMap.ShowFixedContractPage,
                    Enable = menuConfig.IsFixedContract
                },
                
                new NavigationItem
                {
                    MenuId = DrawerId.FixTruck,
                    DrawerIcon = "\uF0D1",
                    DrawerNamer = Strings.HomeFixedTruck,
                    Enable = menuConfig.IsFixedTruck,
                    ItemClick = PageMap.ShowFixedTruckPage
                },

                new NavigationItem
                {
                    MenuId = DrawerId.History,
                    DrawerIcon = "\uF1DA",
                    DrawerNamer = Strings.HomeHistoryTitle,
                    ItemClick = () => PageMap.ShowHistoryPage(),
                    Enable = true
                },

                new NavigationItem
                {
                    MenuId = DrawerId.Promotion,
                    DrawerIcon = "\uF06B",
                    DrawerNamer = Strings.HomePromotionTitle,
                    ItemClick = PageMap.ShowPromotionPage,
                    Enable = menuConfig.IsPromotion
                },

                new NavigationItem
                {
                    MenuId = DrawerId.Article,
                    DrawerIcon = "\uF1EA",
                    DrawerNamer = Strings.AlertDialogTitle,
                    Enable = menuConfig.IsArticle,
                    ItemClick = PageMap.ShowNotifyPage
                },

                new NavigationItem
                {
                    MenuId = DrawerId.Help,
                    DrawerNamer = Strings.HomeHelpTitle,
                    DrawerIcon = "\uF059",
                    ItemClick = () => PageMap.Next(new SupportPage()),
                    Enable = menuConfig.IsSupportInMenu
                },

                new NavigationItem
                {
                    MenuId = DrawerId.FeedBack,
                    DrawerNamer = Strings.HomeFeedbackTitle,
                    DrawerIcon = "\uF086",
                    ItemClick = () => PageMap.Next(new FeedBackPage()),
                    Enable = menuConfig.IsSupportInMenu
                },

                new NavigationItem
                {
                    MenuId = DrawerId.About,
                    DrawerNamer = Strings.HomeAboutTitle,
                    DrawerIcon = "\uF05A",
                    ItemClick = () => PageMap.Next(new AboutPage()),
                    Enable = menuConfig.IsSupportInMenu
                },
                
                new NavigationItem
                {
                    MenuId = DrawerId.ServiceSupport,
                    DrawerIcon = "\uF8D3",
                    DrawerNamer = Strings.Switchboard,
                    Enable = menuConfig.IsSwitchBoard,
                    ItemClick = () =>
                    {
                        // The hotline is read from config when the item is tapped, not when the
                        // menu is built.
                        var hotline = ConfigParam.GetString("FEEDBACK_HOTLINE");
                        // A null, empty or whitespace hotline shows a toast instead of dialling.
                        if (string.IsNullOrWhiteSpace(hotline))
                        {
                            Toast.Show(Strings.SFeedbackNoHotline, ToastDuration.Short);
                            return;
                        }
                        // Dials only after the hotline passes the blank check above.
                        Utils.CallPhone(hotline);
                    }
                },
            }.Where(menu => menu.Enable)
                .OrderBy(item => item.MenuId).ToList();
        }

        /// <summary>
        /// Builds the second menu. History, Language and Logout are always enabled, and
        /// logoutExecute becomes the Logout entry's click action.
        /// </summary>
        public static List<NavigationItem> GetNavigationItemsOfXt(System.Action logoutExecute)
        {
            var menuConfig = ConfigParam.GetMenuConfig();
            // The member card config may be null; the Card entry's Enable then falls back to false
            // and hides it.
            var memberCardConfig = ConfigParam.GetMemberCardAndBonusPointConfig();
            var rv = new List<NavigationItem>
            {
                new NavigationItem
                {
                    // Unlike the first builder, this History entry opens the page with a title and
                    // a param whose BookAgain delegate is BookAgainFromHistoryOfNewTrip.
                    MenuId = DrawerId.History,
                    DrawerIcon = "\uF1DA",
                    DrawerNamer = Strings.HomeHistoryTitle,
                    ItemClick = () =>
                    {
                        var title = Strings.HistoryTitle;
                        var param = new HistoryPageParam
                        {
                            BookAgain = BookingUtils.BookAgainFromHistoryOfNewTrip
                        };
                        PageMap.ShowHistoryPage(title, param);
                    },
                    Enable = true
                },

                new NavigationItem
                {
                    MenuId = DrawerId.Article,
                    DrawerIcon = "\uF1EA",
                    DrawerNamer = Strings.AlertDialogTitle,
                    Enable = menuConfig.IsArticle,
                    ItemClick = PageMap.ShowNotifyPage
                },
                
                new NavigationItem
                {
                    MenuId = DrawerId.Card,
                    DrawerIcon = "\uF09D",
                    DrawerNamer = Strings.HomeCardTitle,
                    Enable = memberCardConfig?.UseMemberCard ?? false,
                    ItemClick = async () =>
                    {
                        // Assigned to an Action, so this lambda runs as async void and the caller
                        // does not wait for it. The page opens only after the card lookup returns
                        // and CheckValidMemberCard accepts its status.
                        var rs = await MemberCardUtils.GetMemberCard();
                        if (MemberCardUtils.CheckValidMemberCard(rs.Status))
                        {
                            PageMap.ShowMemberCardPage(rs);
                        }
                    }
                },

                new NavigationItem
                {
                    MenuId = DrawerId.Help,
                    DrawerNamer = Strings.HomeHelpTitle,
                    DrawerIcon = "\uF059",
                    ItemClick = () => PageMap.Next(new SupportPage()),
                    Enable = menuConfig.IsSupportInMenu
                },

                new NavigationItem
                {
                    MenuId = DrawerId.FeedBack,
                    DrawerNamer = Strings.HomeFeedbackTitle,
                    DrawerIcon = "\uF086",
                    ItemClick = () => PageMap.Next(new FeedBackPage()),
                    Enable = menuConfig.IsSupportInMenu
                },

                new NavigationItem
                {
                    MenuId = DrawerId.About,
                    DrawerNamer = Strings.HomeAboutTitle,
                    DrawerIcon = "\uF05A",
                    ItemClick = () => PageMap.Next(new AboutPage()),
                    Enable = menuConfig.IsSupportInMenu
                },
                
                new NavigationItem
                {
                    MenuId = DrawerId.ServiceSupport,
                    DrawerIcon = "\uF8D3",
                    DrawerNamer = Strings.SwitchboardV2,
                    Enable = menuConfig.IsSwitchBoard,
                    ItemClick = () =>
                    {
                        // Same hotline handling as in NavigationItems, but the entry is labelled
                        // SwitchboardV2.
                        var hotline = ConfigParam.GetString("FEEDBACK_HOTLINE");
                        if (string.IsNullOrWhiteSpace(hotline))
                        {
                            Toast.Show(Strings.SFeedbackNoHotline, ToastDuration.Short);
                            return;
                        }
                        Utils.CallPhone(hotline);
                    }
                },
                
                new NavigationItem
                {
                    MenuId = DrawerId.Language,
                    DrawerIcon = "\uF1AB",
                    DrawerNamer = Strings.Language,
                    Enable = true,
                    ItemClick = Languages.LanguageListPopup.Show
                },

                new NavigationItem
                {
                    MenuId = DrawerId.Logout,
                    DrawerIcon = "\uF2F5",
                    DrawerNamer = Strings.BtnLogout,
                    Enable = true,
                    ItemClick = logoutExecute
                },
            }.Where(menu => menu.Enable)
                .OrderBy(item => item.MenuId).ToList();
            // The list is already filtered to enabled entries and sorted by MenuId.
            return rv;
        }
    }
    
    /// <summary>
    /// Thông tin menu NavigationDrawer
    /// </summary>
    public class NavigationItem
    {
        /// <summary>
        /// Sort key for both builders, so the order of DrawerId values sets each entry's position
        /// in the drawer.
        /// </summary>
        public DrawerId MenuId { get; set; }
        
        public string DrawerNamer { get; set; }
        
        public string DrawerIcon { get; set; }
        
        /// <summary>
        /// Click item
        /// </summary>
        public System.Action ItemClick { get; set; }
        
        /// <summary>
        /// Thông tin có hiển thị trên menu hay không
        /// </summary>
        public bool Enable { get; set; }

        /// <summary>
        /// Among the shown entries, only the Booking entry in NavigationItems sets this and
        /// BackGroundColor.
        /// </summary>
        public Xamarin.Forms.Color TextColor { get; set; }

        public Xamarin.Forms.Color BackGroundColor { get; set; }
    }
}
