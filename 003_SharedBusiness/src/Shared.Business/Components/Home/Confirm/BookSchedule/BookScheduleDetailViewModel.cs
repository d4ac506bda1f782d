/*
 * Shows the details of the active scheduled booking, and lets the user call the company or cancel
 * the booking. UpdateData reads the booking from BookScheduleDao and turns its addresses, vehicle,
 * date, fares, promotion, driver and note into bindable strings and visibility flags. It runs once
 * at construction and again each time an "UpdateBookSchedule" message arrives. When no booking is
 * active, or a successful cancellation is confirmed, the view model navigates back and invokes
 * Callback.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using System;
using System.Linq;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Confirm.BookSchedule
{
    public class BookScheduleDetailViewModel : ViewModel
    {
        private string _fromAddress;
        private string _toAddress;
        private string _vehicleName;
        private string _bookScheduleDate;
        private string _moneyPay;
        private string _vehicleInfo;
        private string _driverInfo;
        private bool _isHaveDriverInfo;
        private string _note;
        private string _toAddress2;
        private bool _isHaveNote;
        private string _moneyPayInit;
        private string _promotionMoney;
        private bool _isToAddress;
        private bool _isToAddress2;

        /// <summary>
        /// Invoked right after PageMap.Back(), both when UpdateData finds no active booking and
        /// when the cancel-success dialog is accepted. During the constructor's first UpdateData it
        /// is still unset, so only the navigation happens then.
        /// </summary>
        public Action Callback { get; set; }

        public string ToAddress2
        {
            get => _toAddress2;
            set => SetProperty(ref _toAddress2, value);
        }

        /// <summary>
        /// True only when the first destination has a non-empty formatted address, so the view can
        /// hide an empty destination row.
        /// </summary>
        public bool IsToAddress
        {
            get => _isToAddress;
            set => SetProperty(ref _isToAddress, value);
        }

        public bool IsToAddress2
        {
            get => _isToAddress2;
            set => SetProperty(ref _isToAddress2, value);
        }

        public bool IsHaveNote
        {
            get => _isHaveNote;
            set => SetProperty(ref _isHaveNote, value);
        }

        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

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

        public string VehicleName
        {
            get => _vehicleName;
            set => SetProperty(ref _vehicleName, value);
        }

        public string BookScheduleDate
        {
            get => _bookScheduleDate;
            set => SetProperty(ref _bookScheduleDate, value);
        }

        public string MoneyPay
        {
            get => _moneyPay;
            set => SetProperty(ref _moneyPay, value);
        }

        public string MoneyPayInit
        {
            get => _moneyPayInit;
            set => SetProperty(ref _moneyPayInit, value);
        }

        public string PromotionMoney
        {
            get => _promotionMoney;
            set => SetProperty(ref _promotionMoney, value);
        }

        public string VehicleInfo
        {
            get => _vehicleInfo;
            set => SetProperty(ref _vehicleInfo, value);
        }

        public string DriverInfo
        {
            get => _driverInfo;
            set => SetProperty(ref _driverInfo, value);
        }

        /// <summary>
        /// True only when plate, private code, driver name and driver mobile are all non-empty.
        /// VehicleInfo and DriverInfo are formatted either way, so this flag alone decides whether
        /// they are shown.
        /// </summary>
        public bool IsHaveDriverInfo
        {
            get => _isHaveDriverInfo;
            set => SetProperty(ref _isHaveDriverInfo, value);
        }

        public DelegateCommand CallCompanyCommand { get; set; }
        public DelegateCommand BookScheduleCancelCommand { get; set; }

        /// <summary>
        /// Data is loaded before the commands and the subscription exist, so a missing booking
        /// navigates back straight away during construction.
        /// </summary>
        public BookScheduleDetailViewModel()
        {
            UpdateData();
            CallCompanyCommand = new DelegateCommand(OnCallCompany, 500);
            BookScheduleCancelCommand = new DelegateCommand(OnBookScheduleCancel, 500);

            // Unsubscribing first keeps this instance from being registered twice for the same
            // message. The handler ignores the sent booking and reloads from the store.
            MessagingCenter.Unsubscribe<Shared.Business.Storage.Bo.BookSchedule>(this, "UpdateBookSchedule");
            MessagingCenter.Subscribe<Shared.Business.Storage.Bo.BookSchedule>(this, "UpdateBookSchedule", sender =>
            {
                UpdateData();
            }, null);
        }

        /// <summary>
        /// Dereferences FromAddress, ToAddress and ToAddress2 without null checks, so the stored
        /// booking must always carry all three address objects, even when their formatted text is
        /// empty.
        /// </summary>
        private void UpdateData()
        {
            Shared.Business.Storage.Bo.BookSchedule bookSchedule = BookScheduleDao.GetActive();

            if (bookSchedule != null)
            {
                FromAddress = bookSchedule.FromAddress.FormattedAddress;
                ToAddress = bookSchedule.ToAddress.FormattedAddress;
                ToAddress2 = bookSchedule.ToAddress2.FormattedAddress;
                IsToAddress = !string.IsNullOrEmpty(bookSchedule.ToAddress.FormattedAddress);
                IsToAddress2 = !string.IsNullOrEmpty(bookSchedule.ToAddress2.FormattedAddress);
                // Looks up the vehicle type in the session list by id. If there is no match,
                // VehicleName becomes null and the null vehicle is still passed to
                // BookingUtils.IsAll.
                VehicleType vehicle = SessionStore.Current.VehicleTypes.FirstOrDefault(c => c.VehicleId == bookSchedule.VehicleTypeId);
                VehicleName = vehicle != null ? BookingUtils.GetName(vehicle, SessionStore.Current.Language) : null;
                // Converts the stored time to local time and formats it as 24-hour hour and
                // minute, a dash, then day/month/four-digit year.
                BookScheduleDate = bookSchedule.ScheduleDate.ToLocalTime().ToString("HH:mm - dd/MM/yyyy");

                // When IsAll holds for the vehicle, both lines show a min-to-max range, for
                // example "<pay label>: <PriceMin> - <PriceMax>". Otherwise only the max price is
                // shown.
                if (BookingUtils.IsAll(vehicle))
                {
                    MoneyPay = Strings.FarePayLabel + ": " + Utils.FormatVndMoney(bookSchedule.PriceMin) + " - " + Utils.FormatVndMoney(bookSchedule.PriceMax);
                    MoneyPayInit = Strings.FareTotalLabel + ": " + Utils.FormatVndMoney(bookSchedule.PriceMinInit) + " - " + Utils.FormatVndMoney(bookSchedule.PriceMaxInit);
                }
                else
                {
                    MoneyPay = Strings.FarePayLabel + ": " + Utils.FormatVndMoney(bookSchedule.PriceMax);
                    MoneyPayInit = Strings.FareTotalLabel + ": " + Utils.FormatVndMoney(bookSchedule.PriceMaxInit);
                }

                PromotionMoney = Strings.FareSaleLabel + ": " + Utils.FormatVndMoney(bookSchedule.PromotionMoney);

                // A promotion code is appended in parentheses after the discount amount, for
                // example "<sale label>: <amount> (CODE)".
                if (!string.IsNullOrEmpty(bookSchedule.PromotionCode))
                {
                    PromotionMoney = string.Format(PromotionMoney + " ({0})", bookSchedule.PromotionCode);
                }

                VehicleInfo = string.Format(Strings.VehiclePaymentCard + "{0}", bookSchedule.VehiclePlate + " - " + bookSchedule.PrivateCode);
                DriverInfo = string.Format(Strings.DriverPaymentCard + "{0}", bookSchedule.DriverName + " - " + bookSchedule.DriverMobile);
                IsHaveDriverInfo = !string.IsNullOrEmpty(bookSchedule.VehiclePlate)
                    && !string.IsNullOrEmpty(bookSchedule.PrivateCode)
                    && !string.IsNullOrEmpty(bookSchedule.DriverName)
                    && !string.IsNullOrEmpty(bookSchedule.DriverMobile);

                IsHaveNote = !string.IsNullOrEmpty(bookSchedule.Note);
                // The note text is formatted even when the note is empty; IsHaveNote decides
                // whether it is shown.
                Note = string.Format(Strings.NoteSchedule, bookSchedule.Note);
            }
            else
            {
                PageMap.Back();
                Callback?.Invoke();
            }
        }

        private void OnCallCompany()
        {
            PageMap.ShowCallPopup();
        }

        /// <summary>
        /// Shows a two-button confirmation dialog. Only the accept action calls the server; the
        /// cancel label just closes the dialog.
        /// </summary>
        private async void OnBookScheduleCancel()
        {
            await PairDialog.Get()
                .SetMessage(Strings.BookedScheduleCancel)
                .SetCancelLabel(Strings.BtnCancel)
                .SetAcceptLabel(Strings.AcceptBtn)
                .SetAcceptAction(async p =>
                {
                    // The server call goes through the static CancelBookingSchedule on
                    // BookScheduleViewModel.
                    Shared.Connect.Http.ApiSchedule.BookingScheduleCancelResponse response = await BookScheduleViewModel.CancelBookingSchedule();

                    // Counts as success only when a response exists and its status is Success. A
                    // null response or any other status leads to the generic failure message.
                    if (response != null && response.Status == BookingScheduleCancelStatus.Success)
                    {
                        // The message shown comes from the server response. Accepting the dialog
                        // navigates back and runs Callback.
                        await UnitDialog.Get()
                            .SetMessage(response.Message)
                            .SetAcceptLabel(Strings.AcceptBtn)
                            .SetAcceptAction(popup =>
                            {
                                PageMap.Back();
                                Callback?.Invoke();
                            })
                        .Show();

                        // Once the success dialog's Show call completes, the local record and the
                        // session booking are cleared, so GetActive no longer returns this
                        // booking.
                        BookScheduleDao.Delete();
                        SessionStore.Current.BookSchedule = null;
                    }
                    else
                    {
                        await UnitDialog.Get()
                            .SetMessage(Strings.FeedbackFail)
                            .SetAcceptLabel(Strings.AcceptBtn)
                            .Show();
                    }
                }).Show();
        }
    }
}
