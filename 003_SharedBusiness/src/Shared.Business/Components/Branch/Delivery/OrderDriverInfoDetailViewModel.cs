/*
 * Holds the driver, vehicle and time texts that the driver popup binds to, each raising change
 * notifications through SetProperty. UpdateParam fills them from an OrderDetailParam. Driver and
 * vehicle come from the history order when it is set, and otherwise from the booked history's
 * driver info; the time line comes from TimeDuration. CallDriverCommand dials DriverPhone when
 * tapped.
 */
using Shared.Core.MVVM;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>
    /// View model of the driver detail popup of an order: the driver and vehicle (from the history order or the
    /// active booking), the time line, and a call to the driver.
    /// </summary>
    public class OrderDriverInfoDetailViewModel : ViewModel
    {
        private string _driverName;
        private string _driverPhone;
        private string _avatarLink;
        private string _vehicle;
        private string _timeTitle;
        private string _timeText;
        private string _status;

        public OrderDriverInfoDetailViewModel()
        {
            // The lambda reads DriverPhone when the command runs, so the phone that UpdateParam
            // set later is the one dialled.
            CallDriverCommand = new DelegateCommand(() => Utils.CallPhone(DriverPhone), 500);
        }

        public DelegateCommand CallDriverCommand { get; }

        public string DriverName
        {
            get => _driverName;
            set => SetProperty(ref _driverName, value);
        }

        public string DriverPhone
        {
            get => _driverPhone;
            set => SetProperty(ref _driverPhone, value);
        }

        public string AvatarLink
        {
            get => _avatarLink;
            set => SetProperty(ref _avatarLink, value);
        }

        public string Vehicle
        {
            get => _vehicle;
            set => SetProperty(ref _vehicle, value);
        }

        public string TimeTitle
        {
            get => _timeTitle;
            set => SetProperty(ref _timeTitle, value);
        }

        public string TimeText
        {
            get => _timeText;
            set => SetProperty(ref _timeText, value);
        }

        public string Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public void UpdateParam(OrderDetailParam param)
        {
            // A null param leaves every field as it was.
            if (param == null)
            {
                return;
            }

            var order = param.HistoryParserOrder;
            // The history order wins: when it is set, BookedHistory is not read even if it also
            // has driver info. When neither source has a driver, the driver fields keep their
            // earlier values.
            if (order != null)
            {
                DriverName = order.NameDrive;
                DriverPhone = order.PhoneNumber;
                AvatarLink = order.AvatarLink;
                Vehicle = order.Plate;
            }
            else if (param.BookedHistory?.DriverInfo != null)
            {
                var driver = param.BookedHistory.DriverInfo;
                DriverName = driver.Name;
                DriverPhone = driver.Phone;
                AvatarLink = driver.AvatarLink;
                Vehicle = driver.VehicleName;
            }

            // Without a TimeDuration, the time title, time text and status keep their earlier
            // values.
            if (param.TimeDuration != null)
            {
                TimeTitle = param.TimeDuration.Title;
                // 24-hour time, then day, month and four-digit year. The '/' in the pattern is
                // replaced by the current culture's date separator.
                TimeText = param.TimeDuration.DateTime.ToString("HH:mm dd/MM/yyyy");
                Status = param.TimeDuration.Status;
            }
        }
    }
}
