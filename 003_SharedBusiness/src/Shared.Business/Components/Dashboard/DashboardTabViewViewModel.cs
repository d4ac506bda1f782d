/*
 * Runs a dashboard tab: it fills lists of routes for the active region, highlighted places,
 * highlighted promotions and bonus items, and sets a greeting, the user's name and avatar, and a
 * scheduled-booking card. OnCreateView, also run by OnTabReload, resets parts of the booking and
 * queues loading of places and promotions on the main thread. It then refreshes the header and
 * routes, and either opens the booking page or refreshes the schedule card. Tapping a route, place
 * or promotion changes the shared SessionStore.ActiveBooked state and then goes through
 * ShowHomeBookingPage. That method checks location permission and GPS first, and only then runs an
 * optional pre-action and navigates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main.Fcm;
using Shared.Business.Components.Promotion;
using Shared.Business.Config;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Limousine;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;

namespace Shared.Business.Components.Dashboard
{
    public class DashboardTabViewViewModel : BindableBase, ITabItem, ITabReload, ITabUpdate, ITabAppear
    {
        /// <summary>
        /// Cap on how many route columns CalcWidth divides the row into; with 6 routes the width is
        /// still split by 4.
        /// </summary>
        private const int RouteMaxItem = 4;

        /// <summary>
        /// Read once when the instance is created and used as the base for every item size below;
        /// it is an int, so the halvings below use integer division.
        /// </summary>
        public int Width = Utils.DeviceWidth;

        public DelegateCommand AccountCommand { get; set; }
        public SfListViewViewModel<RoutesModel> RoutesList { get; set; }


        public SfListViewViewModel<PromotionItemViewModel> PromotionHighLightList { get; set; }

        public SfListViewViewModel<DashboardBonusModel> DashboardBonus { get; set; }


        public SfListViewViewModel<DashboardHighLight> HighLightPlaces { get; set; }


        private string _fullName;
        public string FullName
        {
            get => _fullName;
            set => SetProperty(ref _fullName, value);
        }

        private ImageSource _uriPhoto;
        public ImageSource UriPhoto
        {
            get => _uriPhoto;
            set => SetProperty(ref _uriPhoto, value);
        }

        private string _wellCome;
        public string WellCome
        {
            get => _wellCome;
            set => SetProperty(ref _wellCome, value);
        }

        public BookScheduleViewModel BookSchedule { get; set; }

        public ImageViewModel LogoViewModel { get; set; }

        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        /// <summary>
        /// Static, so each new instance overwrites the config that all instances read.
        /// </summary>
        public static DashboardConfig DashboardConfig { get; private set; }

        /// <summary>
        /// Wires each list to its own tap handler; the schedule card's tap opens a detail page
        /// whose callback hides the card again.
        /// </summary>
        public DashboardTabViewViewModel()
        {

            DashboardConfig = ConfigParam.GetDashboardConfig();

            HighLightPlaces = new SfListViewViewModel<DashboardHighLight>(HighLightTapItem);
            DashboardBonus = new SfListViewViewModel<DashboardBonusModel>(DashboardBonusTapItem);
            RoutesList = new SfListViewViewModel<RoutesModel>(RouteTapItem);
            PromotionHighLightList = new SfListViewViewModel<PromotionItemViewModel>(PromotionHighLightTapItem);
            AccountCommand = new DelegateCommand(AccountExecute);
            BookSchedule = new BookScheduleViewModel(() => { PageMap.Next(new Home.Confirm.BookSchedule.BookScheduleDetail(() => { BookSchedule.IsVisible = false; })); })
                { IsVisible = false };
            // Removing this instance's subscription first leaves it with a single
            // "UpdateBookSchedule" handler, even if one was registered before.
            MessagingCenter.Unsubscribe<BookSchedule>(this, "UpdateBookSchedule");
            MessagingCenter.Subscribe<BookSchedule>(this, "UpdateBookSchedule", sender => UpdateBookSchedule());

            LogoViewModel = Resources.Constants.DashboardLogo;
        }



        /// <summary>
        /// Full setup sequence for the tab; async void, so callers such as OnTabReload do not wait
        /// for it.
        /// </summary>
        protected virtual async void OnCreateView()
        {
            await LfPopupPage.DismissAsync();
            MainThread.BeginInvokeOnMainThread(UiUtils.UpdateToken);

            // Destination and promotion are cleared for every state except CarsInfo, Done and
            // CaughtCar, so a booking in one of those states keeps them.
            if (ActiveBooked.State != BookedStep.CarsInfo && ActiveBooked.State != BookedStep.Done && ActiveBooked.State != BookedStep.CaughtCar)
            {
                ActiveBooked.ResetDstAddress();
                ActiveBooked.ResetPromotion();
            }


            // Both loads are queued on the main thread instead of run inline; GetData is async
            // void, so its network request is not awaited here.
            MainThread.BeginInvokeOnMainThread(GetPlaceList);
            MainThread.BeginInvokeOnMainThread(GetData);

            OnAppearView();

            // With an active booking the tab goes straight to the booking page, and the schedule
            // refresh and notification handling in the else branch are skipped.
            if (ActiveBooked.HasBook())
            {
                await Task.Delay(200);
                ShowHomeBookingPage();
            }
            else
            {
                UpdateBookSchedule();
                // When the loaded notification is of type UpdateSenderFee, a DashboardTabParam
                // with MenuPosition 1 is sent to the "DashboardTabManager" message.
                NotificationRecvUtils.Load(CoreStore.Current.NotificationEventArgs, true, (type, o) =>
                {
                    if (type == NotificationType.UpdateSenderFee)
                    {
                        MessagingCenter.Send(new DashboardTabParam() { MenuPosition = 1 }, "DashboardTabManager");
                    }
                });
            }
        }

        protected void UpdateFullName()
        {
            // Falls back to the phone number when the name is null, empty or whitespace.
            FullName = !string.IsNullOrWhiteSpace(SessionStore.User.Name) ? SessionStore.User.Name : SessionStore.User.Phone;
        }

        protected void UpdateAvatar()
        {
            // The callback assigns UriPhoto whenever the service produces an image from the stored
            // base64 profile image.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource => UriPhoto = imageSource, Shared.Core.Resources.Images.IcUserMenu);
        }

        /// <summary>
        /// Refreshes the header, makes sure a region is chosen, then rebuilds the route list from
        /// that region.
        /// </summary>
        protected async void OnAppearView()
        {
            UpdateHello();

            UpdateAvatar();

            UpdateFullName();

            // The region is looked up from the source coordinates only when none is set yet.
            if (ActiveBooked.ActiveRegion == null)
            {
                ActiveBooked.ActiveRegion = ActiveBooked.GetSupportRegionByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            }

            // With still no region, a region with routes is picked only when the config allows
            // out-of-region use. Either way the method returns, so RoutesList keeps whatever it
            // showed before.
            if (ActiveBooked.ActiveRegion == null)
            {
                if (DashboardConfig.IsOutRegion)
                {
                    ActiveBooked.ActiveRegion = ActiveBooked.GetSupportRegionByHasRoute();
                    Logger.Debug($"IsOutRegion ActiveBooked.ActiveRegion?.LandmarkId =>>>>>>>>>>>>", ActiveBooked.ActiveRegion?.LandmarkId);   
                }

                return;
            }

            // 0 when no route is selected; every RoutesModel receives this id along with its
            // route.
            var activeRouteId = SessionStore.ActiveBooked.Route?.RouteId ?? 0;

            var routesModelList = ActiveBooked.ActiveRegion.Routes.Select(route => new RoutesModel(route, activeRouteId)).ToList();


            // An empty route list is only logged, so the previous list and item size stay in
            // place.
            if (routesModelList.Count == 0)
            {
                Logger.Debug("Không lấy được tuyến theo vị trí này: " + ActiveBooked.SrcAddress.FormattedAddress);
                return;
            }

            // CalcWidth never gets 0 here, because the empty case returned above.
            RoutesList.ItemSize = CalcWidth(routesModelList.Count);
            RoutesList.DataSet = routesModelList.ToObservableCollection();
        }

        protected virtual void UpdateHello()
        {
            // Boundaries: before 12:00 gives the morning text, 12:00 through 18:29 the afternoon
            // text, and from 18:30 the night text. For example, 18:29 gives afternoon and 18:30
            // gives night.
            var hourNow = DateTime.Now.Hour;
            var minuteNow = DateTime.Now.Minute;

            if (hourNow < 12)
            {
                WellCome = Strings.GoodMorningTitle;
            }
            else if (hourNow < 18 || (hourNow == 18 && minuteNow < 30))
            {
                WellCome = Strings.GoodAfternoonTitle;
            }
            else
            {
                WellCome = Strings.GoodNightTitle;
            }
        }

        private void GetPlaceList()
        {
            // Stored highlight places are mapped and ordered by their Sort value, ascending.
            var itemSources = HighLightAddressDao.All();
            HighLightPlaces.DataSet = itemSources?
                .Select(DashboardHighLight.Map)
                .OrderBy(item => item.Sort)
                .ToObservableCollection();

            // Sizes are set only when there is at least one place.
            if (HighLightPlaces.DataSet.Empty()) return;
            HighLightPlaces.ItemSize = CalcItemSize();
            // Two columns with 30 units of margin, using integer division: a width of 361 gives
            // (361-30)/2 = 165.
            HighLightPlaces.WidthRequest = (Width - 30) / 2;
        }


        /// <summary>
        /// Integer arithmetic, then converted to double: a width of 360 gives 165 + 70 = 235.
        /// Highlight places and bonus items both use it.
        /// </summary>
        protected double CalcItemSize()
        {
            return (Width - 30) / 2 + 70;
        }

        /// <summary>
        /// Requests promotions for the current source and destination with SortType 1. A null
        /// response counts as an error, and the error handler does nothing, so the lists keep their
        /// earlier content. A successful response goes to UpdateData.
        /// </summary>
        protected virtual async void GetData()
        {
            if (!Utils.IsNetConnected())
            {
                new WaitViewViewModel().SetNotNetwork();
            }

            var request = new PromotionRequest
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                CoordinateLat = ActiveBooked.SrcAddress.Lat,
                CoordinateLong = ActiveBooked.SrcAddress.Lng,
                ToCoordinateLat = ActiveBooked.DstAddress.Lat,
                ToCoordinateLong = ActiveBooked.DstAddress.Lng,
                SortType = 1,
            };

            await new GetSaleOffCodeV4Controller()
                .OnSubscribe(request)
                .IsError(response => response == null)

                .OnError((i, response) =>
                {
                })

                .OnComplete(UpdateData);
        }

        /// <summary>
        /// Splits promotions by their Highlight flag and appends advertisements after the
        /// non-highlighted ones. For example, 5 promotions with 2 highlighted plus 3 adverts give 2
        /// highlight items and 6 bonus items: 3 promotions, then 3 adverts.
        /// </summary>
        private void UpdateData(PromotionResponseV4 response)
        {
            PromotionHighLightList.DataSet = response.PromotionList
                .Where(c => c.Highlight)
                .Select(c => new PromotionItemViewModel(c))
                .ToObservableCollection();

            var dashboardBonusModelList = response.PromotionList
                .Where(c => !c.Highlight)
                .Select(c => new DashboardBonusModel(c))
                .ToList();

            // Advertises may be null, and then only the promotions remain.
            var listAdvertise = response.Advertises?.Select(c => new DashboardBonusModel(c)).ToList();
            if (listAdvertise != null && listAdvertise.Any())
            {
                dashboardBonusModelList.AddRange(listAdvertise);
            }

            DashboardBonus.DataSet = dashboardBonusModelList.ToObservableCollection();


            // Item sizes depend on the new highlight count, so they are computed after the data
            // sets are assigned.
            CalcWidthPromotion();
        }

        /// <summary>
        /// A width of 360 gives one highlight item 340 wide. Several items get (340*9)/10 = 306
        /// each. The height is 340/2 = 170 in both cases.
        /// </summary>
        protected void CalcWidthPromotion()
        {
            if (PromotionHighLightList.DataSet.Count == 1)
            {
                PromotionHighLightList.ItemSize = Width - 20;
            }
            else
            {
                PromotionHighLightList.ItemSize = (Width - 20) * 9 / 10d;
            }
            PromotionHighLightList.HeightRequest = (Width - 20) / 2d;

            DashboardBonus.ItemSize = CalcItemSize();
            DashboardBonus.WidthRequest = (Width - 30) / 2;
        }

        /// <summary>
        /// The card is visible exactly when the session holds a scheduled booking; the rest runs
        /// only in that case.
        /// </summary>
        private void UpdateBookSchedule()
        {
            var bookSchedule = SessionStore.Current.BookSchedule;

            BookSchedule.IsVisible = bookSchedule != null;
            if (bookSchedule == null) return;

            // The vehicle image stays null when no session vehicle type matches the scheduled
            // VehicleTypeId.
            var vehicleType = SessionStore.Current.VehicleTypes.FirstOrDefault(c => c.VehicleId == bookSchedule.VehicleTypeId);
            BookSchedule.VehicleImage = vehicleType == null ? null : BookingUtils.GetIconSource(vehicleType, Resources.Images.IcTypeAll);
            // Converted to local time and shown as day/month followed by 24-hour time.
            BookSchedule.BookScheduleTime = bookSchedule.ScheduleDate.ToLocalTime().ToString("dd/MM, HH:mm");

            // Driver details are shown only when both name and mobile are present; otherwise the
            // "not exist" text is used.
            if (string.IsNullOrEmpty(bookSchedule.DriverName) || string.IsNullOrEmpty(bookSchedule.DriverMobile))
            {
                BookSchedule.DriverInfo = Strings.DriverInfoBookScheduleNotExist;
            }
            else
            {
                BookSchedule.DriverInfo = string.Format(Strings.DriverInfoBookSchedule, bookSchedule.DriverName, bookSchedule.DriverMobile);
            }
        }


        /// <summary>
        /// Handler given to RoutesList; a plain tap books for the user, not for another person.
        /// </summary>
        private void RouteTapItem(RoutesModel routesModel)
        {
            RouteTapItem(routesModel, null);
        }

        private async void RouteTapItem(RoutesModel routesModel, User otherUser)
        {
            // When the other-booking helper returns true the tap stops here. It receives
            // RouteTapItemWhenOtherBook as its callback for booking on behalf of another user.
            if (await Components.Home.Main.OtherBookingUtils.TapOtherBookRoute(routesModel, RouteTapItemWhenOtherBook))
            {
                return;
            }

            RouteTapItemWithoutRouteCode(routesModel, otherUser);
        }

        /// <summary>
        /// Dispatches on the route's action type. IsUpdate shows a message, BookingCar and
        /// SelfDriving show a popup, and BookingLimousine opens a web page. Any other type, or a
        /// null RouteOption, starts a normal booking.
        /// </summary>
        private async void RouteTapItemWithoutRouteCode(RoutesModel routesModel, User otherUser)
        {
            var route = routesModel.Model;

            if (route.RouteOption?.RouteActionType == RouteActionType.IsUpdate)
            {
                await UnitDialog.Get().SetMessage(Strings.FeatureIsUnderDevelopment).Show();
                return;
            }

            if (route.RouteOption?.RouteActionType == RouteActionType.BookingCar || route.RouteOption?.RouteActionType == RouteActionType.SelfDriving)
            {
                var model = new RoutePopupModel(route.RouteOption?.ImageBanner, route.RouteOption?.PhoneNumber, route.RouteOption?.LinkWeb, route.RouteOption?.Content);
                await RoutePopup.Show(model);
                return;
            }

            if (route.RouteOption?.RouteActionType == RouteActionType.BookingLimousine)
            {
                // A blank LinkWeb gives a link built from the DOMAIN_LIMOUSINE config value and
                // the user's phone. Otherwise LinkWeb goes through Formats with the phone.
                var link = string.IsNullOrWhiteSpace(route.RouteOption?.LinkWeb)
                    ? "http://" + ConfigParam.GetString("DOMAIN_LIMOUSINE") + "/customer/search?userName=" +
                      SessionStore.User.Phone
                    : route.RouteOption?.LinkWeb.Formats(SessionStore.User.Phone);
                PageMap.Next(new LimousinePage(link, route.RouteNameVi));
                return;
            }

            // Applies the tapped route to the shared booking, then the company for the region,
            // then a vehicle type taken from the route.
            ActiveBooked.SetRouteByAction(route);
            ActiveBooked.SetActiveCompanyByRegion();
            ActiveBooked.VehicleType = ActiveBooked.GetVehicleInRoute(route);

            // OnAction runs only after the permission and GPS checks in ShowHomeBookingPage pass.
            // If the user stops at those dialogs, OtherUser and the flag stay unchanged.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                void OnAction()
                {
                    ActiveBooked.OtherUser = otherUser;

                    // The flag is true only when the IsSolsaza option is on and the route is of
                    // type Return.
                    ParameterStore.Set(ParameterStoreKey.BackRouteAdvertisePopup, SessionStore.Option.IsSolsaza && route.RouteType == RouteType.Return);
                }

                ShowHomeBookingPage(OnAction);
            });
        }

        /// <summary>
        /// Picks the first active route other than code "TUYENDATHO". If none is active, it falls
        /// back to the first route of the whole list, which may be that excluded route.
        /// </summary>
        private void RouteTapItemWhenOtherBook(User otherUser)
        {
            var routesModelList = RoutesList.DataSet.Where(model1 => model1.Model.RouteCode != "TUYENDATHO");
            var routesModel = routesModelList.FirstOrDefault(model1 => model1.Model.IsActive) ?? RoutesList.DataSet[0];
            RouteTapItemWithoutRouteCode(routesModel, otherUser);
        }

        /// <summary>
        /// Makes a highlight place the destination, refreshes the source from the current location,
        /// and opens the booking page.
        /// </summary>
        protected async void HighLightTapItem(DashboardHighLight itemData)
        {
            // A place whose coordinates Utils.IsOrigin flags gets a toast and no booking.
            if (Utils.IsOrigin(itemData.Lat, itemData.Lng))
            {
                Toast.Show(Strings.HighLightNoLocation);
                return;
            }

            // Needs both a source address and a region. The dialog is not awaited, and the method
            // returns at once.
            if (ActiveBooked.SrcAddress == null || ActiveBooked.ActiveRegion == null)
            {
                UnitDialog.Get().SetMessage(Strings.RouteTripNoAddressAndRegion).ShowAsync();
                return;
            }

            // The formatted address falls back to the place name when the place has no address.
            ActiveBooked.DstAddress = new BaAddress
            {
                Name = itemData.Name,
                Lat = itemData.Lat,
                Lng = itemData.Lng,
                FormattedAddress = !string.IsNullOrWhiteSpace(itemData.Address) ? itemData.Address : itemData.Name,
            };

            // With a known current location, the source is replaced by that position and
            // reverse-geocoded before the booking is updated.
            if (!SessionStore.CurrentLocation.IsOrigin())
            {
                await UpdateSrcLocationAddress(SessionStore.CurrentLat, SessionStore.CurrentLng);
            }

            // The booking is refreshed from the source coordinates. A route with no vehicle types
            // stops the tap, while a null Route passes through the ?? false.
            ActiveBooked.UpdateFullByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            if (ActiveBooked.Route?.VehicleTypes.Empty() ?? false)
            {
                UnitDialog.Get().SetMessage(Strings.RouteTripNoVehiclePlate).ShowAsync();
                return;
            }

            NextHomeBookingPageWhenHighLightTapped();
        }

        /// <summary>
        /// Virtual hook. It opens the booking page with the delivery map fragment when
        /// RouteUtils.IsDelivery is set, and the normal map otherwise; the choice is stored inside
        /// the pre-action.
        /// </summary>
        protected virtual void NextHomeBookingPageWhenHighLightTapped()
        {
            ShowHomeBookingPage(() =>
            {
                ParameterStore.Set(ParameterStoreKey.FragmentBookingView, Components.Home.Main.RouteUtils.IsDelivery ? FragmentMap.MapsDelivery : FragmentMap.Maps);
            });
        }

        /// <summary>
        /// Replaces the whole source address, so any earlier name or formatted address is lost. The
        /// formatted address is then filled from the geocoding result, or set to the no-address
        /// text on error.
        /// </summary>
        private async Task UpdateSrcLocationAddress(double lat, double lng)
        {
            ActiveBooked.SrcAddress = new BaAddress
            {
                Lat = lat.Float(),
                Lng = lng.Float()
            };

            await new GetAddressController()
                .OnSubscribe(new BaGeocodingRequest
                {
                    Lat = ActiveBooked.SrcAddress.Lat, Lng = ActiveBooked.SrcAddress.Lng,
                })
                .OnError((i, serialize) => { ActiveBooked.SrcAddress.FormattedAddress = Strings.NoAddress; })
                .OnComplete(response => { ActiveBooked.SrcAddress.FormattedAddress = response.GetAddress(); });
        }

        /// <summary>
        /// Only the Promotion type goes to the promotion flow; every other type is treated as an
        /// advert link.
        /// </summary>
        protected void DashboardBonusTapItem(DashboardBonusModel dashboardBonusModel)
        {
            if (dashboardBonusModel.DashboardBonusType == DashboardBonusType.Promotion)
            {
                PromotionTapItem(dashboardBonusModel.PromotionItemViewModel);
                return;
            }

            AdvertiseTapItem(dashboardBonusModel.LinkAdvertise);
        }


        /// <summary>
        /// Opens the promotion detail page. Cancel goes back and clears any applied promotion.
        /// Confirm checks the code on the server and applies it only when the response has Status
        /// 0.
        /// </summary>
        protected void PromotionTapItem(PromotionItemViewModel promotionItemViewModel)
        {
            PageMap.Next(new PromotionDetail(new PromotionDetailParam(promotionItemViewModel)
            {
                Cancel = () =>
                {
                    PageMap.Back();
                    ActiveBooked.ResetPromotion();
                }
                ,
                Confirm = async () =>
                {
                    await WaitDialog.Show(Strings.CheckingPromotion);

                    var response = await CheckPromotionDashboard(promotionItemViewModel.Code);
                    await WaitDialog.Dismiss();
                    if (response == null || response.Status != 0)
                    {
                        // Uses the server message when there is one, else a default text.
                        // Accepting the dialog reloads promotions and goes back.
                        var stringStatus = string.IsNullOrEmpty(response?.Message) ? Strings.PromotionFailAlert : UiUtils.GetServerString(response?.Message);
                        await UnitDialog.Get().SetMessage(stringStatus).SetAcceptAction(popup =>
                        {
                            MainThread.BeginInvokeOnMainThread(GetData);
                            PageMap.Back();
                        }).Show();
                        return;
                    }

                    // The single Money value lands in MoneySale or PercentSale depending on
                    // PromoteType: Percent with Money 10 gives PercentSale 10 and MoneySale 0.
                    ActiveBooked.PromotionStore = new Storage.Constant.PromotionStore
                    {
                        Code = promotionItemViewModel.Code,
                        PromoteFormat = promotionItemViewModel.PromoteType,
                        MoneySale = promotionItemViewModel.PromoteType == PromoteType.Money ? promotionItemViewModel.Money : 0,
                        PercentSale = promotionItemViewModel.PromoteType == PromoteType.Percent ? promotionItemViewModel.Money : 0,
                        CompanyIds = promotionItemViewModel.PromoteForCompanyIds?.Split(',')?.Select(s =>
                        {
                            var str = s.Trim();
                            if (string.IsNullOrWhiteSpace(str)) return -1;
                            try
                            {
                                return int.Parse(str);
                            }
                            catch
                            {
                                return -1;
                            }
                        }).Where(s => s != -1).ToList(),
                    };

                    PageMap.Back();
                    ShowHomeBookingPage();
                },
            }));
        }

        private async void AdvertiseTapItem(string linkWeb)
        {
            PageMap.ShowSystemPreferredWeb(linkWeb);
        }

        /// <summary>
        /// An empty code returns null, which Confirm treats as a failure with the default message.
        /// CompanyId is 0 when no company is set.
        /// </summary>
        private static async Task<PromotionDashboardResponse> CheckPromotionDashboard(string code)
        {
            if (string.IsNullOrEmpty(code)) return null;
            var userProfile = SessionStore.User;
            var request = new PromotionDashboardRequest
            {
                CompanyId = SessionStore.ActiveBooked.Company?.CompanyKey ?? 0,
                SaleCode = code,
                UserName = userProfile.Phone,
                Password = userProfile.Password,
                FromCoordinateLat = SessionStore.ActiveBooked.SrcAddress.Lat,
                FromCoordinateLng = SessionStore.ActiveBooked.SrcAddress.Lng,
            };

            var result = await new CheckPromotionDashboardController().Post(request);

            return result;
        }

        private void PromotionHighLightTapItem(PromotionItemViewModel obj)
        {
            PromotionTapItem(obj);
        }

        /// <summary>
        /// The row width minus 60 is split among the routes, up to 4 columns. A width of 360 gives
        /// 300: 3 routes get 100 each, and 6 routes get 75 each.
        /// </summary>
        private int CalcWidth(int count)
        {
            var width = Width - 60;
            if (count <= RouteMaxItem)
            {
                return width / count;
            }
            return width / RouteMaxItem;
        }

        /// <summary>
        /// Reruns the full setup sequence, including reloading places and promotions.
        /// </summary>
        public void OnTabReload()
        {
            OnCreateView();
        }

        public virtual async void OnTabUpdate()
        {
        }

        /// <summary>
        /// Refreshes only the header and the routes; places, promotions and the schedule card are
        /// not reloaded.
        /// </summary>
        public virtual async void OnTabAppearView()
        {
            OnAppearView();
        }
        public virtual void OnTabDisappearView()
        {
        }
        protected virtual void AccountExecute()
        {
            PageMap.NavigationNextPage.ShowAccountPage();
        }

        /// <summary>
        /// Navigation happens only when location permission is granted and GPS is on. Each failed
        /// check shows a dialog and returns. Accepting the dialog rechecks: if the check now
        /// passes, the whole method runs again with the same pre-action; if not, the matching
        /// settings screen opens.
        /// </summary>
        protected async void ShowHomeBookingPage(Action beforeAction = null)
        {
            if (await PermissionUtils.IsLocationPermission() == false)
            {
                await PairDialog
                    .Get()
                    .SetMessage(Strings.EnterLocationAlert)
                    .SetAcceptLabel(Shared.Core.Resources.Strings.BtnSetting)
                    .SetAcceptAction(async page =>
                    {
                        if (await PermissionUtils.IsLocationPermission())
                        {
                            ShowHomeBookingPage(beforeAction);
                        }
                        else
                        {
                            NativeHelperService.Current.OpenAppSetting();
                        }
                    })
                    .Show();
                return;
            }

            if (await FuseLocationService.EnableGps() == false)
            {
                await PairDialog
                    .Get()
                    .SetMessage(Strings.GpsNotEnabled)
                    .SetAcceptLabel(Shared.Core.Resources.Strings.BtnSetting)
                    .SetAcceptAction(async page =>
                    {
                        if (await FuseLocationService.EnableGps())
                        {
                            // After GPS is turned on, location updates are started before the
                            // method runs again.
                            await Components.Home.Main.LocationUpdateChanged.StartLocationUpdateWhenEnableGps();
                            ShowHomeBookingPage(beforeAction);
                        }
                        else
                        {
                            FuseLocationService.OpenLocationSettings();
                        }
                    })
                    .Show();
                return;
            }

            // The pre-action runs just before navigation, so its state changes apply only when the
            // booking page actually opens.
            beforeAction?.Invoke();
            PageMap.NextHomeBookingPage();
        }
    }
}
