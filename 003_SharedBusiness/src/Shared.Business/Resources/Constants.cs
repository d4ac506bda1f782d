/*
 * Gathers app-wide settings for the business layer: compile-time constants, plus static properties
 * that pass a key name and a value of the property's type to the inherited ResValue methods Get
 * and GetBoolean. These properties are expression-bodied, so each read runs the call again rather
 * than keeping a stored result. The image properties also build a new ImageViewModel argument on
 * every read. The remaining members are plain numbers for timing, car-type codes, header height
 * and schedule limits.
 */
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Resources
{
    public sealed class Constants : ResValue
    {
        public const string StringArgs = "#";

        public static bool FavoriteCompany => GetBoolean("FavoriteCompany");

        /// <summary>
        /// Members declared const are copied into calling assemblies at compile time, so changing
        /// one here needs those callers rebuilt; the static properties are evaluated at run time
        /// instead.
        /// </summary>
        public const int DeltaTimeServer = 25200000;
        public const int TimeRingToneShort = 3;
        public const int TimeRingToneLong = 3;
        public const int CartypeAnySeat = 0;
        public const int CartypeAnyOfAnySeat = 100;
        public const int UnitSecondsPerMilliseconds = 1000;
        public const int DelayExitApp = 2000;
        public static int AdditionTimeDefault => Get("AdditionTimeDefault", 150);
        public static int VehicleAverageSpeed => Get("VehicleAverageSpeed", 30);
        public static float RatioDistance => Get("RatioDistance", 1.2.Float());
        /// <summary>
        /// Position takes latitude first, then longitude, and a new Position is passed on each read
        /// of this property.
        /// </summary>
        public static Position DefaultLocation => Get("DefaultLocation", new Position(21.029051, 105.852499));
        public static string DefaultAddress => Get("DefaultAddress", "Hàng Trống, Hoàn Kiếm, Hanoi");
        public static int NoticeHasCustomerDelayTimerForClick => Get("NoticeHasCustomerDelayTimerForClick", 30000);
        public static bool EnableMenuSwitchBoard => GetBoolean("EnableMenuSwitchBoard");
        public static bool EnableViewCarCompanyInfo => GetBoolean("EnableViewCarCompanyInfo");
        public static ZoomType ZoomType => Get("ZoomType", ZoomType.ZoomByDefault);
        public static bool EnableCarSelectRightImage => Get("EnableCarSelectRightImage", true);
        public static bool OldUiSearchmapHideMap => GetBoolean("OldUiSearchmapHideMap");
        
        public static bool CartypeShowPriceOnFirstClick => Get("CartypeShowPriceOnFirstClick", false);
        public static bool EnableFavoriteMapOld => Get("EnableFavoriteMapOld", false);
        public static bool DisplayDistanceEstimate => Get("DisplayDistanceEstimate", false);
        public static bool ShowFeedbackLikeScreen => Get("ShowFeedbackLikeScreen", false);
        public static bool EnablePromotionType => Get("EnablePromotionType", false);
        public static bool EnablePlaysoundWhenTurnofBlackbox => Get("EnablePlaysoundWhenTurnofBlackbox", true);
        public static bool EnableEditAddressNewui => Get("EnableEditAddressNewui", false);
        public static bool DriverFeedbackWithNotes => Get("DriverFeedbackWithNotes", true);
        public static bool UpperMenuTextSelect => Get("UpperMenuTextSelect", true);
        public static bool IsReactNativeVersion => Get("IsReactNativeVersion", false);
        public static bool IsAutoPopThankPopup => Get("IsAutoPopThankPopup", true);

        /// <summary>
        /// A new ImageViewModel with an 80 by 80 size and a transparent tint is constructed as the
        /// second argument every time this property is read.
        /// </summary>
        public static ImageViewModel DashboardLogo => Get("DashboardLogo", new ImageViewModel
        {
            WidthRequest = 80,
            HeightRequest = 80,
            TintColor = Color.Transparent,
            Source = Images.DashBoardLogo
        });
        
        public static ImageViewModel SignInLogo => Get("SignInLogo", new ImageViewModel
        {
            WidthRequest = 192,
            HeightRequest = 192,
            TintColor = Color.Transparent,
            Source = Images.IcAboutLogo
        });  
        
        public static ImageViewModel SignUpLogo => Get("SignUpLogo", new ImageViewModel
        {
            WidthRequest = 120,
            HeightRequest = 120,
            TintColor = Color.Transparent,
            Source = Images.IcAboutLogo
        });
        
        /// <summary>
        /// Unlike the three logos, the load-screen image sets no size; it fills and expands both
        /// ways with AspectFill and uses Colors.Primary as its background.
        /// </summary>
        public static ImageViewModel LoadScreenImage => Get("LoadScreenImage", new ImageViewModel
        {
            Aspect = Aspect.AspectFill,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Source = Images.SplashScreen,
            BgColor = Colors.Primary
        });

        /// <summary>
        /// These two are mutable static fields, not const or readonly, so any code can reassign
        /// them at run time.
        /// </summary>
        public static int RequestSourceValneFen = 2;
        public static int RequestSourceGoogle = 1;

        public const int HeaderHeight = 51;

        /// <summary>
        /// 15 * 60 * 1000 gives 900000, fifteen minutes in milliseconds.
        /// </summary>
        public const int MinScheduleTime = 15 * 60 * 1000;

        /// <summary>
        /// 7 * 24 * 60 * 60 * 1000 gives 604800000 milliseconds, seven days; this stays under
        /// int.MaxValue of 2147483647, and a constant expression that exceeded it would fail to
        /// compile.
        /// </summary>
        public const int MaxScheduleTime = 7 * 24 * 60 * 60 * 1000;

        #region Default Values

        public static bool IsMarkerTintColor => Get("IsMarkerTintColor", false);
        public static bool IsVehicleTintColor => Get("IsVehicleTintColor", true);
        public static bool IsImageNavigationDrawer => Get("IsImageNavigationDrawer", false);
        public static bool IsPermissionWhenLoad => Get("IsPermissionWhenLoad", false);
        #endregion
    }
}
