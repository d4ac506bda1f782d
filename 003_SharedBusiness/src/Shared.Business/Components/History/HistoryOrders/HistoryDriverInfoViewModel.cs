/*
 * Shows a history order's driver, vehicle, addresses and price, and tracks the vehicle live on a
 * map. UpdateParam must run first: it stores the order, sets zoom and initial map position, takes
 * the MapManager and builds the nested polling timer. OnCreateView then fills the bindable
 * Property and starts the timer. The timer polls the tracking service every 5 seconds, moves the
 * vehicle pin and passes each response back. The view model keeps the latest response for the
 * price-detail popup, and leaves the page once the order is finished or cancelled; PressBackButton
 * stops polling before navigating back.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Config;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Images = Shared.Business.Resources.Images;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Location = Xamarin.Forms.GoogleMaps.Position;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business.Components.History.HistoryOrders
{
    public class HistoryDriverInfoViewModel : ViewModel
    {
        /// <summary>
        /// Latest tracking response, written by the timer callback. It stays null until the first
        /// response arrives, and ShowPriceDetail then omits the estimated delivery time.
        /// </summary>
        private TrackingLocationResponse _trackingLocationResponse;
        /// <summary>
        /// Created in UpdateParam, so it is null before that call; PressBackButton guards for that.
        /// </summary>
        private HistoryDriverInfoTimer _timer;

        public double MapZoom { get; set; }
        public MapManager MapManager { get; set; }
        private HistoryParserOrder HistoryParserOrder { get; set; }

        public DelegateCommand BackPressedCommand { get; set; }
        public DelegateCommand TapMyLocationCommand { get; set; }
        public DelegateCommand ShowDetailCommand { get; set; }
        public DelegateCommand CallDriverCommand { get; set; }
        public HistoryDriverInfoProperty Property { get; set; }

        /// <summary>
        /// The top alert starts hidden. CallDriverCommand reads HistoryParserOrder only when
        /// executed, so it needs UpdateParam to have run first.
        /// </summary>
        public HistoryDriverInfoViewModel()
        {
            Property = new HistoryDriverInfoProperty
            {
                HomeTopAlert = new HomeTopAlert()
                {
                    BgColor = Colors.ColorBlackFull,
                    TextColor = Color.White,
                    IsVisible = false
                }
            };

            BackPressedCommand = new DelegateCommand(PressBackButton);
            TapMyLocationCommand = new DelegateCommand(TapMyLocation);
            CallDriverCommand = new DelegateCommand(() => { Utils.CallPhone(HistoryParserOrder.PhoneNumber); });
            ShowDetailCommand = new DelegateCommand(ShowPriceDetail);
        }

        /// <summary>
        /// Must run before OnCreateView, SizeChanged and the commands, which all dereference
        /// HistoryParserOrder, MapManager or _timer. The ZOOM_MAP config entry holds one zoom level
        /// per platform, and the one for the current platform is picked.
        /// </summary>
        public void UpdateParam(MapView mapView, HistoryParserOrder historyParserOrder)
        {
            HistoryParserOrder = historyParserOrder;

            var map = ConfigParam.GetMapJsonObj<ZoomMap>("ZOOM_MAP");
            MapZoom = Utils.iOS ? map.iOS : map.Android;

            // The map opens on the device's last stored position; the vehicle pin appears only
            // after the first tracking response.
            mapView.InitialPosition = new Location(SessionStore.CurrentLat, SessionStore.CurrentLng);
            mapView.InitialZoom = MapZoom;

            MapManager = mapView.MapManager;
            _timer = new HistoryDriverInfoTimer(historyParserOrder, MapManager);
        }

        /// <summary>
        /// Pads the bottom of the map by the given height so the camera centers within the
        /// uncovered area. It then centers on the source address of SessionStore.ActiveBooked, not
        /// on this history order's addresses.
        /// </summary>
        protected override async void SizeChanged(double width, double height)
        {
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, height));
            var lat = SessionStore.ActiveBooked.SrcAddress.Lat;
            var lng = SessionStore.ActiveBooked.SrcAddress.Lng;

            await MapManager.MoveCameraAsync(lat, lng);
        }

        public override void OnCreateView()
        {
            Property.FromAddress = UiUtils.UpdateAddress(HistoryParserOrder.FromAddress);
            Property.ToAddress = UiUtils.UpdateAddress(HistoryParserOrder.ToAddress);

            UpdateContent();
            ShowPrice();
            // Each response is stored before the status check. Both OrderTripFinish and Cancel
            // show the same fixed toast and close the page through PressBackButton, which also
            // stops the timer.
            _timer.Start(response =>
            {
                _trackingLocationResponse = response;
                if (response.OrderStatus == OrderStatus.OrderTripFinish ||
                    response.OrderStatus == OrderStatus.Cancel)
                {
                    Toast.Show("Đơn hàng đã hoàn thành");
                    PressBackButton();
                }
            });
        }

        /// <summary>
        /// Stopping the timer first prevents further polls and pin moves after the page has gone.
        /// </summary>
        private void PressBackButton()
        {
            _timer?.Stop();
            PageMap.Back();
        }

        private void TapMyLocation()
        {
            MapManager.MoveCenterCamera(LocationUpdateChanged.Current.LastLocation);
        }

        /// <summary>
        /// Avatar fallback order: vehicle image if its path is valid, then the driver's avatar
        /// link, then the bundled logo image.
        /// </summary>
        private void UpdateContent()
        {
            Property.DriverName = HistoryParserOrder.NameDrive;
            Property.VehiclePlate = HistoryParserOrder.Plate;
            // The car type name comes from GetDefaultString, which chooses between the order's
            // Vietnamese and English names.
            Property.VehicleType =
                $"{Strings.CarType}: {Shared.Core.Resources.Strings.GetDefaultString(HistoryParserOrder.CarTypeVi, HistoryParserOrder.CarTypeEn)}";
            if (HistoryParserOrder.VehicleImage.IsValidImagePath())
                Property.LinkAvatar = HistoryParserOrder.VehicleImage;
            else if (HistoryParserOrder.AvatarLink.IsValidImagePath())
                Property.LinkAvatar = HistoryParserOrder.AvatarLink;
            else
                Property.LinkAvatar = Images.IcAboutLogo;

            Property.RatingNumber = BookingUtils.FormatRating(HistoryParserOrder.Rating);
        }

        /// <summary>
        /// When the order has a non-blank promo code, the sales text is inserted into the title;
        /// otherwise an empty string fills that slot. The total combines the trip and its discount
        /// and is formatted as VND.
        /// </summary>
        private void ShowPrice()
        {
            Property.PriceViewModel = new LabelLabelViewModel
            {
                Title = !string.IsNullOrWhiteSpace(HistoryParserOrder.PromoCode)
                    ? string.Format(Strings.OrderTotalPrice, Strings.SalesHasText)
                    : string.Format(Strings.OrderTotalPrice, string.Empty),
                Text = Utils.FormatMoneyByVnd(HistoryUtils.GetOrderHistoryTotalMoney(
                    HistoryParserOrder.HistoryOrderTrip, HistoryParserOrder.Discount))
            };
        }

        /// <summary>
        /// An estimate is built only when a tracked position exists and Utils.IsOrigin rejects it
        /// as not the origin point. The straight-line distance to the destination, in kilometres,
        /// becomes metres and is scaled by Constants.RatioDistance. For example, 2.5 km gives 2500
        /// × RatioDistance. CalcMovingTime turns that into minutes, which are added to the current
        /// time.
        /// </summary>
        private void ShowPriceDetail()
        {
            TimeDuration timeDuration = null;

            if (_trackingLocationResponse != null &&
                !Utils.IsOrigin(_trackingLocationResponse.Lat, _trackingLocationResponse.Lng))
            {
                var distance = Xamarin.Essentials.Location.CalculateDistance(_trackingLocationResponse.Lat, _trackingLocationResponse.Lng,
                                   HistoryParserOrder.ToAddress.Lat, HistoryParserOrder.ToAddress.Lng,
                                   DistanceUnits.Kilometers) * 1000 * Constants.RatioDistance;
                var move = BookingUtils.CalcMovingTime(distance);
                timeDuration = new TimeDuration
                {
                    Title = Strings.EstimatedDeliveryTime,
                    DateTime = DateTime.Now.AddMinutes(move),
                    Status = Strings.DriverDelivering
                };
            }

            LfPopupPage.Show(new HistoryOrderDetailPopup(new OrderDetailParam
            {
                TimeDuration = timeDuration,
                HistoryParserOrder = HistoryParserOrder
            }));
        }

        /// <summary>
        /// Bindable display state for the page. Each string and the price view model go through
        /// SetProperty; HomeTopAlert is a plain auto property set once in the constructor.
        /// </summary>
        public class HistoryDriverInfoProperty : BindableBase
        {
            private string _fromAddress;
            private string _toAddress;
            private LabelLabelViewModel _priceViewModel;
            private string _driverName;
            private string _vehiclePlate;
            private string _linkAvatar;
            private string _ratingNumber;
            private string _vehicleType;

            public string FromAddress
            {
                get => _fromAddress;
                set => SetProperty(ref _fromAddress, value);
            }

            public string ToAddress
            {
                get => _toAddress;
                set => SetProperty(ref _toAddress, value);
            }

            public LabelLabelViewModel PriceViewModel
            {
                get => _priceViewModel;
                set => SetProperty(ref _priceViewModel, value);
            }

            public string DriverName
            {
                get => _driverName;
                set => SetProperty(ref _driverName, value);
            }

            public string VehiclePlate
            {
                get => _vehiclePlate;
                set => SetProperty(ref _vehiclePlate, value);
            }

            public string VehicleType
            {
                get => _vehicleType;
                set => SetProperty(ref _vehicleType, value);
            }

            public string LinkAvatar
            {
                get => _linkAvatar;
                set => SetProperty(ref _linkAvatar, value);
            }

            public string RatingNumber
            {
                get => _ratingNumber;
                set => SetProperty(ref _ratingNumber, value);
            }

            public HomeTopAlert HomeTopAlert { get; set; }
        }


        /// <summary>
        /// Polls the vehicle's tracking position on a repeating timer, keeps its map pin in sync
        /// and forwards each successful response to a callback.
        /// </summary>
        private class HistoryDriverInfoTimer
        {
            private const int TimeInterval = 5000;
            private readonly Timer _timer;
            private Action<TrackingLocationResponse> _callback;
            private readonly TrackingLocationRequest _request;
            /// <summary>
            /// Static, so one lock is shared by every instance. It serializes pin moves and
            /// callbacks when several multi-request responses complete close together.
            /// </summary>
            private static readonly object Object = new object();
            private MarkerAnimation _markerAnimation;
            private readonly HistoryParserOrder _historyParserOrder;
            private MapManager MapManager { get; set; }

            public HistoryDriverInfoTimer(HistoryParserOrder historyParserOrder, MapManager mapManager)
            {
                _historyParserOrder = historyParserOrder;
                MapManager = mapManager;
                _timer = new Timer { AutoReset = true, Interval = TimeInterval };
                _timer.Elapsed += TimerOnElapsed;

                // Built once, so the user's credentials and the order's plate, book code and
                // shipping mark are fixed when the timer is created.
                _request = new TrackingLocationRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    Plate = historyParserOrder.Plate,
                    BookCode = historyParserOrder.BookCode,
                    ShippingMark = historyParserOrder.HistoryOrderTrip.ShippingMark
                };
            }

            private void TimerOnElapsed(object sender, ElapsedEventArgs e)
            {
                Request();
            }

            /// <summary>
            /// Stops, polls immediately, then restarts, so the first update does not wait a full
            /// interval. Calling it again replaces the callback and restarts the interval.
            /// </summary>
            public void Start(Action<TrackingLocationResponse> callback)
            {
                _callback = callback;
                _timer.Stop();
                Request();
                _timer.Start();
            }

            /// <summary>
            /// Errors are swallowed by an empty handler. Only completed responses move the car and
            /// reach the callback, both inside the shared lock.
            /// </summary>
            private async void Request()
            {
                await new TrackingLocationController().OnSubscribe(_request).IsMultiRequest().OnError((i, response) => { })
                    .OnComplete((response, id) =>
                    {
                        lock (Object)
                        {
                            MoveCar(response);
                            _callback?.Invoke(response);
                        }
                    });
            }

            /// <summary>
            /// Close releases the timer after stopping it; nothing in this class restarts it
            /// afterwards.
            /// </summary>
            public void Stop()
            {
                _timer.Stop();
                _timer.Close();
            }

            /// <summary>
            /// Looks up existing pins labelled with the plate. With exactly one match, that pin is
            /// reused and keeps its earlier animation. With several, all are removed and a new pin
            /// is drawn; with none, or a null list, one is drawn. A new pin gets a fresh
            /// MarkerAnimation turned toward the destination. A null response or an origin position
            /// returns null.
            /// </summary>
            private Pin DrawVehicleMarker(TrackingLocationResponse response)
            {
                if (response == null || Utils.IsOrigin(response.Lat, response.Lng))
                    return null;

                var markers = GetVehicleMarker(response);
                if (markers != null)
                {
                    if (markers.Count == 1)
                        return markers[0];
                    if (markers.Count > 1)
                    {
                        foreach (var marker in markers)
                        {
                            MapManager.RemoveMarker(marker);
                        }
                    }
                }

                var pin = MapManager.DrawVehicleMarker(HistoryUtils.IcOnMapDefaultBike(_historyParserOrder.CarTypeId),
                    new Location(response.Lat, response.Lng), _request.Plate);

                // The pin comes back null when the map manager draws nothing, and the animation is
                // then left untouched.
                if (pin == null) return null;
                _markerAnimation = new MarkerAnimation(pin);
                _markerAnimation.Rotate(_historyParserOrder.ToAddress.Lat, _historyParserOrder.ToAddress.Lng);
                return pin;
            }

            /// <summary>
            /// Animates the pin's rotation and movement to the reported position and recenters the
            /// camera only in the completion action. When no pin could be found or drawn, nothing
            /// moves.
            /// </summary>
            private void MoveCar(TrackingLocationResponse response)
            {
                var pin = DrawVehicleMarker(response);
                if (pin == null) return;

                var position = new Location(response.Lat, response.Lng);
                _markerAnimation.RotateAndMove(response.Lat, response.Lng, () =>
                {
                    MapManager.MoveCenterCamera(position);
                });
            }

            /// <summary>
            /// Returns null when MapManager has no marker list; otherwise it returns a list,
            /// possibly empty. The label match ignores case and skips blank labels.
            /// </summary>
            private List<Pin> GetVehicleMarker(TrackingLocationResponse response)
            {
                return MapManager.Markers?.FindAll(pin =>
                    response != null && !string.IsNullOrWhiteSpace(pin.Label) &&
                    pin.Label.Equals(_request.Plate, StringComparison.InvariantCultureIgnoreCase));
            }
        }
    }
}
