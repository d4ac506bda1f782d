/*
 * Backs a popup that shows the driver and vehicle of a booked trip and offers emergency contact,
 * warning and share actions. UpdateParam stores the order and fills every bound text property,
 * then sets the three visibility flags by combining the ALERT_EMERGENCY config with the order's
 * link and state. The three commands read the stored order, so UpdateParam has to run before any
 * of them fires. The static ReportEmergency sends an alert request built from the order and the
 * session, then reports the result with a toast.
 */
using System;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.CommunityToolkit.ObjectModel;
using static Shared.Business.Components.Home.Main.BookingUtils;


namespace Shared.Business.Components.Home.ViewCar
{
    public class DriverInfoPopupViewModel : BindableBase
    {
        private string _driverAndCompanyName;
        public string DriverAndCompanyName
        {
            get => _driverAndCompanyName;
            set => SetProperty(ref _driverAndCompanyName, value);
        }

        private string _vehicleNo;
        public string VehicleNo
        {
            get => _vehicleNo;
            set => SetProperty(ref _vehicleNo, value);
        }

        private string _vehicleName;
        public string VehicleName
        {
            get => _vehicleName;
            set => SetProperty(ref _vehicleName, value);
        }

        private string _ratingNumber;
        public string RatingNumber
        {
            get => _ratingNumber;
            set => SetProperty(ref _ratingNumber, value);
        }

        private string _linkAvatar;
        public string LinkAvatar
        {
            get => _linkAvatar;
            set => SetProperty(ref _linkAvatar, value);
        }

        private string _comment;
        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }

        private bool _isVisibleShare;
        public bool IsVisibleShare
        {
            get => _isVisibleShare;
            set => SetProperty(ref _isVisibleShare, value);
        }

        private bool _isVisibleEContact;
        public bool IsVisibleEContact
        {
            get => _isVisibleEContact;
            set => SetProperty(ref _isVisibleEContact, value);
        }

        private bool _isVisibleWarning;
        public bool IsVisibleWarning
        {
            get => _isVisibleWarning;
            set => SetProperty(ref _isVisibleWarning, value);
        }

        public DelegateCommand EContactCommand { get; set; }
        public DelegateCommand EmergencyWarningCommand { get; set; }
        public DelegateCommand EmergencyShareCommand { get; set; }
        /// <summary>
        /// Set only by UpdateParam. It stays null until then, and each command handler dereferences
        /// it.
        /// </summary>
        private ScheduleOrder ScheduleOrder { get; set; }

        public DriverInfoPopupViewModel()
        {
            EContactCommand = new DelegateCommand(EContactExecute, 500);
            EmergencyWarningCommand = new DelegateCommand(EmergencyWarningExecute, 500);
            EmergencyShareCommand = new DelegateCommand(EmergencyShareExecute, 500);
        }

        public void UpdateParam(ScheduleOrder scheduleOrder)
        {
            ScheduleOrder = scheduleOrder;
            var companyName = GetCompanyName(ScheduleOrder.DriverInfo?.CompanyId);
            // If the name is "An" and the company is "X", this gives "An - X". A blank company
            // gives just "An". With no DriverInfo, the null name concatenates as empty, which
            // gives " - X".
            DriverAndCompanyName = ScheduleOrder.DriverInfo?.Name + (string.IsNullOrWhiteSpace(companyName) ? string.Empty : " - " + companyName);

            // Missing VehicleInfo or VehicleNo leaves this null rather than empty.
            VehicleNo = ScheduleOrder.VehicleInfo?.VehicleNo?.Trim();
            VehicleName = ScheduleOrder.VehicleInfo?.VehicleName?.Trim();
            RatingNumber = FormatRating(ScheduleOrder.DriverInfo?.Rating);

            UpdateLinkAvatar();

            Comment = ScheduleOrder.Comment;

            // Holds the share, contact and warning switches used below. The code dereferences the
            // result without a null check, so it assumes the config entry yields an object.
            var configEmergency = ConfigParam.GetMapJsonObj<AlertEmergencyConfig>("ALERT_EMERGENCY", null);

            // Share needs both a non-blank view-car link and the config's Share switch.
            IsVisibleShare = !string.IsNullOrWhiteSpace(ScheduleOrder.VehicleInfo?.LinkViewCar) && configEmergency!.Share;
            // Contact is offered only when the config allows it and the trip is at CaughtCar or
            // Done.
            IsVisibleEContact = configEmergency!.IsContact && ((ScheduleOrder.State == BookedStep.CaughtCar) || (ScheduleOrder.State == BookedStep.Done));
            IsVisibleWarning = configEmergency!.Warning;
        }

