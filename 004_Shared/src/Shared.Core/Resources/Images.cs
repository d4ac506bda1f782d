/*
 * Image resource names. Properties that call Get use their own name as the dictionary key, so a
 * string stored under that key replaces the built-in name, while the rest always return their
 * literal.
 */
namespace Shared.Core.Resources
{
    public class Images : ResValue
    {
        /// <summary>
        /// Evaluated on every read; a missing key or a non-string entry yields "logo_about".
        /// </summary>
        public static string IcAboutLogo => Get(nameof(IcAboutLogo), "logo_about");
        public static string IcNoResult => Get(nameof(IcNoResult), "ic_no_result");
        public static string IcError => Get(nameof(IcError), "ic_error");
        public static string IcUserMenu => Get(nameof(IcUserMenu), "ic_user_menu");
        public static string BgMenu => Get(nameof(BgMenu), "bg_menu");
        public static string MotorBikeIcMenuBook => "ic_menu_book_moto";
        public static string IcMotorbikeType => "ic_motorbike_type";
        public static string IcCarType => "ic_car_type";
        public static string IcArrowBack => Get(nameof(IcArrowBack), "ic_arrow_back");
        public static string IcSettingFlagEn => "ic_setting_flagen";
        public static string IcSettingFlagVn => "ic_setting_flagvn";
        public static string IcSettingFlagZh => "ic_setting_flagzh";
        public static string IcMotorFast => "ic_motor_fast";
        public static string IcUserHandUp => "ic_user_hand_up";

    }
}
