/*
 * Extension and helper methods for the app's UI layer. They format addresses, money, dates and
 * relative times; check the network and GPS and prompt the user; open the browser and map apps;
 * and sync the push token, news popups and the scheduled booking with the server. Server calls
 * share one pattern: a request is built, handed to a controller through OnSubscribe, and handled
 * in OnError, OnNoResult or OnComplete callbacks. Most of them read the logged-in user from
 * SessionStore. CountUnreadNews and CheckPopupNewsV3 share SharedCache.LastSyncTime.
 * CheckPopupNewsV2 and CheckPopupNewsV3 write the scheduled booking to BookScheduleDao and
 * SessionStore.Current.BookSchedule in the same step so the two copies match.
 */
using Newtonsoft.Json;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Controller.Version;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.FcmApns;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using BusinessResources = Shared.Business.Resources;
using CoreResources = Shared.Core.Resources;

namespace Shared.Business.Utilities
{
    /// <summary>
    /// Holds no fields; every persistent value it touches lives in SessionStore, SharedCache,
    /// CoreStore or the DAOs.
    /// </summary>
    public static class UiUtils
    {
        /// <summary>
        /// Builds a one-line address by priority. A positive house number gives "label number,
        /// road, district". Otherwise a road name gives "road, commune, district". Otherwise it is
        /// the commune plus district and province where present. For example, Number 12, RoadName
        /// "R", District "D" gives "{SearchAddressNumber} 12, R, D". It returns null for null
        /// input, and also when formatting throws, after logging the exception.
        /// </summary>
        public static string GetAddress(this BaAddressSerialize response)
        {
            try
            {
                if (response == null) return null;
                if (response.Number > 0)
                    return $"{Strings.SearchAddressNumber} {response.Number}, {response.RoadName}, {response.District}";
                if (!string.IsNullOrEmpty(response.RoadName))
                    return $"{response.RoadName}, {response.CommueName}, {response.District}";
                // A null CommueName concatenates as empty, so a response with only District "D"
                // yields ", D".
                string text = response.CommueName;
                if (!string.IsNullOrEmpty(response.District)) text += $", {response.District}";
                if (!string.IsNullOrEmpty(response.Province)) text += $", {response.Province}";
                return text;
            }
            catch (Exception e)
            {
                Logger.Debug(e);
            }

            return null;
        }

        /// <summary>
        /// Same priority as GetAddress but shorter: the first two cases drop the district, and the
        /// fallback adds the district but never the province.
        /// </summary>
        public static string GetAddressName(this BaAddressSerialize response)
        {
            try
            {
                if (response == null) return null;
                if (response.Number > 0)
                    return $"{Strings.SearchAddressNumber} {response.Number}, {response.RoadName}";
                if (!string.IsNullOrEmpty(response.RoadName))
                    return $"{response.RoadName}, {response.CommueName}";
                string text = response.CommueName;
                if (!string.IsNullOrEmpty(response.District)) text += $", {response.District}";
                return text;
            }
            catch (Exception e)
            {
                Logger.Debug(e);
            }

            return null;
        }

        /// <summary>
        /// Collects the present parts in order: number label, road, commune, district, province. It
        /// then joins at most the first two with ", ". For example, Number 0, road "R", commune
        /// "C", district "D" gives "R, C". It returns null when the response is null, when no part
        /// is present, or when an exception is logged.
        /// </summary>
        public static string GetAddressNameV2(this BaAddressSerialize response)
        {
            List<string> list = new List<string>();
            try
            {
                if (response == null) return null;
                if (response.Number > 0)
                    list.Add($"{Strings.SearchAddressNumber} {response.Number}");
                if (!string.IsNullOrEmpty(response.RoadName))
                    list.Add(response.RoadName ?? "");
                if (!string.IsNullOrEmpty(response.CommueName))
                    list.Add(response.CommueName ?? "");
                if (!string.IsNullOrEmpty(response.District)) list.Add(response.District ?? "");
                if (!string.IsNullOrEmpty(response.Province)) list.Add(response.Province ?? "");

                StringBuilder stringBuilder = new StringBuilder();
                // With no parts at all the result is null rather than an empty string.
                if (list.Empty()) return null;
                for (int i = 0; i < list.Count; i++)
                {
                    // Stops at index 2, which caps the output at two parts whatever the list
                    // length.
                    if (i == 2) break;
                    if (i > 0)
                        stringBuilder.Append(", ");

                    stringBuilder.Append(list[i]);
                }

                return stringBuilder.ToString();
            }
            catch (Exception e)
            {
                Logger.Debug(e);
            }

            return null;
        }