        /// <summary>
        /// The avatar is assigned only for a valid image path. Otherwise LinkAvatar keeps whatever
        /// an earlier UpdateParam call set.
        /// </summary>
        private void UpdateLinkAvatar()
        {
            if (ScheduleOrder.DriverInfo != null && Utils.IsValidImagePath(ScheduleOrder.DriverInfo.AvatarLink))
            {
                LinkAvatar = ScheduleOrder.DriverInfo.AvatarLink;
            }
        }

        async void EContactExecute()
        {
            // The popup is dismissed before the contact screen opens, so the two don't overlap.
            await LfPopupPage.DismissAsync();
            ShowContactExecute(ScheduleOrder.BookId, ScheduleOrder.Comment);
        }

        void EmergencyWarningExecute()
        {
            ReportEmergency(AlertEmergencyType.Warning, ScheduleOrder);
        }


        /// <summary>
        /// Static and async void, so callers can fire it without an instance or awaiting. Both
        /// VehicleInfo and DriverInfo are read directly, so the order must carry both. The location
        /// comes from the session, not the order.
        /// </summary>
        public static async void ReportEmergency(AlertEmergencyType emergencyType, ScheduleOrder scheduleOrder)
        {
            await new AlertEmergencyController()
                .OnSubscribe(new AlertEmergencyRequest()
                {
                    UserPhone = SessionStore.User.Phone,
                    BookId = scheduleOrder.BookId,
                    Lat = SessionStore.CurrentLat.Float(),
                    Lng = SessionStore.CurrentLng.Float(),
                    VehiclePlate = scheduleOrder.VehicleInfo.VehiclePlate,
                    DriverCode = scheduleOrder.DriverInfo.DriverCode,
                    VehiclePrivateCode = scheduleOrder.VehicleInfo.VehicleNo,
                    DisplayName = scheduleOrder.DriverInfo.Name,
                    DriverPhone = scheduleOrder.DriverInfo.Phone,

                    VehicleImage = scheduleOrder.VehicleInfo.VehicleImage,
                    VehicleColor = scheduleOrder.VehicleInfo.VehicleColor,
                    VehicleName = scheduleOrder.VehicleInfo.VehicleName,
                    LinkViewCar = scheduleOrder.VehicleInfo.LinkViewCar,

                    EmergencyType = (int)emergencyType,
                })
                .OnError((ErrorCode _, AlertEmergencyResponse _) =>
                {
                    // Both error arguments are discarded, and every failure shows the same generic
                    // message.
                    Toast.Show(Strings.AlertEmergencyRequestFail, Core.Constant.ToastDuration.Long);
                })
                .OnComplete((response) =>
                {
                    // A completed call can still fail logically. Only a true Status shows the
                    // success message.
                    Toast.Show(response.Status ? Strings.AlertEmergencyRequestSucceed : Strings.AlertEmergencyRequestFail, Core.Constant.ToastDuration.Long);
                });
        }

        void EmergencyShareExecute()
        {
            // The link is the same one IsVisibleShare required to be non-blank.
            ShowEmergencyShare(ScheduleOrder.VehicleInfo.LinkViewCar);
        }
    }
}
