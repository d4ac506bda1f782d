/*
 * Gathers static helpers and extension methods for the booking flow, most of which read or change
 * the single in-progress booking held in SessionStore.ActiveBooked. They estimate travel time and
 * distances, choose vehicle icons and names, and format ratings and distances. They also build
 * price, promotion and pre-booking requests from that booking, write server price results back
 * into it, and move between address search, history and web pages. Callers usually fill the
 * booking through the address-search helpers, price it with GetPriceAndSaleOffCodeV5 and
 * UpdateActiveBooked, and then check it with IsSupportArea, IsValidAccount and
 * CheckBeforeBookOrder.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Controller.Wallet;
using Shared.Connect.Http;
using Shared.Connect.Model;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Model;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using Images = Shared.Business.Resources.Images;
using CoreImages = Shared.Core.Resources.Images;

namespace Shared.Business.Components.Home.Main {
    public static partial class BookingUtils {
        /// <summary>
        /// Maps a car-type index to its map marker image; several indexes share one image, such as
        /// the two tracking indexes and the two contract-car indexes.
        /// </summary>
        public static readonly IDictionary<CarTypeIconIndex, string> MapCarIcon = new Dictionary<CarTypeIconIndex, string> {
            {CarTypeIconIndex.IcCarTracking,   Images.IcCarTracking      },
            {CarTypeIconIndex.IcCarTracking1,  Images.IcCarTracking      },
            {CarTypeIconIndex.IcContractCar2,  Images.IcContractCar      },
            {CarTypeIconIndex.IcContractCar3,  Images.IcContractCar      },
            {CarTypeIconIndex.IcBikeNear,      Images.IcBikeNear         },
            {CarTypeIconIndex.IcSmartCar,      Images.IcSmartCar         },
            {CarTypeIconIndex.IcVipCar,        Images.IcVipCar           },
            {CarTypeIconIndex.IcCarSevenSeat,  Images.IcCarSevenSeat     },
            {CarTypeIconIndex.IcTruckCar,      Images.IcTruckCar         },
            {CarTypeIconIndex.IcTramCar,       Images.IcTramCar          },

        };

        #region Properties

        /// <summary>
        /// Shorthand for the session's active booking; it is read on every access, so it always
        /// reflects the current SessionStore value, the same object that methods using
        /// SessionStore.ActiveBooked directly see.
        /// </summary>
        private static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        /// <summary>
        /// Fetched from ConfigParam on every access rather than cached here.
        /// </summary>
        public static BookingPageConfig BookingPageConfig => ConfigParam.GetBookingPageConfig();

        #endregion

        /// <summary>
        /// Casts the raw type to CarTypeIconIndex and looks it up in MapCarIcon; when the lookup
        /// gives a blank result, the caller's define is used, and when that is null the generic
        /// tracking car icon is used.
        /// </summary>
        public static string IcOnMap(int type, string define = null) {
            var res = MapCarIcon.TryGet((CarTypeIconIndex)type);
            if (!string.IsNullOrWhiteSpace(res)) {
                return res;
            }

            return define ?? Images.IcCarTracking;
        }

        #region Estimate

        /// <summary>
        /// Turns a distance into whole minutes, never less than 1, using the active booking's
        /// landmark, or defaults when it has none. For example, 3000 with a multiplier of 1.2, a
        /// speed of 30 and an addition time of 60 gives 3600*3600/30000 + 60 = 492 seconds, and
        /// 492/60 is 8 by integer division.
        /// </summary>
        public static int CalcMovingTime(this double minDistance) {
            var landmark = SessionStore.ActiveBooked.GetLandmark();
            if (landmark == null) {
                landmark = new Landmark();
                landmark.AverageSpeed = Constants.VehicleAverageSpeed;
                landmark.DistanceMultiplier = Constants.RatioDistance;
                landmark.AdditionTime = Constants.AdditionTimeDefault;
            }

            var dst = minDistance;
            // A multiplier of zero or less leaves the distance unscaled instead of zeroing it.
            if (landmark.DistanceMultiplier > 0) {
                dst *= landmark.DistanceMultiplier;
            }

            // Keeps the divisor positive; the fallback speed is written back onto the landmark
            // object itself.
            if (landmark.AverageSpeed <= 0) {
                landmark.AverageSpeed = Constants.VehicleAverageSpeed;
            }

            var dOye = Math.Floor((dst * 3600) / (landmark.AverageSpeed * 1000) + landmark.AdditionTime);
            var res = (int)dOye;
            // Results up to 60 seconds become 60, so the minute value below is at least 1 before
            // the second clamp.
            if (res <= 60) {
                res = 60;
            }

            var endres = res / 60;
            if (endres <= 1) {
                endres = 1;
            }

            return endres;
        }

        /// <summary>
        /// Straight-line distance from the vehicle's current position to the pickup, in metres,
        /// from kilometres times 1000, scaled by Constants.RatioDistance; returns 0 when no vehicle
        /// is assigned.
        /// </summary>
        public static double DistanceFromVehicleToStartLocation(this ActiveBookedStore active) {
            if (active.VehicleInfo == null) {
                return 0;
            }

            var vehicleInfo = active.VehicleInfo;
            var distance = Xamarin.Essentials.Location.CalculateDistance(active.SrcAddress.Lat, active.SrcAddress.Lng, vehicleInfo.CurrentLocation.Latitude, vehicleInfo.CurrentLocation.Longitude, Xamarin.Essentials.DistanceUnits.Kilometers) * 1000 * Constants.RatioDistance;
            return distance;
        }

        /// <summary>
        /// Same as the pickup distance but measured to the first destination; returns 0 when either
        /// the vehicle or the destination is missing.
        /// </summary>
        public static double DistanceFromVehicleToFinishLocation(this ActiveBookedStore active) {
            if (active.VehicleInfo == null || active.DstAddress == null) {
                return 0;
            }

            var vehicleInfo = active.VehicleInfo;
            var distance = Xamarin.Essentials.Location.CalculateDistance(active.DstAddress.Lat, active.DstAddress.Lng, vehicleInfo.CurrentLocation.Latitude, vehicleInfo.CurrentLocation.Longitude, Xamarin.Essentials.DistanceUnits.Kilometers) * 1000 * Constants.RatioDistance;
            return distance;
        }

        #endregion

        /// <summary>
        /// The order matters: the last location and the Start state are set and the addresses are
        /// recorded before the caller's action runs, so the action sees the updated booking.
        /// </summary>
        public static void ShowTaxiOnMap(Action action) {
            SharedCache.LastLocation = ActiveBooked.SrcAddress;
            ActiveBooked.State = BookedStep.Start;
            AddAddressToHistory();
            action?.Invoke();
        }

        /// <summary>
        /// The second destination is stored only when the first one is valid; the source address is
        /// always inserted, and it is inserted last.
        /// </summary>
        public static void AddAddressToHistory() {
            if (SessionStore.ActiveBooked.IsValidDstAddress()) {
                AddressHistoryDao.InsertAddressHistory(SessionStore.ActiveBooked.DstAddress);
                if (SessionStore.ActiveBooked.IsValidDstAddress2()) {
                    AddressHistoryDao.InsertAddressHistory(SessionStore.ActiveBooked.DstAddress2);
                }
            }

            AddressHistoryDao.InsertAddressHistory(SessionStore.ActiveBooked.SrcAddress);
        }

        /// <summary>
        /// The dialog cannot be closed by tapping outside it; accepting clears the booking and the
        /// stored users, then restarts the app.
        /// </summary>
        public static async void RequireRegister() {
            await UnitDialog.Get()
                .SetCloseWhenBackgroundIsClicked(false)
                .SetMessage(Strings.BookedTaxiScheduleLoginFail)
                .SetAcceptAction(popup => {
                    ActiveBooked.ResetWhenFinishBooking();
                    UserDao.DeleteAll();
                    UiUtils.RestartApp();
                })
                .SetAcceptLabel(Strings.BtnConfirm)
                .Show(PopupConfig.PopupLoginFail);
        }

        /// <summary>
        /// The booking must have a vehicle type, a route with a nonzero id and a landmark with a
        /// nonzero id; if any is missing, a long toast is shown and false is returned.
        /// </summary>
        public static bool IsSupportArea() {
            if (ActiveBooked.VehicleType == null || ActiveBooked.Route == null || ActiveBooked.Route.RouteId == 0 || ActiveBooked.GetLandmark() == null || ActiveBooked.GetLandmark().LandmarkId == 0) {
                Toast.Show(Strings.BookNotSupportAre, ToastDuration.Long);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For an inactive user, the dialog is shown without awaiting it, so the caller gets false
        /// at once while the dialog is still open.
        /// </summary>
        public static bool IsValidAccount() {
            if (SessionStore.User.IsActive) {
                return true;
            }

            PairDialog.Get()
                .SetMessage(Strings.BookCreateUserAlert)
                .SetCancelLabel(Strings.BtnDismiss)
                .SetCancelAction(popup => {
                    // Dismissing drops the scheduled-booking flag.
                    ActiveBooked.IsSchedule = false;
                })
                .SetAcceptLabel(Strings.UserRegisterTitle)
                .SetAcceptAction(popup => {
                    // Registering wipes the stored user, booking history and address history
                    // before restarting.
                    UserDao.DeleteAll();
                    BookedHistoryDao.DeleteAll();
                    AddressHistoryDao.DeleteAll();
                    UiUtils.RestartApp();
                })
                .ShowAsync();
            return false;
        }

        #region Format

        public static string FormatRating(float? rating) {
            // A null or non-positive rating shows as "5.0"; otherwise one decimal is used, so 4.56
            // gives "4.6".
            return rating > 0 ? rating.Value.ToString("0.0").Trim() : "5.0";
        }

        /// <summary>
        /// Takes metres, divides by 1000 and fills the DistanceAb template, so 2500 is shown as 2.5
        /// in that template's format.
        /// </summary>
        public static string FormatDistance(double distance) {
            distance /= 1000;
            return string.Format(Strings.DistanceAb, distance.FormatDistanceV2());
        }
        #endregion

        #region VehicleType - Resource

        /// <summary>
        /// Returns the leading digit of the absolute value, for example 40001 gives 4 and -7 gives
        /// 7; zero gives 0.
        /// </summary>
        public static int GetSeatNumber(int vehicleId) {
            var hsk = Math.Abs(vehicleId);
            while (hsk >= 10) hsk /= 10;
            return hsk;
        }

        /// <summary>
        /// Only a leading digit of 2 gets the motorbike icon; every other value gets the all-types
        /// icon. Callers in this class pass a seat count.
        /// </summary>
        public static string GetIconBySeatNumber(this int vehicleId) {
            var seatNumber = GetSeatNumber(vehicleId);
            if (seatNumber == 2) {
                return CoreImages.IcMotorbikeType;
            }
            return Images.IcTypeAll;
        }

        /// <summary>
        /// Priority is a valid ImageLink from the option, then a non-blank IconCode, then the given
        /// default; a null type or option returns the default straight away.
        /// </summary>
        public static string GetIconSource(this VehicleType vehicleType, string defaultSource = null) {
            if (vehicleType?.VehicleTypeOption == null) {
                return defaultSource;
            }

            if (Utils.IsValidImagePath(vehicleType.VehicleTypeOption.ImageLink)) {
                return vehicleType.VehicleTypeOption.ImageLink;
            }

            if (!string.IsNullOrWhiteSpace(vehicleType.IconCode)) {
                return vehicleType.IconCode;
            }

            return defaultSource;
        }

        /// <summary>
        /// Returns an icon and a tint colour. A remote image link is never tinted, an icon code is
        /// tinted only when BookingPageConfig.IsVehicleTintColor is set, and the seat-based
        /// fallbacks use the primary colour.
        /// </summary>
        public static Tuple<string, Color> GetVehicleResource(this VehicleType vehicleType) {
            if (vehicleType == null) {
                return new Tuple<string, Color>(Images.IcTypeAll, Colors.Primary);
            }

            if (vehicleType.VehicleTypeOption == null) {
                return new Tuple<string, Color>(GetIconBySeatNumber(vehicleType.Seat), Colors.Primary);
            }

            if (Utils.IsValidImagePath(vehicleType.VehicleTypeOption.ImageLink)) {
                return new Tuple<string, Color>(vehicleType.VehicleTypeOption.ImageLink, Color.Transparent);
            }

            if (!string.IsNullOrWhiteSpace(vehicleType.IconCode)) {
                return new Tuple<string, Color>(vehicleType.IconCode, BookingPageConfig.IsVehicleTintColor ? Colors.Primary : Color.Transparent);
            }

            return new Tuple<string, Color>(GetIconBySeatNumber(vehicleType.Seat), Colors.Primary);

        }

        /// <summary>
        /// Keeps the first Length-7 digits of the id's decimal text and checks whether they equal
        /// 1. For example, 10000004 keeps "1" and gives true, 100000004 keeps "10" and gives false,
        /// and ids with fewer than 8 digits give false.
        /// </summary>
        public static bool IsAll(this VehicleType vehicleType) {
            const int maxDigit = 8;
            var source = vehicleType.VehicleId.ToString();
            if (source.Length < maxDigit) {
                return false;
            }

            var trimmed = new List<char>();
            // Walks backwards from index Length-8 to 0, so the Reverse below restores
            // left-to-right order.
            for (var i = source.Length - maxDigit; i >= 0; --i) {
                trimmed.Add(source[i]);
            }

            trimmed.Reverse();
            var result = int.Parse(string.Join("", trimmed));
            return result == 1;
        }

        /// <summary>
        /// Uses the English name only for the en language with a non-blank NameEn; otherwise uses
        /// NameVi, even when that is blank. A null type gives null.
        /// </summary>
        public static string GetName(this VehicleType vehicleType, LocaleLanguage language) {
            if (vehicleType == null) {
                return null;
            }

            return language == LocaleLanguage.en && !string.IsNullOrWhiteSpace(vehicleType.NameEn) ? vehicleType.NameEn : vehicleType.NameVi;
        }

        /// <summary>
        /// Same rule as GetName but falls back to Description, and it does not check for a null
        /// vehicle type.
        /// </summary>
        public static string GetNameByDescription(this VehicleType vehicleType, LocaleLanguage language) {
            return language == LocaleLanguage.en && !string.IsNullOrWhiteSpace(vehicleType.NameEn) ? vehicleType.NameEn : vehicleType.Description;
        }

        #endregion

        /// <summary>
        /// Returns the id of the first "all types" vehicle in the route after sorting, or 0 when
        /// the route has no vehicles or none qualifies.
        /// </summary>
        public static int GetAllVehicleType(this ActiveBookedStore store) {
            var vehicleTypes = store.GetVehiclesInRoute();
            if (vehicleTypes == null || vehicleTypes.Count == 0) {
                return 0;
            }

            // List.Sort reorders the list that GetVehiclesInRoute returned, in place, so Find
            // picks the earliest match in Utils.Increase order.
            vehicleTypes.Sort((a, b) => Utils.Increase(a.VehicleId, b.VehicleId));
            var found = vehicleTypes.Find(item => IsAll(item));
            if (found == null) {
                return 0;
            }

            return found.VehicleId;
        }

        /// <summary>
        /// Builds a pre-booking check from the active booking and the stored credentials, then
        /// posts it with a waiting message. With no vehicle type selected the "all types" id is
        /// sent, and with no destination the coordinates go as 0,0.
        /// </summary>
        public static async System.Threading.Tasks.Task<HttpResponse<CheckBeforeBookOrderResponse>> CheckBeforeBookOrder(PromotionActionType type = PromotionActionType.None, string code = null, bool isWallet = false) {
            var user = SessionStore.User;
            var request = new CheckBeforeBookOrderRequest {
                CompanyId = ActiveBooked.Company?.CompanyKey ?? 0,
                SaleCode = code,
                UserName = user.Phone,
                Password = user.Password,
                CarTypeId = ActiveBooked.VehicleType?.VehicleId ?? ActiveBooked.GetAllVehicleType(),
                RouterId = ActiveBooked.Route?.RouteId ?? 0,
                FromCoordinate = new LatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng),
                ToCoordinate = new LatLng(ActiveBooked.DstAddress?.Lat ?? 0, ActiveBooked.DstAddress?.Lng ?? 0),
                DistanceBefore = SessionStore.ActiveBooked.DistanceAb,
                PromoteUseType = type,
                HighlightAddressId = 0,
                IsWallet = isWallet
            };

            // Returns the whole HttpResponse so callers can inspect errors, unlike
            // GetPriceAndSaleOffCodeV5, which returns only Data.
            return await new CheckBeforeBookOrderController().IsWaiting(true).SetWaitingMessage(Strings.CheckingDataValidateBeforeBooking).Post(request);
        }

        /// <summary>
        /// Builds the request from the active booking and delegates to the overload below with a
        /// default PriceAndSaleOffCodeParam.
        /// </summary>
        public static async System.Threading.Tasks.Task<CheckPriceAndSaleOffCodeResponseV5> GetPriceAndSaleOffCodeV5(PromotionActionType type = PromotionActionType.None, string code = null) {
            var request = GetCheckPriceAndSaleOffCodeRequestV5(type, code);
            var response = await GetPriceAndSaleOffCodeV5(request, new PriceAndSaleOffCodeParam());
            return response;
        }

        /// <summary>
        /// Builds the same V5 request, field for field, as GetCheckPriceAndSaleOffCodeRequestV5.
        /// </summary>
        public static CheckPriceAndSaleOffCodeRequestV5 GetCheckPriceAndSaleOffCodeRequestV6(PromotionActionType type = PromotionActionType.None, string code = null) {
            var user = SessionStore.User;
            var request = new CheckPriceAndSaleOffCodeRequestV5 {
                CompanyId = ActiveBooked.Company?.CompanyKey ?? 0,
                SaleCode = code ?? string.Empty,
                UserName = user.Phone,
                Password = user.Password,
                CarTypeId = ActiveBooked.VehicleType?.VehicleId ?? ActiveBooked.GetAllVehicleType(),
                RouterId = ActiveBooked.Route?.RouteId ?? 0,
                FromCoordinate = new LatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng),
                ToCoordinate = new LatLng(ActiveBooked.DstAddress?.Lat ?? 0, ActiveBooked.DstAddress?.Lng ?? 0),
                DistanceBefore = ActiveBooked.DistanceAb,
                PromoteUseType = type,
                OtherCoordinate = new LatLng(ActiveBooked.DstAddress2?.Lat ?? 0, ActiveBooked.DstAddress2?.Lng ?? 0),
                Utilities = ActiveBooked.UtilitiesServices?.Select(service => new UtilityRequestItem { UtilityId = service.ServerId, Amount = service.Amount }).ToList()
            };
            return request;
        }

        /// <summary>
        /// A null code is sent as an empty string, a missing second destination is sent as 0,0 in
        /// OtherCoordinate, and Utilities stays null when the booking has no utility list.
        /// </summary>
        public static CheckPriceAndSaleOffCodeRequestV5 GetCheckPriceAndSaleOffCodeRequestV5(PromotionActionType type = PromotionActionType.None, string code = null) {
            var user = SessionStore.User;
            var request = new CheckPriceAndSaleOffCodeRequestV5 {
                CompanyId = ActiveBooked.Company?.CompanyKey ?? 0,
                SaleCode = code ?? string.Empty,
                UserName = user.Phone,
                Password = user.Password,
                CarTypeId = ActiveBooked.VehicleType?.VehicleId ?? ActiveBooked.GetAllVehicleType(),
                RouterId = ActiveBooked.Route?.RouteId ?? 0,
                FromCoordinate = new LatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng),
                ToCoordinate = new LatLng(ActiveBooked.DstAddress?.Lat ?? 0, ActiveBooked.DstAddress?.Lng ?? 0),
                DistanceBefore = ActiveBooked.DistanceAb,
                PromoteUseType = type,
                OtherCoordinate = new LatLng(ActiveBooked.DstAddress2?.Lat ?? 0, ActiveBooked.DstAddress2?.Lng ?? 0),
                Utilities = ActiveBooked.UtilitiesServices?.Select(service => new UtilityRequestItem { UtilityId = service.ServerId, Amount = service.Amount }).ToList()
            };
            return request;
        }

        public static async System.Threading.Tasks.Task<CheckPriceAndSaleOffCodeResponseV5> GetPriceAndSaleOffCodeV5(CheckPriceAndSaleOffCodeRequestV5 request, PriceAndSaleOffCodeParam param) {
            // Copies the flag onto the caller's request object, so the request is changed as well
            // as posted.
            request.IsChangeAddress = param.IsChangeAddress;
            var httpResponse = await new CheckPriceAndSaleOffCodeV5Controller().IsWaiting(param.IsWaitingDialog).Post(request);
            // Null when there is no HTTP response; otherwise the response's Data, which may itself
            // be null.
            return httpResponse?.Data;
        }

        /// <summary>
        /// Copies the active booking into a ScheduleOrder with the user's phone as UserId and the
        /// landmark taken from ActiveRegion. Both polylines are set to null, and the missing
        /// vehicle, route or region become 0.
        /// </summary>
        public static ScheduleOrder ConvertBookedHistory2ScheduleOrder(this ActiveBookedStore store) {
            var result = new ScheduleOrder {
                BookId = store.BookCode,
                UserId = SessionStore.User.Phone,
                SrcAddress = store.SrcAddress,
                DstAddress = store.DstAddress,
                Comment = store.Comment,
                PriceMax = store.PriceMax,
                PromotionStore = store.PromotionStore,
                PriceMin = store.PriceMin,
                Distance = store.DistanceAb,
                VehicleId = store.VehicleType?.VehicleId ?? 0,
                CompanyId = store.Company.CompanyKey,
                RouteId = store.Route?.RouteId ?? 0,
                LandmarkId = store.ActiveRegion?.LandmarkId ?? 0,
                Polyline = null,
                Polyline2 = null,
                ChildPrices = store.ChildPrices,
                OrderTrip = store.OrderTrip,
                DoneInfo = store.DoneInfo,
                DriverInfo = store.DriverInfo,
                VehicleInfo = store.VehicleInfo,
                IsVehicleReturn = store.IsVehicleReturn,
                DstAddress2 = store.DstAddress2,
                Estimates = store.Estimates,
                State = store.State,
                CaughtTime = store.CaughtTime,
                Id = store.Id,
                CountCar = store.CountCar,
                CreateDate = store.CreateDate,
                TripStep = store.TripStep,
                UpdateDate = store.UpdateDate,
                UpdatedDate = store.UpdatedDate,
                IsCatcherCar = store.IsCatcherCar,
            };
            return result;
        }

        #region Card Member

        /// <summary>
        /// The balance is captured in the completion callback; the error callback does nothing, so
        /// callers receive null when the request fails.
        /// </summary>
        public static async System.Threading.Tasks.Task<CustGetCardBalanceResponse> GetMemberCard(bool isWaiting = false) {
            CustGetCardBalanceResponse balanceResponse = null;
            var request = new CustGetCardBalanceRequest {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password
            };
            await new CustGetCardBalanceController().IsWaiting(isWaiting)
                                                    .OnSubscribe(request)
                                                    .OnError((i, response) => {

                                                    })
                                                    .OnComplete(response => {
                                                        balanceResponse = response;
                                                    });
            return balanceResponse;
        }

        /// <summary>
        /// Builds a new dictionary on each access. NOT_EXIST and CARD_INVALID share one message,
        /// and statuses not listed have no entry.
        /// </summary>
        public static IDictionary<CardPaymentStatus, string> MapCardPaymentStatus => new Dictionary<CardPaymentStatus, string> {
            {CardPaymentStatus.NOT_EXIST, Strings.MemberCardNotExist},
            {CardPaymentStatus.CARD_INVALID, Strings.MemberCardNotExist},
            {CardPaymentStatus.CARD_LOCK, Strings.MemberCardLock},
            {CardPaymentStatus.OUT_OF_DATE, Strings.MemberCardTimeNotValid},
            {CardPaymentStatus.CARD_NOT_ASSOCIATE, Strings.CardNotAssociateWithAppNotify},
        };
        #endregion

        /// <summary>
        /// Fills the electronic-contract URL template with the admin host, the current time in
        /// milliseconds, the booking id and the comment, then opens it in a web view page.
        /// </summary>
        public static void ShowContactExecute(string bookId, string comment) {
            var args = new WebViewPageParams {
                Title = Strings.PassengerElectronicContact,
                Header = Strings.PassengerElectronicContact,
                WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink, SessionStore.Net.Admin, DateTime.Now.CurrentMillis(), bookId, comment)
            };
            PageMap.Next(new WebViewPage(args));
        }

        /// <summary>
        /// A link that is not http is treated as relative and joined to the admin external link
        /// with a slash before it is passed to the system share sheet.
        /// </summary>
        public static async void ShowEmergencyShare(string linkViewCar) {
            if (!Utils.IsHttp(linkViewCar)) {
                linkViewCar = PageMap.NavigationNextPage.AdminExternalLink + "/" + linkViewCar;
            }

            await Xamarin.Essentials.Share.RequestAsync(new Xamarin.Essentials.ShareTextRequest {
                Uri = linkViewCar,
                Title = Strings.HomeAboutTitle,
                Subject = linkViewCar
            });
        }


        /// <summary>
        /// Returns null for a missing id, a missing company list or an unknown company; otherwise
        /// returns the company's display name.
        /// </summary>
        public static string GetCompanyName(int? companyId) {
            if (!companyId.HasValue) {
                return null;
            }
            var company =  SessionStore.Current.Companies?.Find(company => company.CompanyKey == companyId);
            return company?.GetDisplayName();
        }

        /// <summary>
        /// Same lookup as GetCompanyName but returns the Company object itself.
        /// </summary>
        public static Company GetCompany(int? companyId) {
            if (!companyId.HasValue) {
                return null;
            }
            var company =  SessionStore.Current.Companies?.Find(company => company.CompanyKey == companyId);
            return company;
        }

        /// <summary>
        /// Writes a price response into the active booking. Null lists become empty lists, negative
        /// prices are clamped to 0 and the promotion state is rebuilt from the response.
        /// </summary>
        public static void UpdateActiveBooked(CheckPriceAndSaleOffCodeResponseV5 response) {
            ActiveBooked.DistanceAb = response.Distance;
            ActiveBooked.ChildPrices = response.ChildPrices ?? new List<VehicleWithPriceV3>(1);
            ActiveBooked.CarTypeIncreasePrices = response.CarTypeIncreasePrices ?? new List<PriceCarTypeItem>();
            ActiveBooked.PromotionStore = new PromotionStore(response);
            ActiveBooked.PriceMin = response.Price < 0 ? 0 : response.Price;
            ActiveBooked.PriceMax = response.MaxPrice < 0 ? 0 : response.MaxPrice;
        }

        #region Search Address

        /// <summary>
        /// The search page starts from the current pickup, with the device's current position as
        /// its default. The chosen address is wrapped in a new BaAddress, stored as the source, and
        /// that stored instance is passed to the callback.
        /// </summary>
        public static void SearchFromAddress(Action<BaAddress> action = null) {
            var args = new SearchAddressPageParams {
                CurrentAddress = ActiveBooked.SrcAddress,
                DefaultAddress = new Address {
                    Lat = SessionStore.CurrentLat.Float(), Lng = SessionStore.CurrentLng.Float()
                },
                Source = SourceSearch.From,
                Back = new Action(PageMap.Back),
                HandleAddress = (address, textSearch) => {
                    ActiveBooked.SrcAddress = new BaAddress(address);
                    action?.Invoke(ActiveBooked.SrcAddress);
                }
            };
            PageMap.ShowSearchAddressPage(args);
        }

        /// <summary>
        /// Like SearchFromAddress, but it sets the first destination, uses the pickup as the
        /// default and passes the favourite-search mode through.
        /// </summary>
        public static void SearchToAddress(Action<BaAddress> action = null, FavoriteSearch favoriteSearch = FavoriteSearch.None) {
            var args = new SearchAddressPageParams {
                CurrentAddress = ActiveBooked.DstAddress,
                DefaultAddress = ActiveBooked.SrcAddress,
                Source = SourceSearch.To,
                FavoriteSearch = favoriteSearch,
                Back = new Action(PageMap.Back),
                HandleAddress = (address, textSearch) => {
                    ActiveBooked.DstAddress = new BaAddress(address);
                    action?.Invoke(ActiveBooked.DstAddress);
                }
            };
            PageMap.ShowSearchAddressPage(args);
        }

        /// <summary>
        /// Sets the second destination, using the pickup as the default; it reuses the To search
        /// source and has no favourite mode.
        /// </summary>
        public static void SearchToAddress2(Action<BaAddress> action = null) {
            var args = new SearchAddressPageParams {
                CurrentAddress = ActiveBooked.DstAddress2,
                DefaultAddress = ActiveBooked.SrcAddress,
                Source = SourceSearch.To,
                Back = new Action(PageMap.Back),
                HandleAddress = (address, textSearch) => {
                    ActiveBooked.DstAddress2 = new BaAddress(address);
                    action?.Invoke(ActiveBooked.DstAddress2);
                }
            };
            PageMap.ShowSearchAddressPage(args);
        }

        #endregion

        /// <summary>
        /// Closes all popups first, then clears both destinations, the promotion and any utilities
        /// before going back; the pickup address is kept.
        /// </summary>
        public static async void OnBackButtonPressedToDashboard(ActiveBookedStore activeBooked) {
            await LfPopupPage.DismissAll();
            activeBooked.ResetDstAddress();
            activeBooked.ResetDstAddress2();
            activeBooked.ResetPromotion();
            activeBooked.UtilitiesServices?.Clear();
            PageMap.Back();
        }

        /// <summary>
        /// The destination is copied only when it is available, so an unavailable one leaves the
        /// current destination in place.
        /// </summary>
        public static async void BookAgainFromHistoryOfDashboard(ScheduleOrder scheduleOrder) {
            SessionStore.ActiveBooked.SrcAddress = scheduleOrder.SrcAddress;
            if (scheduleOrder.DstAddress.IsAvailable()) {
                SessionStore.ActiveBooked.DstAddress = scheduleOrder.DstAddress;
            }

            // Delivery routes also keep the old order for the order-history confirm view. The
            // fragment key is set before navigation so the booking page can read it.
            if (RouteUtils.IsDelivery) {
                ParameterStore.Set(ParameterStoreKey.OldOrder, scheduleOrder);
                ParameterStore.Set(ParameterStoreKey.FragmentBookingView, FragmentMap.ConfirmOrderHistory);
            } else {
                ParameterStore.Set(ParameterStoreKey.FragmentBookingView, FragmentMap.ConfirmHistory);
            }

            await PageMap.GoToRootAsync();
            PageMap.NextHomeBookingPage();
        }

        /// <summary>
        /// Copies the addresses, then after returning to the root page sends the order on
        /// MessagingCenter under "BookAgainByHistory" for a subscriber to handle.
        /// </summary>
        public static async void BookAgainFromHistoryOfNewTrip(ScheduleOrder scheduleOrder) {
            SessionStore.ActiveBooked.SrcAddress = scheduleOrder.SrcAddress;
            if (scheduleOrder.DstAddress.IsAvailable()) {
                SessionStore.ActiveBooked.DstAddress = scheduleOrder.DstAddress;
            }

            await PageMap.GoToRootAsync();
            MessagingCenter.Send(scheduleOrder, "BookAgainByHistory");
        }

        public static async void ShowNoCarPopupCallPhone(this BookingPageViewModel pageViewModel) {
            // GetAndRemove clears the flag as it reads it, so each time it is set the call popup
            // opens at most once.
            var isNoCar = ParameterStore.GetAndRemove<bool>(ParameterStoreKey.NoCarPopupCallPhone);
            if (isNoCar) {
                await LfPopupPage.DismissAll();
                PageMap.ShowCallPopup(null);
            }
        }
    }
}
