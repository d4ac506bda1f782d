/*
 * The confirm step of a booking: it shows the route's addresses, the promotion, the call or
 * book-for-other cell and an optional schedule, then books the trip now or saves it as a scheduled
 * booking. The constructor builds the commands and the two property sets, and SetContent later
 * creates ConfirmBookingProcess and ConfirmProcess, which the commands, the appear and disappear
 * hooks and the location button depend on. The address, promotion and booking paths all read and
 * change the shared ActiveBooked and then reprice through
 * ConfirmBookingProcess.CheckPriceAndSaleOffCode. The schedule path runs from ShowSchedule (fills
 * the picker) to OnBookSchedule (reads the picker into _bookScheduleDate and changes the button
 * text) to BookingCar, which sees the changed text and calls BookingCarScheduler. Param, set
 * through UpdateParam, must hold the DateTimePicker before any schedule method runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm.BookSchedule;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Model;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Data.Constant;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;

namespace Shared.Business.Components.Home.Confirm
{
    public class ConfirmFragmentViewModel : MainViewModel, IConfirmBookingProcess
    {
        /// <summary>
        /// The button text doubles as the booking mode: BookingCar books now only while it still
        /// equals Strings.BookTaxiBtn. OnBookSchedule replaces it, and no code here sets it back.
        /// </summary>
        private string _textBookTaxiBtn = Strings.BookTaxiBtn;

        /// <summary>
        /// Set only by OnBookSchedule and read by BookingCarScheduler; it stays DateTime.MinValue
        /// until a time has been picked.
        /// </summary>
        private DateTime _bookScheduleDate;

        /// <summary>
        /// Created in SetContent; OnAppearView, OnDisappearView, TapMyLocationExecute and
        /// BookingCar use it without a null check, so they need SetContent to have run first.
        /// </summary>
        private ConfirmProcess _confirmProcess;

        /// <summary>
        /// True while the session store already holds a scheduled booking; ShowSchedule then opens
        /// the existing schedule's popup instead of the date picker.
        /// </summary>
        private bool _isBookingSchedule;

        /// <summary>
        /// Shows the row that holds the call button and the book-for-other button;
        /// SetVisibleCellCallPhoneOrOtherBook keeps it true whenever either of them is visible.
        /// </summary>
        private bool _isVisibleCell;

        public ConfirmFragmentParam Param { get; set; }

        public string TextBookTaxiBtn
        {
            get { return _textBookTaxiBtn; }
            set { SetProperty(ref _textBookTaxiBtn, value); }
        }

        public bool IsVisibleCell
        {
            get { return _isVisibleCell; }
            set { SetProperty(ref _isVisibleCell, value); }
        }

        public ConfirmBookingProcess ConfirmBookingProcess { get; private set; }

        /// <summary>
        /// Read once at construction; later changes to the configuration do not reach this
        /// instance.
        /// </summary>
        public ConfirmConfig ConfirmConfig { get; }

        public ConfirmFragmentProperty Property { get; set; }

        public ConfirmBookingFragmentProperty ConfirmBookingProperty { get; }
        
        public DelegateCommand<VehicleTypeModel> ShowCostDetailPopupCommand { get; }

        public ConfirmFragmentViewModel()
        {
            ConfirmConfig = ConfigParam.GetConfirmConfig();
            Property = new ConfirmFragmentProperty
            {
                TapMyLocationCommand = new DelegateCommand(TapMyLocationExecute, 500),
                BookingCarCommand = new DelegateCommand(BookingCar, 500),
                BookScheduleCommand = new DelegateCommand(OnBookSchedule, 500),
                SrcAddressVm = new AddressLayoutViewModel(ShowViewSFromAddress),
                DstAddressVm = new AddressLayoutViewModel(ShowViewSToAddress)
                {
                    RightCommand = new DelegateCommand(RightToAddressExecute, 500)
                },
                DstAddressVm2 = new AddressLayoutViewModel(ShowViewSToAddress2)
                {
                    RightCommand = new DelegateCommand(RightToAddress2Execute, 500),
                    IsVisible = false
                },
                BookSchedule = new ConfirmIconTextViewModel(ShowSchedule)
                {
                    IsVisible = ConfigParam.GetBoolean("MODULE_BOOK_SCHEDULE")
                },
            };
            // The promotion and call lambdas read ConfirmBookingProperty and ConfirmBookingProcess
            // only when tapped, so they see the value assigned just below and the process that
            // SetContent creates later.
            ConfirmBookingFragmentProperty prop = new ConfirmBookingFragmentProperty
            {
                PromotionViewModel = new PromotionViewModel(() =>
                {
                    ConfirmBookingProperty.TappedPromotion(ConfirmBookingProcess);
                }),
                CallButton = new LabelViewModel(() => { ConfirmBookingProperty.CallCompany(NextFragment); }, 500),
            }.UpdatePromotion().UpdateRouteNotification().UpdateNote(ActiveBooked.Comment);
            // Book-for-other starts visible only when the active booking already carries a
            // non-blank phone for the other person.
            ConfirmBookingProperty = prop.UpdateBookForOther(ActiveBooked?.OtherUser?.Phone, !string.IsNullOrWhiteSpace(ActiveBooked?.OtherUser?.Phone));

            ShowCostDetailPopupCommand = new DelegateCommand<VehicleTypeModel>(ShowCostDetailPopupExecute, 500);

            // CheckValidBookSchedule reads Property.BookSchedule, so it must come after Property
            // is built.
            CheckValidBookSchedule();
            // Unsubscribing first keeps at most one handler for this instance. BookingCarScheduler
            // sends this message after saving a schedule, so every subscribed confirm view model
            // refreshes its schedule cell.
            MessagingCenter.Unsubscribe<global::Shared.Business.Storage.Bo.BookSchedule>(this, "UpdateBookSchedule");
            MessagingCenter.Subscribe<global::Shared.Business.Storage.Bo.BookSchedule>(this, "UpdateBookSchedule", (vc) =>
            {
                CheckValidBookSchedule();
            });
            SetVisibleCellCallPhoneOrOtherBook();
        }
        
        /// <summary>
        /// Looks up the chosen vehicle's price by VehicleId; when there is no price list or no
        /// match, SubCarTypeIds is set to null before the payment modal opens.
        /// </summary>
        private void ShowCostDetailPopupExecute(VehicleTypeModel model)
        {
            VehicleWithPriceV3 childPrice = ActiveBooked.ChildPrices?.Find(item => item.CarType == model.Model?.VehicleId);
            model.SubCarTypeIds = childPrice?.SubCarTypeIds;
            PageMap.ShowPaymentPriceModal(model, ActiveBooked);
        }

        public async void UpdateParam(ConfirmFragmentParam param)
        {
            Param = param;
        }

        /// <summary>
        /// ConfirmBookingProcess is created before ConfirmProcess starts, because the promotion
        /// tap, the address callbacks and BookingCar all call into it.
        /// </summary>
        protected override async void SetContent()
        {
            ConfirmBookingProcess = new ConfirmBookingProcess(BookingPageViewModel, this);
            BookingPageViewModel.Header.SetBackHeader();

            _confirmProcess = new ConfirmProcess(this);
            _confirmProcess.Start();
            BookingUtils.ShowNoCarPopupCallPhone(BookingPageViewModel);
            VisibleBookForOther();
        }

        private void SetVisibleCellCallPhoneOrOtherBook()
        {
            IsVisibleCell = ConfirmBookingProperty.CallButton.IsVisible || ConfirmBookingProperty.BookForOther.IsVisible;
        }


        /// <summary>
        /// When the config allows booking for others, visibility follows the user's own setting
        /// fetched from OtherBookingUtils; otherwise it keeps the constructor's value. The call
        /// button is always set to the opposite, so exactly one of the two shows and the cell
        /// becomes visible.
        /// </summary>
        private async void VisibleBookForOther()
        {
            if (ConfirmBookingProperty.ConfirmConfig.IsOtherBook)
            {
                var bookForOther = await OtherBookingUtils.GetUserBookForOtherConfig(false);
                ConfirmBookingProperty.BookForOther.IsVisible = bookForOther.IsBookForOtherEnable;
            }

            ConfirmBookingProperty.CallButton.IsVisible = !ConfirmBookingProperty.BookForOther.IsVisible;
            SetVisibleCellCallPhoneOrOtherBook();
        }

        public override void OnAppearView()
        {
            _confirmProcess.OnAppearView();
        }

        public override void OnDisappearView()
        {
            _confirmProcess.OnDisappearView();
        }

        /// <summary>
        /// Fills the picker with a default of now plus 15 minutes, as hour, minute and the
        /// current-day label, the order OnBookSchedule reads back. Minutes above 55 move to the
        /// next whole hour, and other minutes round up to a multiple of 5. Example: at 9:38, 9:53
        /// gives "09", "55"; at 10:42, 10:57 becomes 11:00 and gives "11", "00". The day item is
        /// always the current-day label.
        /// </summary>
        private void UpdateScheduleDefault()
        {
            ObservableCollection<object> selected = new ObservableCollection<object>();

            var dateTimeSchedule = DateTime.Now.AddMinutes(15);
            // xem xét nếu có số phút lẻ thì update hẳn lên 60 phút
            if (dateTimeSchedule.Minute > 55)
            {
                dateTimeSchedule = dateTimeSchedule.AddHours(1);
                dateTimeSchedule = dateTimeSchedule.AddMinutes(-dateTimeSchedule.Minute);
            }

            if (dateTimeSchedule.Hour < 10)
            {
                selected.Add("0" + dateTimeSchedule.Hour);
            }
            else
            {
                selected.Add("" + dateTimeSchedule.Hour);
            }

            var minute = dateTimeSchedule.Minute % 5 > 0 ? dateTimeSchedule.Minute / 5 * 5 + 5 : dateTimeSchedule.Minute;
            if (minute < 10)
            {
                selected.Add("0" + minute);
            }
            else
            {
                selected.Add("" + minute);
            }

            string date = Strings.BookConfirmScheduleCurrentDay;
            selected.Add(date);

            Param.DateTimePicker.SelectedItem = selected;
        }

        /// <summary>
        /// Keeps the map's content above the bottom panel: a panel 300 high gives a bottom padding
        /// of 364.
        /// </summary>
        protected override void SizeChanged(double width, double height)
        {
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, height + 64));
        }

        private void TapMyLocationExecute()
        {
            _confirmProcess.ActionLocationBtn();
        }

        /// <summary>
        /// After a new pick-up is chosen, this redraws the start marker, centres the camera on it,
        /// updates the route from the pick-up's coordinates and asks for a new price; unlike the
        /// destination paths, it keeps the promotion.
        /// </summary>
        private void ShowViewSFromAddress()
        {
            BookingUtils.SearchFromAddress(async (BaAddress address) =>
            {
                Property.SrcAddressVm.Text = string.Format(Strings.SrcAddressDisplay, UiUtils.UpdateAddress(address));
                MapManager.DrawStartMarker(ActiveBooked.SrcAddress);
                MapManager.MoveCenterCamera(ActiveBooked.SrcAddress);
                ActiveBooked.UpdateRouteBySourceAdd(ActiveBooked.SrcAddress.Lat,ActiveBooked.SrcAddress.Lng);
                await ConfirmBookingProcess.CheckPriceAndSaleOffCode(PromotionActionType.Normal, true);
            });
        }

        private void ShowViewSToAddress()
        {
            BookingUtils.SearchToAddress(async (BaAddress address) =>
            {
                Property.SetDstAddressTextAndRightIcon(UiUtils.UpdateAddress(address));
                MapManager.DrawEndMarker(ActiveBooked.DstAddress, address.Name, Property.DstAddressVm.Marker);
                // A new destination drops the current promotion before repricing, so the old code
                // is not applied to the new route.
                ActiveBooked.ResetPromotion();
                await ConfirmBookingProcess.CheckPriceAndSaleOffCode(PromotionActionType.Normal, true);
            });
        }

        private void ShowViewSToAddress2()
        {
            BookingUtils.SearchToAddress2(async (BaAddress address) =>
            {
                Property.SetDstAddress2TextAndRightIcon(UiUtils.UpdateAddress(address));
                MapManager.DrawEndMarker2(ActiveBooked.DstAddress2, address.Name);
                ActiveBooked.ResetPromotion();
                await ConfirmBookingProcess.CheckPriceAndSaleOffCode(PromotionActionType.Normal, true);
            });
        }

        /// <summary>
        /// Two checks run before any booking: the pick-up against the first destination, then the
        /// first against the second destination, each with MapUtils.IsBetweenLatLng. The first
        /// check's message depends on whether a second destination is set and empty. Either failure
        /// shows a toast and books nothing.
        /// </summary>
        private void BookingCar()
        {
            if (ActiveBooked.IsValidDstAddress()
                && MapUtils.IsBetweenLatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng))
            {
                if (ActiveBooked.DstAddress2?.IsEmpty() == true)
                {
                    Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint, ToastDuration.Long);
                }
                else
                {
                    Toast.Show(Strings.ErrorSameRoute, ToastDuration.Long);
                }
                return;
            }
            
            if (ActiveBooked.IsValidDstAddress() && ActiveBooked.IsValidDstAddress2()
                                                 && MapUtils.IsBetweenLatLng(ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng, ActiveBooked.DstAddress2.Lat, ActiveBooked.DstAddress2.Lng))
            {
                Toast.Show(Strings.ErrorSameRoute2, ToastDuration.Long);
                return;
            }

            // Any text other than the default means OnBookSchedule has chosen a time, so the trip
            // is saved as a schedule instead of being booked now.
            if (!TextBookTaxiBtn.Equals(Strings.BookTaxiBtn))
            {
                BookingCarScheduler();
            }
            else
            {
                // The nearby-car updates stop before the request goes out. The callback asks for a
                // price again when the result is NoPrice, and raises the booking's priority to Max
                // on success.
                _confirmProcess.StopNearCarRealtime();
                ConfirmBookingProcess.ActionBookCar(async (e) =>
                {
                    if (e == ActionBookCarEnum.NoPrice)
                    {
                        await ConfirmBookingProcess.CheckPriceAndSaleOffCode(PromotionActionType.Normal, false);
                    }

                    if (e == ActionBookCarEnum.Success)
                    {
                        ActiveBooked.Priority = Priority.Max;
                    }
                });
            }
        }
        
        /// <summary>
        /// Saves the schedule only if the server registration for the picked date succeeds. With
        /// all vehicle types, the customer range comes from ActiveBooked and the driver range from
        /// the lowest and highest DriverPrice in ChildPrices (0 without a list). With one type, its
        /// price fills both ends, clamped at 0: a Price of -1 gives 0 and 0; 120000 gives 120000
        /// and 120000.
        /// </summary>
        private async void BookingCarScheduler()
        {
            if (await BookScheduleViewModel.RegisterBookingSchedule(_bookScheduleDate))
            {
                int priceMin = 0;
                int priceMax = 0;
                int priceMinInit = 0;
                int priceMaxInit = 0;

                if (BookingUtils.IsAll(ActiveBooked.VehicleType))
                {
                    priceMin = ActiveBooked.PriceMin;
                    priceMax = ActiveBooked.PriceMax;
                    priceMinInit = ActiveBooked.ChildPrices?.Min(price => price.DriverPrice) ?? 0;
                    priceMaxInit = ActiveBooked.ChildPrices?.Max(price => price.DriverPrice) ?? 0;
                }
                else
                {
                    VehicleWithPriceV3 price = ActiveBooked.ChildPrices?.Find(item => item.CarType == ActiveBooked.VehicleType.VehicleId);
                    if (price != null)
                    {
                        priceMin = price.Price < 0 ? 0 : price.Price;
                        priceMax = price.Price < 0 ? 0 : price.Price;

                        priceMinInit = price.DriverPrice < 0 ? 0 : price.DriverPrice;
                        priceMaxInit = price.DriverPrice < 0 ? 0 : price.DriverPrice;
                    }
                }

                global::Shared.Business.Storage.Bo.BookSchedule bookScheduler = new global::Shared.Business.Storage.Bo.BookSchedule
                {
                    CompanyId = ActiveBooked.Company.CompanyKey,

                    PromotionCode = ActiveBooked.PromotionStore.Code,
                    PromotionType = (int)ActiveBooked.PromotionStore.PromoteFormat,
                    PromotionMoney = ActiveBooked.PromotionStore.MoneySale,
                    PromotionPercent = ActiveBooked.PromotionStore.PercentSale,

                    ScheduleDate = _bookScheduleDate,

                    VehicleTypeId = ActiveBooked.VehicleType.VehicleId,
                    PriceMin = priceMin,
                    PriceMax = priceMax,

                    PriceMinInit = priceMinInit,
                    PriceMaxInit = priceMaxInit,

                    FromAddress = ActiveBooked.SrcAddress,
                    ToAddress = ActiveBooked.DstAddress,
                    ToAddress2 = ActiveBooked.DstAddress2,

                    Note = ActiveBooked.Comment,
                };
                // After the insert, the session store is reloaded from the DAO so
                // CheckValidBookSchedule sees the new active schedule. The comment and the
                // other-user data are cleared so the next booking starts empty.
                BookScheduleDao.Insert(bookScheduler);

                // Save Store
                SessionStore.Current.BookSchedule = BookScheduleDao.GetActive();

                ActiveBooked.ResetComment();
                ActiveBooked.ResetOtherUser();
                await UnitDialog.Get().SetMessage(Strings.BookedTaxiScheduleSuccess).SetAcceptLabel(Strings.AcceptBtn).SetAcceptAction((p) =>
                {
                    MessagingCenter.Send(bookScheduler, "UpdateBookSchedule");
                    NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BackFormConfirm));
                }).Show();
            }
        }

        /// <summary>
        /// Does nothing while the schedule module is hidden; otherwise it shows the title or the
        /// booking-schedule text in red, depending on whether a schedule is stored.
        /// </summary>
        private void CheckValidBookSchedule()
        {
            if (!Property.BookSchedule.IsVisible)
            {
                return;
            }

            if (SessionStore.Current.BookSchedule == null)
            {
                _isBookingSchedule = false;
                Property.UpdateSchedule();
            }
            else
            {
                _isBookingSchedule = true;
                Property.UpdateSchedule(Strings.BookingSchedule, true);
            }
        }

        /// <summary>
        /// Reads hour, minute and day from the picker's three items. The day item is either the
        /// current-day label or a string whose last two space-separated tokens, after removing "T",
        /// are the day and the month. A month lower than today's moves to next year: picking month
        /// 1 in December gives next January. Seconds are taken from the current time.
        /// </summary>
        private void OnBookSchedule()
        {
            IList selectedSchedule = Param.DateTimePicker.SelectedItem as IList;

            object hour = selectedSchedule[0];
            object minute = selectedSchedule[1];

            string day, month;
            if (selectedSchedule[2].Equals(Strings.BookConfirmScheduleCurrentDay))
            {
                day = DateTime.Now.Day.ToString();
                month = DateTime.Now.Month.ToString();
            }
            else
            {
                var date = selectedSchedule[2].ToString().Replace("T", "").Split(' ');
                day = date[date.Length - 2];
                month = date[date.Length - 1];
            }

            var year = DateTime.Now.Year;
            if (int.Parse(month) < DateTime.Now.Month)
            {
                year = DateTime.Now.AddYears(1).Year;
            }

            _bookScheduleDate = new DateTime(year, int.Parse(month), int.Parse(day), int.Parse(hour.ToString()), int.Parse(minute.ToString()), DateTime.Now.Second);
            Param.DateTimePicker.IsOpen = !Param.DateTimePicker.IsOpen;

            // Changing the button text switches BookingCar to scheduled mode.
            TextBookTaxiBtn = string.Format(Strings.BookingScheduleReserve, _bookScheduleDate.ToString("dd/MM, HH:mm"));
            Property.UpdateSchedule(_bookScheduleDate.ToString("dd/MM, HH:mm"), true);
        }

        /// <summary>
        /// With a stored schedule this shows it, and closing the popup refreshes the cell;
        /// otherwise it resets the picker to the default time and toggles it open.
        /// </summary>
        private async void ShowSchedule()
        {
            if (_isBookingSchedule)
            {
                await BookSchedulePopup.Show(CheckValidBookSchedule);
            }
            else
            {
                UpdateScheduleDefault();
                Param.DateTimePicker.IsOpen = !Param.DateTimePicker.IsOpen;
            }
        }

        /// <summary>
        /// An open popup is closed first and false is returned without asking NextFragment; only
        /// with no popup does the confirm fragment's back handling run with the active booking and
        /// Param.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Any())
            {
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                return false;
            }

            return NextFragment.OnBackPressedConfirmFragment(this.ActiveBooked, Param);
        }

        protected virtual void RightToAddressExecute()
        {
            Property.TapRightDstAddressExecute(MapManager, ActiveBooked, CheckPriceAndSaleOffCode);
        }

        private async void CheckPriceAndSaleOffCode()
        {
            await ConfirmBookingProcess.CheckPriceAndSaleOffCode(PromotionActionType.Normal, true);
        }

        private void RightToAddress2Execute()
        {
            Property.RemoveDstAddress2Execute(MapManager, ActiveBooked, CheckPriceAndSaleOffCode);
        }

        public async void ShowDirections()
        {
            ConfirmBookingProcess.ShowDirections();
        }

        public void RemoveDirections()
        {
            ConfirmBookingProcess.RemoveDirections();
        }
    }
    
    /// <summary>
    /// The confirm fragment's commands and its schedule cell, on top of the shared address layouts.
    /// </summary>
    public class ConfirmFragmentProperty : BookingAddressProperty
    {
        private ConfirmIconTextViewModel _bookSchedule;

        public DelegateCommand TapMyLocationCommand { get; set; }

        public DelegateCommand BookingCarCommand { get; set; }

        public DelegateCommand BookScheduleCommand { get; set; }

        public ConfirmIconTextViewModel BookSchedule
        {
            get { return _bookSchedule; }
            set { SetProperty(ref _bookSchedule, value); }
        }

        /// <summary>
        /// An empty text falls back to the schedule title; active shows the cell in red, inactive
        /// in the dark text colour.
        /// </summary>
        public void UpdateSchedule(string text = "", bool active = false)
        {
            BookSchedule.Text = string.IsNullOrEmpty(text) ? Strings.BookScheduleTitle : text;
            BookSchedule.ActiveColor(active);
        }
    }
    
    /// <summary>
    /// An icon-and-text cell whose text colour marks it as active (red) or inactive (dark); it
    /// starts inactive.
    /// </summary>
    public class ConfirmIconTextViewModel : ViewViewModel<string>
    {
        private string _text;
        private Color _textColor;
        
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        public ConfirmIconTextViewModel(Action action = null) : base(action)
        {
            _textColor = Colors.TextColorDark;
        }

        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        public void ActiveColor(bool b)
        {
            TextColor = b ? Colors.ColorRed : Colors.TextColorDark;
        }
    }
    
    public class PromotionViewModel : ConfirmIconTextViewModel
    {
        private string _icon;

        /// <summary>
        /// The store last passed to Update, or null.
        /// </summary>
        public PromotionStore PromotionStore;
        
        private int _badgeNumber;

        public string Icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }

        public int BadgeNumber
        {
            get { return _badgeNumber; }
            set { SetProperty(ref _badgeNumber, value); }
        }

        public PromotionViewModel(Action action = null) : base(action)
        {
        }

        /// <summary>
        /// With a null store or a blank code, the cell shows the promotion placeholder with no
        /// icon, a badge of 0 and the inactive colour. Otherwise the text is the discount formatted
        /// from money, format and percent, the icon is one of two glyphs depending on IsApplicable,
        /// the badge is 1 and the cell turns red.
        /// </summary>
        public void Update(PromotionStore store)
        {
            Model = store?.Code;
            PromotionStore = store;
            var isEmpty = string.IsNullOrWhiteSpace(store?.Code);
            if (isEmpty)
            {
                Text = Strings.BookConfirmPromotion;
                Icon = "";
                BadgeNumber = 0;
            }
            else
            {
                Text = UiUtils.FormatMoneyByType(store.MoneySale, store.PromoteFormat, store.PercentSale);
                Icon = store.IsApplicable ? "\uF06B" : "\uF057";
                BadgeNumber = 1;
            }

            ActiveColor(!isEmpty);
        }
    }

    /// <summary>
    /// What opens the confirm fragment: the schedule picker it drives and the actions and the order
    /// that it carries.
    /// </summary>
    public class ConfirmFragmentParam
    {
        public DateTimePicker DateTimePicker { get; set; }

        public DataActionType DataActionType { get; set; }

        public bool BackToDashboard { get; set; }

        public Action<DataActionType, ScheduleOrder> AddToCard { get; set; }

        public Action<ScheduleOrder> BookNow { get; set; }

        public ScheduleOrder OldScheduleOrder { get; set; }
    }
}
