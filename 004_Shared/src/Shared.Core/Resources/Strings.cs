/*
 * Localised UI texts chosen by CoreStore.Current.Language. Most properties look up their own name
 * in the shared resource dictionary through GetLanguageString: an AnyLanguage<string> entry is
 * resolved to the current language, any other entry is returned through ToString for every
 * language, and a missing key falls back to the Vietnamese, English and Chinese literals given.
 * GetDefaultString and GetAnyLanguageString apply the same fallback order. Properties built only
 * on GetDefaultString never read the dictionary.
 */
using Shared.Core.Constant;
using System;
using Shared.Core.Resources.Localization.Locales;

namespace Shared.Core.Resources
{
    public class Strings : ResValue
    {
        /// <summary>
        /// Read on every call without caching, so a language change takes effect on the next
        /// property read.
        /// </summary>
        public static bool IsVn => CoreStore.Current.Language == LocaleLanguage.Vn;
        public static bool IsEn => CoreStore.Current.Language == LocaleLanguage.En;
        public static bool IsZh => CoreStore.Current.Language == LocaleLanguage.Zh;
        /// <summary>
        /// For example, with no LogFolder entry on Android this yields "User_SDriver_Android".
        /// </summary>
        public static string LogFolder => "User_" + Get(nameof(LogFolder), "SDriver") + "_" + Xamarin.Forms.Device.RuntimePlatform;
        public static string LogFileName
        {
            // Without a stored entry, the default is built from the clock at read time as
            // hour_minute_day_month_year.txt, so two reads can differ; ?? turns a null stored
            // under the key into an empty string.
            get => Get(nameof(LogFileName), $"{DateTime.Now:HH_mm_dd_MM_yyyy}.txt") ?? "";
        }

        public static string BtnOk
        {
            get => GetLanguageString(nameof(BtnOk), "Đồng ý", "Agree", "同意");
        }

        public static string BtnDismiss
        {
            get => GetLanguageString(nameof(BtnDismiss), "Bỏ qua", "Dismiss", "放弃");
        }

        public static string BtnAsk
        {
            get => GetLanguageString(nameof(BtnAsk), "Quay lại", "Come back", "返回");
        }

        public static string SyncNotNetwork
        {
            get => GetLanguageString(nameof(SyncNotNetwork), "Bạn đang offline, vui lòng kiểm tra lại kết nối!",
                "You are offline, please check the connection!", " 没有网路，请查询连接");
        }

        public static string BtnSetting
        {
            get => GetLanguageString(nameof(BtnSetting), "Cài đặt", "Setting", "设置");
        }

        public static string SConfirmNotNetwork
        {
            get => GetLanguageString(nameof(SConfirmNotNetwork), "Bạn cần kết nối internet để thực hiện chức năng này.",
                "You need internet connection to perform this function.", " 你要有网络才可以操作这功能");
        }

        public static string ErrorViewDescription
        {
            get => GetLanguageString(nameof(ErrorViewDescription), "Có lỗi xảy ra, vui lòng thử lại!",
                "An error occurred, please try again!", " 有问题，请重新一次");
        }

        public static string ErrorViewRetryBtn
        {
            get => GetLanguageString(nameof(ErrorViewRetryBtn), "Thử lại", "Retry", "重新一次");
        }

        public static string NoResult
        {
            get => GetLanguageString(nameof(NoResult), "Không có kết quả!", "No results found!", " 没有结果");
        }

        public static string SAppRunning
        {
            get => GetLanguageString(nameof(SAppRunning), "Ứng dụng đang hoạt động", "The application is active",
                "应用正在行动");
        }

        public static string PromotionExpire
        {
            // Each language variant carries a {0} format placeholder.
            get => GetLanguageString(nameof(PromotionExpire), "Hết hạn sau: {0}", "Valid: {0}", "还有效{0}");
        }

        public static string SWaitingConnectedGps
        {
            // The Chinese default comes from Locale_zh rather than from a literal.
            get => GetLanguageString(nameof(SWaitingConnectedGps), "Đang xác định vị trí của bạn.",
                "Waiting location.", Locale_zh.SWaitingConnectedGps);
        }