        /// <summary>
        /// Returns true when the device reports a connection. Otherwise it shows the NoNetwork
        /// toast and returns false, so callers can guard an action with a single check.
        /// </summary>
        public static bool CheckConnection()
        {
            if (Utils.IsNetConnected()) return true;

            Toast.Show(Strings.NoNetwork);

            return false;
        }

        /// <summary> 
        /// Kiểm tra bật gps
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> ValidEnableGps()
        {
            // Asks the location service to enable GPS and returns true at once if it succeeds.
            // Otherwise it shows a dialog whose accept button opens the system location settings.
            // It returns false whichever button the user picks, so callers must check again later.
            bool result = await FuseLocationService.EnableGps();
            if (result)
            {
                return true;
            }

            // Hiên thị popup gps
            await PairDialog.Get()
                .SetMessage(Strings.GpsNotEnabled)
                .SetAcceptLabel(CoreResources.Strings.BtnSetting)
                .SetAcceptAction(
                    page => { FuseLocationService.OpenLocationSettings(); })
                .Show();

            return false;
        }

        /// <summary>
        /// A percent promotion prints the number itself with a "%" suffix (10 gives
        /// FormatNumber(10) + "%"); any other type goes through the VND money formatter.
        /// </summary>
        public static string FormatMoneyByType(double money, PromoteType type)
        {
            if (type == PromoteType.Percent) return Utils.FormatNumber(money) + "%";

            return Utils.FormatVndMoney(money);
        }

        /// <summary>
        /// Unlike the two-argument overload, the percent case prints percentSale and ignores money.
        /// The non-percent case uses FormatMoney instead of FormatVndMoney.
        /// </summary>
        public static string FormatMoneyByType(double money, PromoteType type, int percentSale)
        {
            if (type == PromoteType.Percent) return Utils.FormatNumber(percentSale) + "%";

            return Utils.FormatMoney(money);
        }

        /// <summary>
        /// Treats the value as seconds, converts it through Second2DateTime and formats it with the
        /// caller's pattern.
        /// </summary>
        public static string ConvertLongToDate(this long inputNumber, string format)
        {
            return inputNumber.Second2DateTime().ToString(format);
        }

        /// <summary>
        /// Same body as ConvertLongToDate; only the format string the caller passes makes the
        /// output a time.
        /// </summary>
        public static string ConvertLongToTime(this long inputNumber, string format)
        {
            return inputNumber.Second2DateTime().ToString(format);
        }

        /// <summary>
        /// convert datetime to long number int by second
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static long GetLongFromDateTime(DateTime time)
        {
            // Ticks of 1970-01-01 00:00:00, used as the zero point. Both day and month are 01, so
            // the culture's day/month order does not change the parsed value.
            long curDate = long.Parse(DateTime.Parse("01/01/1970 00:00:00").Ticks.ToString()); //current standard date

            // DateTime.MinValue is mapped to 0, so an unset date becomes zero seconds instead of a
            // large negative number.
            if (time == DateTime.MinValue)
                return 0;
            // Kind is not considered here, so the result is the raw tick difference of whatever
            // clock time holds.
            long calculateData = time.Ticks - curDate;

            // One second is 10,000,000 ticks, and integer division truncates toward zero. For
            // example, one minute past the zero point is 600,000,000 ticks, which gives 60.
            calculateData = calculateData / 10000000;

            return long.Parse(calculateData.ToString());
        }

        /// <summary>
        /// String: Chuổi
        /// </summary>
        /// <returns></returns>
        public static string GetServerString(this string message)
        {
            // Splits on '|'. A message with no separator comes back unchanged. Otherwise the first
            // two segments go to SessionStore.GetDefaultStrings and any further segments are
            // ignored. A null message throws on Split.
            var texts = message.Split('|');
            if (texts.Length == 1) return texts[0];

            if (texts.Length < 2) return string.Empty;

            return SessionStore.GetDefaultStrings(texts[0], texts[1]);
        }

