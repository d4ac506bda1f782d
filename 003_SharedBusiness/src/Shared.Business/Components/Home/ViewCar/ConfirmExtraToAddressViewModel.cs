/*
 * Builds the display text for a confirmation page about a booking's extra destination and reports
 * the user's answer. The constructor reads the current booking from SessionStore.ActiveBooked
 * once, through UpdateData, and formats addresses, vehicle name, distance, fares, promotion,
 * vehicle, driver and note into bound properties. The confirm and dismiss commands pass true or
 * false to Callback and then go back through PageMap. A hardware back press reports false without
 * navigating itself.
 */
using System;
using System.Linq;
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Home.ViewCar
{
    public class ConfirmExtraToAddressViewModel : ViewModel
    {
        private string _fromAddress;
        private string _toAddress;
        private string _vehicleName;
        private string _moneyPay;
        private string _vehicleInfo;
        private string _driverInfo;
        private string _note;
        private string _toAddress2;
        private bool _isHaveNote;
        private string _moneyPayInit;
        private string _promotionMoney;
        private bool _isToAddress;
        private bool _isToAddress2;
        private string _distance;

        /// <summary>
        /// Receives true on confirm and false on dismiss or back press; when it is unset, the
        /// choice is not reported but navigation still happens.
        /// </summary>
        public Action<bool> Callback { get; set; }

        public string ToAddress2
        {
            get => _toAddress2;
            set => SetProperty(ref _toAddress2, value);
        }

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

        public string MoneyPay
        {
            get => _moneyPay;
            set => SetProperty(ref _moneyPay, value);
        }

        public string Distance
        {
            get => _distance;
            set => SetProperty(ref _distance, value);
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

        public DelegateCommand ConfirmCommand { get; set; }

        public DelegateCommand DissmissCommand { get; set; }

        public ConfirmExtraToAddressViewModel()
        {
            // Runs before the commands exist, so the page's values are filled when the view model
            // is created and are not refreshed later.
            UpdateData();

            ConfirmCommand = new DelegateCommand(OnConfirm, 500L);

            DissmissCommand = new DelegateCommand(OnDissmiss, 500L);
        }

        private void UpdateData()
        {
            var activeBook = SessionStore.ActiveBooked;

            FromAddress = activeBook.SrcAddress.FormattedAddress;

            ToAddress = activeBook.DstAddress.FormattedAddress;

            ToAddress2 = activeBook.DstAddress2.FormattedAddress;

            // The flags come from the formatted strings, so a missing or empty second destination
            // leaves IsToAddress2 false.
            IsToAddress = !string.IsNullOrEmpty(ToAddress);

            IsToAddress2 = !string.IsNullOrEmpty(ToAddress2);

            // VehicleName stays null when no vehicle type in the session has the booking's
            // VehicleId.
            var mCarType = SessionStore.Current.VehicleTypes.FirstOrDefault(c =>
                c.VehicleId == activeBook.VehicleType.VehicleId);
            
            VehicleName = mCarType != null
                ? BookingUtils.GetName(mCarType,
                    SessionStore.Current.Language)
                : null;

            // Without a child price for the booked vehicle type, the method stops here, leaving
            // distance, fares, promotion, vehicle, driver and note values unset.
            var priceOfCar = activeBook.ChildPrices?.Find(item => item.CarType == activeBook.VehicleType.VehicleId);
            if (priceOfCar == null)
            {
                return;
            }
            
            // A distance of zero or below shows "0km"; otherwise metres are divided by 1000, so
            // 2500 becomes 2.5 before formatting, and a null result becomes an empty string.
            var distance = "0km";
            if (activeBook.DistanceAb > 0)
            {
                distance = (activeBook.DistanceAb / 1000f).FormatDistanceV2() ?? "";
            }
            
            Distance = string.Format(Strings.DistanceEstimate, distance);
            // Negative prices are shown as 0, so a Price of -100 displays the same as 0.
            MoneyPay = Strings.FarePayLabel + ": " + Utils.FormatMoneyByVnd(priceOfCar.Price < 0 ? 0 : priceOfCar.Price);
            MoneyPayInit = Strings.FareTotalLabel + ": " + Utils.FormatMoneyByVnd(priceOfCar.DriverPrice < 0 ? 0 : priceOfCar.DriverPrice);
            PromotionMoney = Strings.FareSaleLabel + ": " + Utils.FormatVndMoney(activeBook.PromotionStore.MoneySale);
            if (!string.IsNullOrEmpty(activeBook.PromotionStore.Code))
            {
                // The promotion code is appended in parentheses after the sale amount, only when a
                // code is present.
                PromotionMoney = string.Format(PromotionMoney + " ({0})", activeBook.PromotionStore.Code);
            }
            VehicleInfo = string.Format(Strings.VehiclePaymentCard + "{0}",
                activeBook.VehicleInfo.VehiclePlate + " - " + activeBook.VehicleInfo.VehicleNo);
            DriverInfo = string.Format(Strings.DriverPaymentCard + "{0}",
                activeBook.DriverInfo.Name + " - " + activeBook.DriverInfo.Phone);
            // IsHaveNote is false for a null or empty comment, yet Note is still formatted with
            // it.
            IsHaveNote = !string.IsNullOrEmpty(activeBook.Comment);
            Note = string.Format(Strings.NoteSchedule, activeBook.Comment);
        }

        private void OnConfirm()
        {
            Callback?.Invoke(true);
            // The callback runs before navigating back, so the receiver sees the answer while this
            // page is still current.
            PageMap.Back();
            
        }

        private void OnDissmiss()
        {
            Callback?.Invoke(false);
            PageMap.Back();
        }

        /// <summary>
        /// Reports a dismissal like OnDissmiss but does not call PageMap.Back, and returns false to
        /// the caller.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            Callback?.Invoke(false);
            return false;
        }

    }
}
