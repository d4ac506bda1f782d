using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Shared.Data;
using Shared.Data.Constant;
using Shared.Data.RealmEntity;
using Xamarin.Forms.Internals;

namespace Shared.Business.Config
{
    /// <summary>
    /// Static configuration store with two caches. Map holds the raw Setting for each key. MapJson
    /// holds objects already parsed from JSON settings, so each one is deserialized only once until
    /// Clear.
    /// </summary>
    public class ConfigParam
    {
        //UI cấu hình
        private static readonly Dictionary<string, Setting> Map = new Dictionary<string, Setting>();
        /// <summary>
        /// Add never touches this cache. After a JSON setting changes, Clear or LoadDefaultConfig
        /// must run before GetMapJsonObj parses it again.
        /// </summary>
        private static readonly Dictionary<string, IConstant> MapJson = new Dictionary<string, IConstant>();

        //Xóa bỏ cấu hình tất cả
        public static void LoadDefaultConfig()
        {
            // Order matters here. Clear runs first, then the built-in defaults are loaded, then
            // the database rows are added, so stored rows land on the same keys as the defaults.
            Clear();
            LoadResourceConfig();
            var dbSettings = BaseRepository.Instance.All<SettingRealm>(1);
            // A null result from the repository is skipped, which leaves only the defaults.
            dbSettings?.ForEach(realm =>
            {
                // Key and Value are trimmed, so every stored row needs both to be non-null.
                Add(new Setting(realm.Key.Trim(), realm.Value.Trim(), (DataType) realm.DataType));
            });
        }

