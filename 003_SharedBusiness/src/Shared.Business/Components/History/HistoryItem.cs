/*
 * Builds one display row for the booking history list from either of two server record shapes,
 * turning raw booking data into ready-to-bind strings, fees and an icon. Each constructor sets
 * only its own source property (HistoryParserOrder or HistoryParser) and leaves the other null,
 * and the tap handlers rely on that to know which record backs a row. Both constructors convert
 * the booking time from seconds, fall back to a localized placeholder when the destination is
 * empty, and map the status to a label and colour through HistoryUtils.
 */
using Shared.Business.Utilities;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Http.ApiHistory;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Components.History
{
    public partial class HistoryItem : BindableBase
    {
        public HistoryParserOrder HistoryParserOrder { get; set; }

        public HistoryParser HistoryParser { get; set; }

        public string TimeDisplay { get; set; }

        public string ServiceType { get; set; }

        public string StatusStr { get; set; }

        public string FromAddress { get; set; }

        public string ToAddress { get; set; }

        public string TimeGroup { get; set; }

        public string ImageVehicleType { get; set; }

        /// <summary>
        /// Only IsExpanded raises change notifications through SetProperty, so toggling it updates
        /// a bound view at once; the other properties are set once in a constructor.
        /// </summary>
        private bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetProperty(ref _isExpanded, value); }
        }

        /// <summary>
        /// The three fee fields are filled only from a HistoryParserOrder and stay 0 for rows built
        /// from a HistoryParser.
        /// </summary>
        public int MainAccountFee { get; set; }

        public int TotalFee { get; set; }

        public int PromotionAccountFee { get; set; }

        public bool IsStatusSuccess { get; set; }

        public HistoryItem(HistoryParserOrder history)
        {
            HistoryParserOrder = history;

            // BookTime is a count of seconds; one DateTime gives both the clock text and the date
            // used to group rows by day.
            var bookTime = DateTimeExtender.Second2DateTime(history.BookTime);

            TimeDisplay = bookTime.ToString("HH:mm ");
            TimeGroup = bookTime.ToString("dd/MM/yyyy");

            FromAddress = history.FromAddress?.FormattedAddress;
            // An empty or null destination, including a missing ToAddress object, shows the
            // "address not defined" string instead of a blank.
            ToAddress = !string.IsNullOrEmpty(history.ToAddress?.FormattedAddress) ? history.ToAddress.FormattedAddress : Resources.Strings.HistoryAddressNotDefine;

            IsStatusSuccess = history.Status == HistoryStatus.SUCCESS;

            // The status label and its text colour come back as one tuple, chosen from both the
            // status and the attached trip, so the two always match.
            var statusTuple = HistoryUtils.ConvertStatusToViewModel(history.Status, history.HistoryOrderTrip);
            StatusStr = statusTuple.Item1;
            TextColorState = statusTuple.Item2;

            // The trip's service name wins when a trip is attached; otherwise one of the Vi/En car
            // type names is picked through GetDefaultString.
            ServiceType = history.HistoryOrderTrip != null ? history.HistoryOrderTrip.ServiceName : Core.Resources.Strings.GetDefaultString(history.CarTypeVi, history.CarTypeEn);

            ImageVehicleType = Home.Main.BookingUtils.GetIconBySeatNumber(history.CarTypeId);

            MainAccountFee = history.MainAccountFee;
            PromotionAccountFee = history.PromotionAccountFee;

            TotalFee = HistoryUtils.GetHistoryTotalMoney(history);
        }

        public HistoryItem(HistoryParser history)
        {
            HistoryParser = history;

            var bookTime = DateTimeExtender.Second2DateTime(history.BookTime);

            TimeDisplay = bookTime.ToString("HH:mm");
            TimeGroup = bookTime.ToString("dd/MM/yyyy");

            FromAddress = history.FromAddress;
            ToAddress = !string.IsNullOrEmpty(history.ToAddress) ? history.ToAddress : Resources.Strings.HistoryAddressNotDefine;

            // The status here is numeric: 1 maps to the SUCCESS label and colour, and any other
            // value, such as 0 or 2, maps to the Cancel entry.
            if (history.Status == 1)
            {
                StatusStr = HistoryUtils.DictBookStatus[HistoryStatus.SUCCESS].Item1;
                TextColorState = HistoryUtils.DictBookStatus[HistoryStatus.SUCCESS].Item2;
            }
            else
            {
                StatusStr = HistoryUtils.DictBookStatus[HistoryStatus.Cancel].Item1;
                TextColorState = HistoryUtils.DictBookStatus[HistoryStatus.Cancel].Item2;
            }


            ServiceType = Core.Resources.Strings.GetDefaultString(history.CarTypeVi, history.CarTypeEn);

            ImageVehicleType = Home.Main.BookingUtils.GetIconBySeatNumber(history.CarTypeId);
        }
    }
}