        public static string SGpsNetworkNotGetLocation
        {
            get => GetLanguageString(nameof(SGpsNetworkNotGetLocation),
                "Không lấy được vị trí hiện tại của bạn!", "No Location",
                "在确认你现在的位置");
        }

        public static string SNotServerInfo
        {
            get => GetLanguageString(nameof(SNotServerInfo), "Không lấy được dữ liệu từ server",
                "An error occurred, please try again!", " 找不到你现在的位置");
        }

        public static string ApiNotFound
        {
            // Has no key of its own: it returns ErrorViewDescription's result, including any
            // override stored under that name.
            get => ErrorViewDescription;
        }


        /// <summary>
        /// Built on GetDefaultString only, so no dictionary entry can override these.
        /// </summary>
        public static string BackButtonTitle => GetDefaultString("Quay lại", "Back", "回来");

        public static string SfDateTimePickerYear => GetDefaultString("Năm", "Year", "年");
        public static string SfDateTimePickerMonth => GetDefaultString("Tháng", "Month", "月");
        public static string SfDateTimePickerDay => GetDefaultString("Ngày", "Day", "日");
        public static string SfDateTimePickerHour => GetDefaultString("Giờ", "Hour", "小时");
        public static string SfDateTimePickerMinute => GetDefaultString("Phút", "Minute", "分钟");

        public static string Day => GetDefaultString(" ngày", " days", " 日");
        public static string Hour => GetDefaultString(" giờ", " hours", " 小时");
        public static string Minute => GetDefaultString(" phút", " minutes", " 分钟");

        protected static string GetLanguageString(string keyName, string vn, string en = null, string zh = null)
        {
            string retVal;
            if (Dictionary.TryGetValue(keyName, out var dictVal))
            {
                if (dictVal is AnyLanguage<string> anyLanguage)
                {
                    retVal = GetAnyLanguageString(anyLanguage);
                }
                else
                {
                    // A plain entry, such as a string stored with Add, is used for every language.
                    retVal = dictVal.ToString();
                }
            }
            else
            {
                retVal = GetDefaultString(vn, en, zh);
            }
            return retVal;
        }

        protected static T GetLanguageStrings<T>(string keyName, T vn, T en, T zh = default)
        {
            if (Dictionary.TryGetValue(keyName, out var retVal))
            {
                if (retVal is AnyLanguage<T> anyLanguage)
                {
                    return GetAnyLanguageString(anyLanguage);
                }
                // An entry that is neither AnyLanguage<T> nor T throws InvalidCastException here,
                // because there is no catch like the one in ResValue.Get.
                return (T)retVal;
            }
            return GetDefaultString(vn, en, zh);
        }

        /// <summary>
        /// Non-generic shortcut that fixes T to string for GetLanguageString.
        /// </summary>
        public static string GetAnyLanguageString(AnyLanguage<string> language)
        {
            return GetAnyLanguageString<string>(language);
        }

        /// <summary>
        /// GetDefaultString
        /// </summary>
        public static T GetDefaultString<T>(T vn, T en, T zh = default)
        {
            // Example: with language Zh and zh null the result is vn; with En and en null it is
            // also vn; a language that is none of the three gets vn.
            if (IsVn)
            {
                return vn;
            }
            if (IsEn)
            {
                return en ?? vn;
            }
            // For a non-nullable value-type T this null check always passes, so Zh always returns
            // zh.
            if (IsZh && zh != null)
            {
                return zh;
            }
            return vn;
        }

        /// <summary>
        /// GetAnyLanguageString
        /// </summary>
        public static T GetAnyLanguageString<T>(AnyLanguage<T> language)
        {
            // Same fallback order as GetDefaultString, applied to the members of the AnyLanguage
            // instance.
            if (IsVn)
            {
                return language.Vn;
            }
            if (IsEn)
            {
                return language.En ?? language.Vn;
            }
            if (IsZh && language.Zh != null)
            {
                return language.Zh;
            }
            return language.Vn;
        }
    }
}