        //Xóa bỏ cấu hình
        public static void Clear()
        {
            MapJson.Clear();
            Map.Clear();
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. Changes made through it are seen by every
        /// reader.
        /// </summary>
        public static Dictionary<string, Setting> GetMaps()
        {
            return Map;
        }

        //Cấu hình hệ thống và config client
        public const string QuerySetting = "QUERY_SETTING"; //Cấu hình đã lấy từ server hay chưa (True là đã lấy, False (Default) là chưa lấy thì LoadResourceConfig())

        private const char Space = ';';

        protected static void SetQuerySetting(bool value)
        {
            // The bool is stored as-is. CreateSetting is not used here.
            Add(new Setting(QuerySetting,value, DataType.Bool));
        }

        /// <summary>
        /// Built-in defaults, used until settings from the database are loaded. QUERY_SETTING is
        /// reset to false on every call.
        /// </summary>
        public static void LoadResourceConfig()
        {
            //Cấu hình hệ thống và config client
            SetQuerySetting(false);

            Add(CreateSetting(ModuleBookingCar, false, DataType.Bool));
            Add(CreateSetting(ModuleCompanyOption, false, DataType.Bool));
            Add(CreateSetting(ModuleRouteSelect, true, DataType.Bool));
            Add(CreateSetting(RequiredLocation, true, DataType.Bool));
            Add(CreateSetting(KeyPlaceSearch, string.Empty, DataType.Json));
            // Kept as the raw string even though the type is Json, because CreateSetting does not
            // serialize strings.
            Add(CreateSetting(FeedbackHotline, ConfigParamStore.FeedbackHotline, DataType.Json));
            Add(CreateSetting(ModuleBookSchedule, false, DataType.Bool));
            Add(CreateSetting(EditableFromAddress, false, DataType.Bool));
            Add(CreateSetting(CallingWhenNoCarReceiveBook, false, DataType.Bool));
            Add(CreateSetting(DiscoveryPromotion, false, DataType.Bool));
            Add(CreateSetting(MaxDistanceForOldDriver, 150, DataType.Int));
            Add(CreateSetting(TimeOldBookAndNewBook, 300000, DataType.Int));
            Add(CreateSetting(MaxDistanceForInvite, 150, DataType.Int));
            Add(CreateSetting(EnableEstimateAlert, false, DataType.Bool));
            Add(CreateSetting(CalcEstimate,new CalcEstimate{Kind = 0,Percent = 0}, DataType.Json));
            // Enabled by default only when Utils.IsDebug is true.
            Add(CreateSetting(Debug, new DebugConfig {Sdt = string.Empty, Enable = Utils.IsDebug()}, DataType.Json));
            Add(CreateSetting(ModuleEnableDialogCallByOperators, false, DataType.Bool));
            Add(CreateSetting(AutocompleteAdd, AddressVisibleType.PlaceNameAndAddress, DataType.Int));
            // Stored as a JSON string of the object with Android 14 and iOS 14. Numbers such as
            // 150 stay as ints.
            Add(CreateSetting(ZoomMap, new ZoomMap { Android = 14f, iOS = 14f }, DataType.Json));
            Add(CreateSetting(EnableDstBaLocation, true, DataType.Bool));
            Add(CreateSetting(MaxTimeEnableRating, 2, DataType.Int));
            Add(CreateSetting(EnableFeedBackLater, false, DataType.Bool));
            Add(CreateSetting(PopupNewImageUrl, string.Empty, DataType.Json));
            Add(CreateSetting(EnableMenuSwitchBoard, false, DataType.Bool));
            Add(CreateSetting(AppThemeConfig, ConfigParamStore.AppThemeConfig, DataType.Json));
            Add(CreateSetting(ModuleReviewTrackingLog, false, DataType.Bool));
            Add(CreateSetting(EnableBillVat, false, DataType.Bool));
            Add(CreateSetting(GetBySearchStr, true, DataType.Bool));
            Add(CreateSetting(GetByAddName, false, DataType.Bool));
            Add(CreateSetting(WaitFinishBooking, false, DataType.Bool));
            // Built from the IP address in SessionStore.Net at load time. If that address changes,
            // this value is only rebuilt on the next load.
            Add(CreateSetting(DomainLimousine, "dcar." + SessionStore.Net.IpAddress, DataType.Json));
            Add(CreateSetting(ModuleAddDstAddress, false, DataType.Bool));
            Add(CreateSetting(ModuleQuickBooking, false, DataType.Bool));
            Add(CreateSetting(SelectFavoriteCompany, false, DataType.Bool));
            Add(CreateSetting(ShowNotifyByRoute, false, DataType.Bool));
            Add(CreateSetting(Wallet, new WalletConfig(), DataType.Json));
        }

        //Tạo setting mặc định, đối tượng phức tạp được lưu dạng json
        private static Setting CreateSetting<T>(string keyName, T define, DataType dataType)
        {
            if (define == null)
                return new Setting(keyName, null, dataType);
            if (typeof(string) != define.GetType() && !define.GetType().IsValueType)
                return new Setting(keyName, JsonConvert.SerializeObject(define), dataType);
            return new Setting(keyName, define, dataType);
        }

        //Cho phép vẽ bản đồ gì
        public const string ModuleBookingCar = "MODULE_BOOKING_CAR";

        //Cho phép hiển thị công ty hỗ trợ (CompanyOptionFragment không sử dụng)
        public const string ModuleCompanyOption = "MODULE_COMPANY_OPTION";
        /// <summary>
        /// An alias with the same text, so both names read the same setting.
        /// </summary>
        public const string MODULE_COMPANY_OPTION = ModuleCompanyOption;

        //Cho phép hiển thị giao diện thông tin đăng ký (Không sử dụng - điều chỉnh cũng không thay đổi gì)
        [Obsolete("Chuyển sang cấu hình AccountConfig")]
        private const string ModuleReferenceCode = "MODULE_REFERENCE_CODE";

        /// <summary>
        /// These retired keys are still read as the fallback in GetAccountConfig when no ACCOUNT
        /// JSON is found.
        /// </summary>
        [Obsolete("Chuyển sang cấu hình AccountConfig")]
        private const string NameRegisterRequired = "NAME_RIGISTER_REQUIRED";

        [Obsolete("Chuyển sang cấu hình AccountConfig")]
        private const string EmailRegisterRequired = "EMAIL_RIGISTER_REQUIRED";

        [Obsolete("Chuyển sang cấu hình AccountConfig")]
        private const string AddressRegisterRequired = "ADDRESS_RIGISTER_REQUIRED";

        //Hiển thị trang sử dụng đăng ký
        [Obsolete("Chuyển sang cấu hình AccountConfig - isSignup")]
        public const string EnableSignInPage = "ENABLE_SIGNIN_PAGE";

        //Cho phép nhập liệu trực tiếp điểm đầu điểm cuối (Form tìm kiếm) -- Không sử dụng
        public const string ModuleRouteSelect = "MODULE_ROUTE_SELECT";
        public const string RequiredLocation = "REQUIRED_LOCATION"; //Cho phép buộc vào ta phải vào mục dịch vụ. True sẽ không bắt là false sẽ bắt và hiển thị thông báo

        //Tắt Bật Menu Bài viết
        [Obsolete("Chuyển sang cấu hình MenuConfig")] public const string ModuleArticleEnable = "MODULE_ARTICLE_ENABLE";

        public const string KeyPlaceSearch = "KEY_PLACE_SEARCH"; //JSON (Đã thêm sửa xóa trong Realm)
        public const string RadiusSearch = "RADIUS_SEARCH"; //JSON (Đã thêm sửa xóa trong Realm)

        #region Xử lý sau khi load từ db về cách dùng tương tự
        //Ban đầu có được chọn điểm đầu hay không sau đó được nhảy sang form tìm kiếm
        public const string EditableFromAddress = "EDITABLE_FROM_ADDRESS";

        public const string FeedbackHotline = "FEEDBACK_HOTLINE"; //Chuổi số điện thoại được nhập kiểu số títch số điện thoại

        //Menu Thẻ thành viên và điểm thưởng (Bộ Kit): Được sử dụng cấu hình hay không
        public const string MenuMemberCardAndBonusPoint = "MENU_MEMBERCARD_BONUSPOINT"; //JSON (MemberCardAndBonusPointConfig)

        public const string ModuleBookSchedule = "MODULE_BOOK_SCHEDULE";
        public const string GetBySearchStr = "GET_BY_SEARCHSTR";
        public const string GetByAddName = "GET_BY_ADDRESS_NAME";
        public const string CallingWhenNoCarReceiveBook = "CALLING_WHEN_NO_CAR_RECEIVE_BOOK";
        public const string DiscoveryPromotion = "DISCOVERY_PROMOTION";
        public const string MaxDistanceForOldDriver = "MAX_DISTANCE_FOR_OLD_DRIVER";
        public const string TimeOldBookAndNewBook = "TIME_OLD_BOOK_AND_NEW_BOOK";
        public const string MaxDistanceForInvite = "MAX_DISTANCE_FOR_INVITE";
        public const string EnableEstimateAlert = "ENABLE_ESTIMATE_ALERT";
        public const string CalcEstimate = "CALC_ESTIMATE"; //JSon
        public const string Debug = "DEBUG"; //Xử lý các logic cho dev thử Json
        #endregion

        //Menu Thông tin khuyến mại
        [Obsolete("Chuyển sang cấu hình MenuConfig")]
        public const string ModuleMenuPromotion = "MODULE_MENU_PROMOTION"; //Menu sử dụng hay không

        //Xử lý tắt bật cố định hay sử dụng khi chọn tuyến 
        [Obsolete("Chuyển sang cấu hình MenuConfig")]
        public const string MenuFixedRoute = "MENU_FIXED_ROUTE";

        [Obsolete("Chuyển sang cấu hình MenuConfig")]
        public const string MenuFixedTruck = "MENU_FIXED_TRUCK";

        [Obsolete("Chuyển sang cấu hình MenuConfig")]
        public const string MenuFixedContract = "MENU_FIXED_CONTRACT";

        public const string ModuleEnableDialogCallByOperators = "MODULE_ENABLE_DIALOG_CALL_BY_OPERATORS";

        [Obsolete("Chuyển sang cấu hình LANGUAGE")]
        public const string EnableLanguage = "ENABLE_LANGUAGE"; //UI - Hiển thị menu ngôn ngữ

        public const string Language = "LANGUAGE"; //JSon - Cấu hình ngôn ngữ của ứng dụng

        public const string AutocompleteAdd = "AUTOCOMPLETE_ADD";

//Cấu hình hiển thị điểm đi trong khi tìm kiếm điểm đến AddressVisibleType(Tên địa danh, Địa chỉ, Tên địa danh và Địa chỉ)
        public const string ZoomMap = "ZOOM_MAP"; //Json --> Cấu hình bản đồ kích thước phóng to thu nhỏ.

        public const string EnableDstBaLocation = "ENABLE_DST_BA_LOCATION"; //Xử lý hiển thị điểm đến có trùng với điểm đi
        public const string MaxTimeEnableRating = "MAX_TIME_ENABLE_RATING";

        public const string EnableFeedBackLater =
            "ENABLE_FEED_BACK_LATER"; //Cho phép đánh giá sau khi đã hoàn thành chuyến đi (Đánh giá hay không vẫn có thể quay về menu chính)

        public const string PopupNewImageUrl = "POPUPNEW_IMAGE_URL";

        /**
         *Tìm kiếm địa điểm type gì và định dạng emnu nào và keyword nào và bán kính
         *
         *type: Loại địa điểm.
         *keys: Tất cả Loại địa điểm được khai báo.
         *menu(địa điểm xung quanh): Menu tìm kiếm cần hiển thị.
         *keyword: từ khóa tìm kiếm
         *radius(bán kính): km tìm kiếm
         */
        public const string AutoSearchType = "AUTO_SEARCH_TYPE"; //Json --> Cấu hình tìm kiếm các địa điểm

        public const string AutoSearchPnc = "AUTO_SEARCH_PNC"; //Json --> Cấu hình search

        //Cấu hình tìm kiếm số điện thoại
        public const string EnableMenuSwitchBoard = "ENABLE_MENU_SWITCH_BOARD";

        //Cấu hình MENU
        private const string AppThemeConfig = "APP_THEME"; //Json --> Cấu hình theme
        public const string AlertEmergency = "ALERT_EMERGENCY";

        #region Còn lại không thể xóa đạng khởi tạo
        /// <summary>
        /// Inside the angle brackets, AppThemeConfig is the type. As the argument, it is the
        /// private key constant "APP_THEME". The parsed result is cached.
        /// </summary>
        public static AppThemeConfig AppStyleConfig =>
            GetMapJsonObj<AppThemeConfig>(AppThemeConfig);


        public const string ModuleReviewTrackingLog = "MODULE_REVIEW_TRACKING_LOG";

//tracking API để hỗ trợ cuộc gọi đến (Đang set true nhưng false số từ ngoài ảnh hưởng đến gọi đi)
        public const string EnableElectricContract = "ENABLE_ELECTRIC_CONTRACT"; //Cho phép sử dụng điện tử

        

        public const string EnableBillVat = "ENABLE_BILL_VAT";
        public const string WaitFinishBooking = "WAIT_FINISH_BOOKING";
        public const string MapMoveLock = "LOCK_MOVE_MAP"; //Khóa di chuyển bản đồ
        public const string DomainLimousine = "DOMAIN_LIMOUSINE";
        
        #region Setting App và PHP
        public const string ModuleAddDstAddress =
            "MODULE_ADD_DST_ADDRESS"; //Sử cho phép thêm địa chỉ điểm đến hay không (+ Điểm)
        private const string Wallet = "WALLET";
        public const string ModuleQuickBooking = "MODULE_QUICK_BOOKING";
        public const string SelectFavoriteCompany = "SELECT_FAVORITE_COMPANY";
        public const string ShowNotifyByRoute = "SHOW_NOTIFY_BY_ROUTE";
        #endregion
        #endregion

        #region Setting API
        public const string DriverJoinApp = "DRIVER_JOIN_APP";
        public const string HttpMethodConfig = "HTTP_METHOD";
        public const string OrderConfig = "ORDER_CONFIG"; //-- TRIP
        public const string CarInfoConfig = "CAR_INFO"; //--Trong CarActivity
        public const string BookingConfig = "BOOKING_PAGE"; //Cấu hình view của màn hình bookcar

        public const string ConfirmConfig =
            "CONFIRM_TAXI"; //Cấu hình cho màn request_taxi_confirm_fragment thoi gian co hieu luc,truot nhip
        public const string AccountConfig = "ACCOUNT"; //Cấu hình của đăng ký
        public const string ProjectConfig = "PROJECT"; //Cấu hình chung của dự án (mã quốc gia)
        public const string MenuConfig = "MENU"; //Cấu hình cho Menu
        public const string HistoryConfig = "HISTORY"; //-- Xử lý các hiển thị tương ứng của menu lịch sử
        public const string DashboardConfig = "DASHBOARD"; //Xử lý cấu hình màn hình khi quá giờ
        public const string UrlConfig = "URL_CONFIG";

        public const string Advertisement = "ADVERTISEMENT";
        public const string TaxBill = "TAX_BILL";

        public static HttpMethodConfig GetHttpMethodConfig()
        {
            return GetMapJsonObj<HttpMethodConfig>(HttpMethodConfig);
        }
        #endregion

        #region API - SERVER 1
        public static string GetKeyPlaceSearch()
        {
            var keyDecode = GetString(KeyPlaceSearch);
            return keyDecode;
        }

        public static OrderConfig GetOrderTripConfig()
        {
            return GetMapJsonObj<OrderConfig>(OrderConfig);
        }

        public static CarInfoConfig GetCarInfoConfig()
        {
            return GetMapJsonObj<CarInfoConfig>(CarInfoConfig);
        }

        public static BookingPageConfig GetBookingPageConfig()
        {
            return GetMapJsonObj<BookingPageConfig>(BookingConfig);
        }

        public static ConfirmConfig GetConfirmConfig()
        {
            return GetMapJsonObj<ConfirmConfig>(ConfirmConfig);
        }

        public static LanguageConfig GetLanguageConfig()
        {
            return GetMapJsonObj<LanguageConfig>(Language);
        }

        public static AccountConfig GetAccountConfig()
        {
            // If ACCOUNT is missing or does not parse, the result is built from the old boolean
            // keys. That fallback is cached too, so later changes to those keys are not seen until
            // Clear.
            return GetMapJsonObj(AccountConfig, () => new AccountConfig
            {
                IsSignup = GetBoolean(EnableSignInPage),
                IsRequiredName = GetBoolean(NameRegisterRequired),
                IsRequiredEmail = GetBoolean(EmailRegisterRequired),
                IsRequiredAddress = GetBoolean(AddressRegisterRequired),
                IsReference = GetBoolean(ModuleReferenceCode)
            });
        }

        public static ProjectConfig GetProjectConfig()
        {
            return GetMapJsonObj<ProjectConfig>(ProjectConfig);
        }

        public static MenuConfig GetMenuConfig()
        {
            // Same fallback pattern as GetAccountConfig, using the retired menu keys.
            return GetMapJsonObj(MenuConfig, () => new MenuConfig
            {
                IsFixedRoute = GetBoolean(MenuFixedRoute),
                IsFixedTruck = GetBoolean(MenuFixedTruck),
                IsFixedContract = GetBoolean(MenuFixedContract),
                IsArticle = GetBoolean(ModuleArticleEnable),
                IsPromotion = GetBoolean(ModuleMenuPromotion)
            });
        }

        public static HistoryConfig GetHistoryConfig()
        {
            // Same fallback pattern, using ENABLE_ELECTRIC_CONTRACT.
            return GetMapJsonObj(HistoryConfig, () => new HistoryConfig
            {
                IsContract = GetBoolean(EnableElectricContract)
            });
        }

        public static MemberCardAndBonusPointConfig GetMemberCardAndBonusPointConfig()
        {
            return GetMapJsonObj<MemberCardAndBonusPointConfig>(MenuMemberCardAndBonusPoint);
        }

        public static DashboardConfig GetDashboardConfig()
        {
            return GetMapJsonObj<DashboardConfig>(DashboardConfig);
        }

        public static UrlConfig GetUrlConfig()
        {
            return GetMapJsonObj<UrlConfig>(UrlConfig);
        }

        public static AdvertisementConfig GetAdvertisementConfig()
        {
            return GetMapJsonObj<AdvertisementConfig>(Advertisement);
        }

        public static TaxBillConfig GetTaxBillConfig()
        {
            return GetMapJsonObj<TaxBillConfig>(TaxBill);
        }
        #endregion

        #region Xử lý chung
        public static AutoSearchType GetAutoSearchType()
        {
            return GetMapJsonObj<AutoSearchType>(AutoSearchType);
        }

        public static AutoSearchPnc GetAutoSearchPnc()
        {
            // pnc is the cached instance. Copying Url and Keys into it changes the cached object,
            // so the borrowed values persist for later calls.
            var pnc = GetMapJsonObj<AutoSearchPnc>(AutoSearchPnc);
            // A PNC config without a Url borrows both Url and Keys from AUTO_SEARCH_TYPE.
            if (string.IsNullOrWhiteSpace(pnc.Url))
            {
                var type = GetMapJsonObj<AutoSearchType>(ConfigParam.AutoSearchType);
                pnc.Url = type.Url;
                pnc.Keys = type.Keys;
            }

            return pnc;
        }

        public static WalletConfig GetWalletConfig()
        {
            return GetMapJsonObj<WalletConfig>(Wallet);
        }

        public static DebugConfig GetDeveloperConfig()
        {
            return GetMapJsonObj<DebugConfig>(Debug);
        }
        #endregion
         /// <summary>
        /// Hàm lấy ra 1 số kiểu Int
        /// </summary>
        /// <param name="key">Key cấu hình thuộc 1 trong tên *ConfigParam*</param>
        /// <returns>GIÁ TRỊ secureprefs == null trả về 0</returns>
        public static int GetInt(string key)
        {
            // Returns 0 when the key is missing and also when the conversion fails, so callers
            // cannot tell 0 apart from an absent setting.
            var setting = Get(key);
            if (setting == null)
                return 0;
            try  {
                return setting.GetInt();
            }
            catch (Exception) {
                return 0;
            }
        }

        public static bool GetBoolean(string key)
        {
            // Returns false when the key is missing or the value is not a boolean.
            var setting = Get(key);
            if (setting == null)
                return false;
            try
            {
                return setting.GetBoolean();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the other getters, this is an instance member and needs a ConfigParam object. It
        /// returns 0 when the key is missing or the conversion fails.
        /// </summary>
        public float GetFloat(string key)
        {
            var setting = Get(key);
            if (setting == null)
                return 0;
            try
            {
                return setting.GetFloat();
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when the key is missing or the read fails.
        /// </summary>
        public static string GetString(string key)
        {
            var setting = Get(key);
            if (setting == null)
                return string.Empty;
            try
            {
                return setting.GetString();
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }

        public static string GetJson(string key)
        {
            return GetString(key);
        }

        /// <summary>
        /// Fallback order is: parsed value, then define(), then a new T, then default(T). A JSON
        /// text of "null" parses to null and falls through to define. Parse failures are logged
        /// with the raw value. Nothing is cached here.
        /// </summary>
        public static T GetJsonObj<T>(string key, Func<T> define = null) where T:new()
        {
            var setting = Get(key);

            var result = default(T);
            if (setting != null)
            {
                try
                {
                    result = JsonConvert.DeserializeObject<T>(setting.Value);
                }
                catch (Exception e)
                {
                    Logger.WriteFile($"getJsonObj setting.value: {setting.Value}; Exception = {e}");
                }
            }

            if (result != null) return result;
            if (define != null) return define();

            try
            {
                return Activator.CreateInstance<T>();
            }
            catch (Exception e)
            {
                Logger.WriteFile($"getJsonObj 2: {e}");
            }

            return default(T);
        }

        /// <summary>
        /// Has no fallback instance. When the key is missing or does not parse, the result is
        /// default(T), which is null for classes.
        /// </summary>
        public static T GetJsonObjNotIns<T>(string key)
        {
            var setting = Get(key);

            var result = default(T);
            if (setting == null) return result;

            try
            {
                result = JsonConvert.DeserializeObject<T>(setting.Value);
            }
            catch (Exception e)
            {
                Logger.WriteFile($"GetJsonObjNotIns setting.value: {setting.Value}; Exception = {e}");
            }

            return result;
        }

        /// <summary>
        /// Dữ liệu json được tạo sẵn ở PHP - RunTime
        /// Không tạo sẵn dùng hàm thường để lấy thuôc tính
        /// </summary>
        /// <param name="key"></param>
        /// <param name="define"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T GetMapJsonObj<T>(string key, Func<T> define = null) where T : IConstant, new()
        {
            //Kiểm tra xem đã có trong bộ nhớ chưa
            var iConstant = GetMapJson(key);
            if (iConstant != null)
                return (T) iConstant;

            //Lấy lại mới.
            iConstant = GetJsonObj(key, define);
            // A null result is not stored, so it is looked up and parsed again on the next call.
            AddMapJson(key, iConstant);
            return (T) iConstant;
        }

        //Lấy setting từ number lưu trong RAM
        public static Setting Get(string key)
        {
            // A null result means the key is absent, and every getter treats it that way.
            return Map.TryGet(key);
        }

        //Lấy mapjson  từ number lưu trong RAM
        private static IConstant GetMapJson(string key)
        {
            return MapJson.TryGet(key);
        }

        //Hàm ấy setting trong bộ nhớ
        public static void Add(Setting setting)
        {
            // A null setting or a blank key is ignored without error.
            if (setting == null || string.IsNullOrWhiteSpace(setting.Key)) return;
            Map.Put(setting.Key, setting);
        }

        public static void AddMapJson(string key, IConstant iConstant)
        {
            // A null object or a blank key is ignored, so nothing is cached for it.
            if (iConstant == null || string.IsNullOrWhiteSpace(key)) return;
            MapJson.Put(key, iConstant);
        }
    }
}