        /// <summary>
        /// Blank links are ignored. Others open in the platform's preferred in-app browser, with
        /// the title shown, the primary-colored toolbar and white controls.
        /// </summary>
        public static void OpenBrowser(string link)
        {
            if (string.IsNullOrWhiteSpace(link))
                return;

            var uri = link;
            var browserLaunchOptions = new BrowserLaunchOptions()
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = CoreResources.Colors.Primary,
                PreferredControlColor = System.Drawing.Color.White
            };
            // The returned task is not awaited, so this method returns before the browser opens
            // and does not observe a failure of the open.
            Browser.OpenAsync(uri, browserLaunchOptions);
        }

        /// <summary>
        /// Starts the platform map app with driving navigation to the given coordinates, labelled
        /// with name. Being async void, it gives the caller nothing to await.
        /// </summary>
        public static async void OpenNavigationMap(double lat, double lng, string name = "")
        {
            var location = new Location(lat, lng);
            var options = new MapLaunchOptions { Name = name, NavigationMode = NavigationMode.Driving };
            try
            {
                // Any exception from Map.OpenAsync is swallowed, so a failed launch is silent to
                // the caller.
                await Map.OpenAsync(location, options);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns a past timestamp into a relative label: minutes, hours, days under 30, months
        /// under 12, then years. A null date returns an empty string.
        /// </summary>
        public static string GetDateStringByPast(DateTimeOffset? date)
        {
            string retVal = string.Empty;
            if (!date.HasValue) return retVal;
            DateTimeOffset convertDate = date.GetValueOrDefault();
            // DateTime.Now converts to DateTimeOffset with the local offset, so the difference is
            // between instants. The cast truncates, so 1.9 days counts as 1.
            int diff = (int) (DateTime.Now - convertDate).TotalDays;
            // Less than one whole day falls to the hours and minutes branch. A future date also
            // lands there, with a zero or negative count.
            if (diff > 0)
            {
                if (diff < 30)
                {
                    retVal = string.Format(Strings.DateDaysAgo, diff.ToString());
                }
                else
                {
                    // Counts calendar months and ignores the day of month. For example, from a day
                    // in month 1 to a day in month 3 of the same year gives 2. It is reached only
                    // when at least 30 days have passed.
                    int diffMonth = (DateTime.Now.Year - convertDate.Year) * 12 + (DateTime.Now.Month - convertDate.Month);
                    if (diffMonth < 12)
                    {
                        retVal = string.Format(Strings.DateMonthsAgo, diffMonth.ToString());
                    }
                    else
                    {
                        // Years are calendar-year differences. Twelve or more months that span one
                        // year boundary therefore give 1.
                        int diffYear = DateTime.Now.Year - convertDate.Year;
                        retVal = string.Format(Strings.DateYearsAgo, diffYear.ToString());
                    }
                }
            }
            else
            {
                // Whole hours; 59 minutes truncates to 0 and moves on to minutes.
                int diffHour = (int) (DateTime.Now - convertDate).TotalHours;
                if (diffHour > 0)
                {
                    retVal = string.Format(Strings.DateHoursAgo, diffHour.ToString());
                }
                else
                {
                    int diffMinute = (int) (DateTime.Now - convertDate).TotalMinutes;
                    retVal = string.Format(Strings.DateMinutesAgo, diffMinute.ToString());
                }
            }

            return retVal;
        }

        /// <summary>
        /// Registers the device's push token for the logged-in phone. The token comes from
        /// CoreStore; if that is blank it is fetched from FirebaseNotificationService and cached in
        /// SharedCache, and if the fetch is also blank the previously cached value is used. Being
        /// async void, the upload result only reaches the log.
        /// </summary>
        public static async void UpdateToken()
        {
            // Đăng ký token firebase notify
            string phone = SessionStore.User?.Phone;
            // Without a logged-in phone nothing is sent, because the request is keyed by phone
            // number.
            if (string.IsNullOrWhiteSpace(phone)) return;

            string tokenKey = CoreStore.Current.TokenFirebase;
            if (string.IsNullOrWhiteSpace(tokenKey))
            {
                tokenKey = await FirebaseNotificationService.GetToken();
                if (string.IsNullOrWhiteSpace(tokenKey))
                {
                    tokenKey = SharedCache.TokenKeyFirebase;
                }
                else
                {
                    // A freshly fetched token is cached so a later call can fall back to it if the
                    // fetch returns nothing.
                    SharedCache.TokenKeyFirebase = tokenKey;
                }
            }

            // No usable token from any source, so the upload is skipped.
            if (string.IsNullOrWhiteSpace(tokenKey))
            {
                Logger.Debug("UpdateToken TokenKey = ", tokenKey);
                return;
            }

            UpLoadTokenRequest request = new UpLoadTokenRequest
            {
                OsType = (byte) ModelUtils.OsType,
                PhoneNumber = phone,
                TokenKey = tokenKey
            };
            await new UpdateDeviceTokenController()
                .OnSubscribe(request)
                .OnError((i, response) => { Logger.Debug("Update firebase token fail"); })
                .OnComplete((response) => { Logger.Debug($"Update firebase token: {response.Status}"); });
        }

        /// <summary>
        /// Public entry point that forwards to CheckPopupNewsV3, passing the waiting flag and the
        /// count callback through.
        /// </summary>
        public static async Task CheckPopupNews(bool isWaiting = false, Action<int> callback = null)
        {
            await CheckPopupNewsV3(isWaiting, callback);
        }

        /// <summary>
        /// Counts unread news since SharedCache.LastSyncTime. The very first call, when the sync
        /// time is 0, only seeds it with the current seconds and returns without a server call or a
        /// callback.
        /// </summary>
        public static async Task CountUnreadNews(Action<int> callback = null)
        {
            if (SharedCache.LastSyncTime == 0)
            {
                SharedCache.LastSyncTime = DateTimeExtender.CurrentSeconds(DateTime.Now);
                return;
            }

            // Requests the first page of 10 articles for the current user, with company 0. An
            // empty result reaches OnNoResult, which does nothing, so the callback is not invoked.
            await new CustomerNewsV3Controller()
                .IsWaiting(false)
                .OnSubscribe(new CustomerNewsV3Request
                {
                    PageSize = 10,
                    PageNumber = 1,
                    CompanyId = 0,
                    PhoneNumber = SessionStore.User.Phone,
                    LastSyncTime = SharedCache.LastSyncTime
                })
                .OnNoResult(response =>
                {
                })
                .OnComplete((CustomerNewsV3Response response) =>
                {
                    var dict = SharedCache.NotifyReads;
                    int unreadCount = 0;
                    response.Articles.ForEach(model =>
                    {
                        // If NotifyReads is null, the comparison is null == false, which is false,
                        // so nothing is counted and the callback receives 0.
                        if (dict?.ContainsKey(model.NewsId) == false)
                        {
                            unreadCount++;
                        }
                    });
                    // Moves the sync point to the first article's CreatedTime in client seconds.
                    // Articles[0] is read here, so an empty Articles list would throw inside this
                    // callback.
                    SharedCache.LastSyncTime = response.Articles[0].CreatedTime.ClientCurrentSeconds();
                    callback?.Invoke(unreadCount);
                });
        }

        /// <summary>
        /// Fetches popup news with LastSyncTime 0 and shows the first item as a popup if it passes
        /// the type, time-window and content checks. Being async void, the caller cannot wait for
        /// the popup.
        /// </summary>
        public static async void CheckPopupNewsV1()
        {
            // 1. Call api get news child prices 
            await new PopupNewsController().OnSubscribe(new PopupNewsRequest()
                {Phone = SessionStore.User.Phone, Pass = SessionStore.User.Password, LastSyncTime = 0})
                .IsError(response => response == null || response.ChildPrices.Empty())
                .OnError((i, response) =>
                {
                })
                .OnComplete(async (PopupNewsResponse response) =>
                {
                    // 2. Get first child price item and show popup 
                    News news = response.ChildPrices[0];
                    if (news == null) return;

                    // Check type: Popup and NotifyAndPopup 
                    if (news.Type > (int) NewsType.NotifyAndPopup) return;
                    // Check expire time popup 
                    var now = DateTimeExtender.ServerCurrentSeconds(DateTime.Now);
                    // The window is inclusive. With BeginTime 100 and EndTime 200, a now of 200
                    // shows the popup and 201 skips it. Both are compared in server seconds.
                    if (news.BeginTime > now || news.EndTime < now)
                    {
                        Logger.Debug("CheckPopupNews Quá hạn thời gian");
                        return;
                    }

                    // Check content html  
                    if (string.IsNullOrWhiteSpace(news.Content) &&
                        !Utils.IsValidImagePath(news.ExternalLink))
                    {
                        return;
                    }

                    await NewsPopup.Show(news);
                });
        }

        /// <summary>
        /// Same popup flow as CheckPopupNewsV1, and it also syncs the scheduled booking from the
        /// same response. It has no IsError filter, so empty ChildPrices are checked inside
        /// OnComplete.
        /// </summary>
        public static async Task CheckPopupNewsV2(bool isWaiting = false)
        {
            // 1. Call api get news child prices 
            await new PopupNewsV2Controller().IsWaiting(isWaiting).OnSubscribe(new PopupNewsV2Request
                {
                    Phone = SessionStore.User.Phone, Pass = SessionStore.User.Password, LastSyncTime = 0
                })
                .OnError((i, response) =>
                {
                })
                .OnComplete(async (PopupNewsV2Response response) =>
                {
                    if (response == null) return;

                    // Having a schedule updates the active local record, or a new one, with the
                    // server's fields, stores it, and mirrors it into the session. Any other
                    // status deletes the local record and clears the session copy, so both follow
                    // the server on every call.
                    if (response.GetScheduleStatus == GetScheduleStatus.HaveSchedule)
                    {
                        BookSchedule bookSchedule = BookScheduleDao.GetActive() ?? new BookSchedule();
                        bookSchedule.Note = response.Note;
                        bookSchedule.FromAddress = response.FromAddress;
                        bookSchedule.ToAddress = response.ToAddress;
                        bookSchedule.ToAddress2 = response.ToAddress2;
                        bookSchedule.CompanyId = response.CompanyId;
                        bookSchedule.ScheduleDate = response.ScheduleStartTime.Second2DateTime();
                        bookSchedule.VehicleTypeId = response.VehicleTypeId;
                        bookSchedule.PriceMin = response.MinPrice;
                        bookSchedule.PriceMax = response.MaxPrice;
                        bookSchedule.PriceMinInit = response.MinPriceInit;
                        bookSchedule.PriceMaxInit = response.MaxPriceInit;
                        bookSchedule.PromotionCode = response.SaleCode;
                        bookSchedule.PromotionMoney = response.ValueSaleCode;
                        bookSchedule.PromotionPercent = response.PercentSaleCode;
                        bookSchedule.PromotionType = response.TypeSaleCode;

                        bookSchedule.BookId = response.BookId;
                        bookSchedule.VehiclePlate = response.VehiclePlate;
                        bookSchedule.PrivateCode = response.PrivateCode;
                        bookSchedule.DriverName = response.DriverName;
                        bookSchedule.DriverMobile = response.DriverMobile;

                        BookScheduleDao.Insert(bookSchedule);
                        SessionStore.Current.BookSchedule = bookSchedule;
                    }
                    else
                    {
                        BookScheduleDao.Delete();
                        SessionStore.Current.BookSchedule = null;
                    }

                    // The schedule sync above runs before this check, so it still happens when
                    // there are no news items.
                    if (response.ChildPrices == null || response.ChildPrices.Count == 0) return;
                    // 2. Get first child price item and show popup 
                    News news = response.ChildPrices[0];
                    if (news == null) return;

                    // Check type: Popup and NotifyAndPopup 
                    if (news.Type > (int) NewsType.NotifyAndPopup) return;
                    // Check expire time popup 
                    var now = DateTimeExtender.ServerCurrentSeconds(DateTime.Now);
                    if (news.BeginTime > now || news.EndTime < now)
                    {
                        Logger.Debug("CheckPopupNews Quá hạn thời gian");
                        return;
                    }

                    // Check content html  
                    if (string.IsNullOrWhiteSpace(news.Content) &&
                        !Utils.IsValidImagePath(news.ExternalLink))
                    {
                        return;
                    }

                    await NewsPopup.Show(news);
                });
        }

        /// <summary>
        /// Current popup flow. It sends LastSyncTime converted to server seconds, syncs the
        /// scheduled booking, shows the off-time notice, reports the news count through callback,
        /// and then shows at most one popup for the first news item.
        /// </summary>
        private static async Task CheckPopupNewsV3(bool isWaiting = false, Action<int> callback = null)
        {
            await new PopupNewsV3Controller().IsWaiting(isWaiting).OnSubscribe(new PopupNewsV3Request
                {
                    Phone = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    LastSyncTime = SharedCache.LastSyncTime.ServerCurrentSeconds()
                })
                .OnError((i, response) =>
                {
                })
                .OnNoResult(response =>
                {
                    // No result reports a count of 0. The OnError handler does not invoke the
                    // callback at all.
                    callback?.Invoke(0);
                })
                .OnComplete(async (PopupNewsV3Response response) =>
                {
                    if (response == null) return;

                    // The property pattern also handles a null BookSchedule: it fails the match
                    // and takes the delete branch.
                    if (response.BookSchedule is {GetScheduleStatus: GetScheduleStatus.HaveSchedule})
                    {
                        BookScheduleSync bookScheduleSync = response.BookSchedule;
                        BookSchedule bookSchedule = BookScheduleDao.GetActive() ?? new BookSchedule();
                        bookSchedule.Note = bookScheduleSync.Note;
                        bookSchedule.FromAddress = bookScheduleSync.FromAddress;
                        bookSchedule.ToAddress = bookScheduleSync.ToAddress;
                        bookSchedule.ToAddress2 = bookScheduleSync.ToAddress2;
                        bookSchedule.CompanyId = bookScheduleSync.CompanyId;
                        bookSchedule.ScheduleDate = bookScheduleSync.ScheduleStartTime.Second2DateTime();
                        bookSchedule.VehicleTypeId = bookScheduleSync.VehicleTypeId;
                        bookSchedule.PriceMin = bookScheduleSync.MinPrice;
                        bookSchedule.PriceMax = bookScheduleSync.MaxPrice;
                        bookSchedule.PriceMinInit = bookScheduleSync.MinPriceInit;
                        bookSchedule.PriceMaxInit = bookScheduleSync.MaxPriceInit;
                        bookSchedule.PromotionCode = bookScheduleSync.SaleCode;
                        bookSchedule.PromotionMoney = bookScheduleSync.ValueSaleCode;
                        bookSchedule.PromotionPercent = bookScheduleSync.PercentSaleCode;
                        bookSchedule.PromotionType = bookScheduleSync.TypeSaleCode;

                        bookSchedule.BookId = bookScheduleSync.BookId;
                        bookSchedule.VehiclePlate = bookScheduleSync.VehiclePlate;
                        bookSchedule.PrivateCode = bookScheduleSync.PrivateCode;
                        bookSchedule.DriverName = bookScheduleSync.DriverName;
                        bookSchedule.DriverMobile = bookScheduleSync.DriverMobile;

                        BookScheduleDao.Insert(bookSchedule);
                        SessionStore.Current.BookSchedule = bookSchedule;
                    }
                    else
                    {
                        BookScheduleDao.Delete();
                        SessionStore.Current.BookSchedule = null;
                    }

                    // When the service is off hours, the popup shows a "FromTime-ToTime" message.
                    // It is awaited before the news handling below runs.
                    if (response.WorkTimeData is {IsOffTime: true})
                    {
                        // Show popup
                        var workTimeData = response.WorkTimeData;
                        string offTimeMessage = $"{workTimeData.FromTime}-{workTimeData.ToTime}";
                        await LfPopupPage.Show(new OffTimePopupGalteTix(offTimeMessage));
                    }
                    
                    if (response.NewsV3s == null || response.NewsV3s.Count == 0) return;
                    // 2. Get first child price item and show popup 
                    NewsV3 news = response.NewsV3s[0];
                    if (news == null) return;
                    var count = response.NewsV3s.Count;
                    // The callback receives the count of all returned items before the window and
                    // type checks. The count is reported even when no popup is shown.
                    callback?.Invoke(count);
                    // Check expire time popup 
                    var now = DateTimeExtender.ServerCurrentSeconds(DateTime.Now);
                    if (news.BeginTime > now || news.EndTime < now)
                    {
                        Logger.Debug("CheckPopupNews Quá hạn thời gian");
                        return;
                    }

                    // Advertise
                    if (news.Type == Connect.Constant.NewsType.AdvertiseBackRouteBooking)
                    {
                        BackRouteAdvertisePopup.Show(new BackRouteAdvertiseParam
                        {
                            LinkImage = news.ExternalLink,
                            LinkWeb = news.LinkWeb
                        });
                        return;
                    }

                    // Check type: Popup and NotifyAndPopup 
                    if (news.Type > Connect.Constant.NewsType.UpdateApp) return;
                    // Check content html  
                    if (string.IsNullOrWhiteSpace(news.Content) &&
                        !Utils.IsValidImagePath(news.ExternalLink))
                    {
                        return;
                    }

                    await NewsPopup.Show(news);
                });
        }

        /// <summary>
        /// Runs only in debug builds. It posts a version record for the business library, built
        /// from one BusinessVersion value and its attributes, to a fixed versions endpoint; both
        /// outcomes are ignored.
        /// </summary>
        public static async void SendVersionApp()
        {
            if (!Utils.IsDebug()) return;
            string ralririxBusinessApi = "http://versions.example/";
            // Every version field below comes from this single enum value. A missing VersionCode
            // or VersionComment attribute leaves that field null through the ?. access.
            BusinessVersion version = EnumExtender.Last<BusinessVersion>();
            VersionModel earlyVersion = new VersionModel
            {
                Version = (int) version,
                VersionCode = version.GetEnumAttribute<VersionCodeAttribute>()?.VersionCode,
                VersionLib = $"{(int) version}".Nvl(),
                VersionLibCode = version.GetEnumAttribute<VersionCodeAttribute>()?.VersionCode,
                Author = Strings.AboutCopyright,
                CurrentAppType = CurrentAppType.ShareRalririx,
                Description = version.GetEnumAttribute<VersionCommentAttribute>()?.Comment,
                CreatedDate = version.GetDescription()
            };

            await new VersionRalririxAppUpsertController()
                .SetUrl(ralririxBusinessApi)
                .OnSubscribe(earlyVersion)
                .OnError((i, response) =>
                {
                })
                .OnComplete(response =>
                {
                });
        }

        /// <summary>
        /// Reads a promotion code stored as JSON. If deserialization throws, the raw string is kept
        /// as the code with the Money type; for example, "ABC" becomes Code "ABC", PromoteType
        /// Money.
        /// </summary>
        public static PromotionCodeModel ConvertJsonCode(string jsonCode)
        {
            try
            {
                return JsonConvert.DeserializeObject<PromotionCodeModel>(jsonCode);
            }
            catch (Exception)
            {
                return new PromotionCodeModel
                {
                    Code = jsonCode,
                    PromoteType = PromoteType.Money,
                };
            }
        }

        /// <summary>
        /// On iOS the app is not relaunched; it navigates to registration when the session lacks a
        /// phone or password, or when no user is stored, and otherwise to the main booking page.
        /// Other platforms delegate to NativeHelperService.
        /// </summary>
        public static void RestartApp()
        {
            if (Utils.iOS)
            {
                // Goto main
                User user = UserDao.GetLastOrDefault();
                if (string.IsNullOrEmpty(SessionStore.User.Password) || string.IsNullOrEmpty(SessionStore.User.Phone) ||
                    user ==  null)
                {
                    // Goto Login
                    RegisterUtils.ShowRegister();
                }
                else
                {
                    // GotoMain
                    PageMap.ToMainBooking();
                }
            }
            else
            {
                NativeHelperService.RestartApp();
            }
        }

        /// <summary>
        /// Maps each V3 item field by field, with DriverPrice going to PriceDriver. A null or empty
        /// input yields an empty list, never null.
        /// </summary>
        public static List<VehicleWithPrice> VehicleWithPriceV2ToVehicleWithPrice(
            List<VehicleWithPriceV3> model)
        {
            List<VehicleWithPrice> result = new List<VehicleWithPrice>();

            if (model is not {Count: > 0}) return result;
            foreach (VehicleWithPriceV3 vehicleWithPriceV2 in model)
            {
                result.Add(new VehicleWithPrice
                {
                    CarType = vehicleWithPriceV2.CarType,
                    Price = vehicleWithPriceV2.Price,
                    PriceType = vehicleWithPriceV2.PriceType,
                    PriceDriver = vehicleWithPriceV2.DriverPrice
                });
            }

            return result;
        }

        /// <summary>
        /// Chooses between the address name and the formatted address by the GET_BY_ADDRESS_NAME
        /// config flag. Each choice falls back to the other and then to defaultValue. For example,
        /// with the flag off, an empty FormattedAddress and Name "X", it returns "X"; with both
        /// empty it returns defaultValue.
        /// </summary>
        public static string UpdateAddress(Address address, string defaultValue = "")
        {
            if (address == null)
                return defaultValue;

            var hasName = !string.IsNullOrEmpty(address.Name);
            var hasAddress2 = !string.IsNullOrEmpty(address.FormattedAddress);

            var addressName = hasName ? address.Name : defaultValue;
            var addressFormattedAddress = hasAddress2 ? address.FormattedAddress : defaultValue;

            if (ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME"))
            {
                if (!hasName) return addressFormattedAddress;
                return address.Name;
            }

            if (!hasAddress2) return addressName;
            return address.FormattedAddress;
        }
        
        /// <summary>
        /// Short Vietnamese weekday labels, with Monday as "Thứ 2" up to Saturday as "Thứ 7" and
        /// Sunday as "CN". A value outside the enum returns an empty string.
        /// </summary>
        public static string GetDayName(DayOfWeek dayOfWeek)
        {
            string dayName = string.Empty;
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    dayName = "Thứ 2";
                    break;
                case DayOfWeek.Tuesday:
                    dayName = "Thứ 3";
                    break;
                case DayOfWeek.Wednesday:
                    dayName = "Thứ 4";
                    break;
                case DayOfWeek.Thursday:
                    dayName = "Thứ 5";
                    break;
                case DayOfWeek.Friday:
                    dayName = "Thứ 6";
                    break;
                case DayOfWeek.Saturday:
                    dayName = "Thứ 7";
                    break;
                case DayOfWeek.Sunday:
                    dayName = "CN";
                    break;
            }

            return dayName;
        }

        /// <summary>
        /// Months 1 to 12 map to "T1" through "T12"; any other number returns an empty string.
        /// </summary>
        public static string GetMonthName(int month)
        {
            string monthName = string.Empty;
            switch (month)
            {
                case 1:
                    monthName = "T1";
                    break;
                case 2:
                    monthName = "T2";
                    break;
                case 3:
                    monthName = "T3";
                    break;
                case 4:
                    monthName = "T4";
                    break;
                case 5:
                    monthName = "T5";
                    break;
                case 6:
                    monthName = "T6";
                    break;
                case 7:
                    monthName = "T7";
                    break;
                case 8:
                    monthName = "T8";
                    break;
                case 9:
                    monthName = "T9";
                    break;
                case 10:
                    monthName = "T10";
                    break;
                case 11:
                    monthName = "T11";
                    break;
                case 12:
                    monthName = "T12";
                    break;
            }

            return monthName;
        }
        
        /// <summary>
        /// Checks for an exact, case-sensitive match against the embedded resource names of the
        /// assembly that holds BaseApp. The caller must pass the full manifest name, which normally
        /// includes the assembly's namespace prefix. Blank input returns false, and every name
        /// checked is logged.
        /// </summary>
        public static bool CheckResource(string resourceName)
        {
            if (string.IsNullOrWhiteSpace(resourceName)) return false;
            Logger.Debug("CheckResource resourceName =>>>>", resourceName);
            var assembly = typeof(BaseApp).GetTypeInfo().Assembly;
            var assemblyName = assembly.GetName().Name;
            Logger.Debug("CheckResource assemblyName =>>>>", assemblyName);
            Logger.Debug("CheckResource GetManifestResourceNames =>>>>", assembly.GetManifestResourceNames());
            string[] names = assembly.GetManifestResourceNames();
            foreach (var res in names)
            {
                Logger.Debug("CheckResource res =>>>>", res);
                if (res == resourceName)
                    return true;
            }

            return false;
        }

        public static bool iOSReviewer(this User user)
        {
            // True only on iOS when the developer config treats the user's phone as a review
            // account; a null user throws.
            return Utils.iOS && ConfigParam.GetDeveloperConfig().IsUserNameReview(user.Phone);
        }

        /// <summary>
        /// On iOS it joins family, middle and given names with spaces and skips blank parts, so
        /// family "F", middle "" and given "G" give "F G". Other platforms use DisplayName
        /// unchanged.
        /// </summary>
        public static string GetContactDisplayName(this Contact contact)
        {
            if (Utils.iOS)
            {
                var strings = new List<string>
                {
                    contact.FamilyName,
                    contact.MiddleName,
                    contact.GivenName
                }.Where(s => !string.IsNullOrWhiteSpace(s)).ToArray();

                return string.Join(" ", strings);
            }

            return contact.DisplayName;
        }
    }
}
