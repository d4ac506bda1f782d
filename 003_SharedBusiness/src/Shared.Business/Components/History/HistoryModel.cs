/*
 * Converts either of two history record shapes from the connection layer into one flat model for
 * history screens. The HistoryParser constructor copies fields directly and derives the date,
 * time, status label and colour from Status and BookTime. The HistoryParserOrder constructor
 * unpacks nested address objects, keeps the source order and narrows numeric fields with casts.
 * Both replace a missing destination with a placeholder and turn an empty invoice into
 * Strings.Empty.
 */
using Newtonsoft.Json;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Connect.Controller.ApiHistory;
using HistoryParser = Shared.Connect.Http.ApiHistory.HistoryParser;

namespace Shared.Business.Components.History
{
    public partial class HistoryModel
    {
        public int CartypeId { get; set; }
        /// <summary>
        /// Localised label set only by the HistoryParser constructor: Status 1 gives the successful
        /// text, any other value the cancelled text.
        /// </summary>
        public string StatusStr { get; set; }
        /// <summary>
        /// True only when the source had a non-empty destination; ToAddress then carries
        /// placeholder text instead, so test this flag rather than ToAddress for emptiness.
        /// </summary>
        public bool IsViewAddressTo { get; set; }
        public string TimeGroup { get; set; }
        public string TimeDisplay { get; set; }
        public string CartypeVi { get; set; }
        public string CartypeEn { get; set; }
        public string FromAddress { get; set; }
        public string ToAddress { get; set; }
        public byte Status { get; set; }
        public int TransportFee { get; set; }
        public int WaitingFee { get; set; }
        public int AdditionFee { get; set; }
        public int Discount { get; set; }
        /// <summary>
        /// Raw booking time as received; TimeGroup and TimeDisplay are formatted from it by the
        /// HistoryParser constructor.
        /// </summary>
        public long BookTime { get; set; }
        public string NameDriver { get; set; }
        public string Plate { get; set; }
        public string CarNo { get; set; }
        public string PhoneNumber { get; set; }
        public string ImageLink { get; set; }
        public int TotalSecond { get; set; }
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string BookCode { get; set; }
        public float FromLatCoordinate { get; set; }
        public float FromLongCoordinate { get; set; }
        public string FromName { get; set; }
        public float ToLatCoordinate { get; set; }
        public float ToLongCoordinate { get; set; }
        public string ToName { get; set; }
        public string UserNote { get; set; }
        public string EInvoiceInfo { get; set; }
        public string TrackingLog { get; set; }
        public int Distance { get; set; }
        /// <summary>
        /// Source order kept by the HistoryParserOrder constructor; stays null for records built
        /// from HistoryParser.
        /// </summary>
        public HistoryParserOrder HistoryParserOrder { get; set; }
        public bool IsEnableRate { get; set; }

        public HistoryModel(HistoryParser history)
        {
            // Date and clock time come from the same BookTime value, using day-month-year and
            // 24-hour patterns.
            TimeGroup = history.BookTime.ConvertLongToDate("dd/MM/yyyy");
            TimeDisplay = history.BookTime.ConvertLongToTime("HH:mm");
            // Only status 1 counts as successful; for example, 0 or 2 both show the cancelled
            // label.
            StatusStr = history.Status == 1 ? Strings.StatusSuccessful : Strings.StatusCancelled;
            IsViewAddressTo = !string.IsNullOrEmpty(history.ToAddress);
            CartypeVi = history.CarTypeVi;
            CartypeEn = history.CarTypeEn;
            FromAddress = history.FromAddress;
            ToAddress = string.IsNullOrEmpty(history.ToAddress) ? Strings.HistoryAddressNotDefine : history.ToAddress;
            Status = history.Status;
            TransportFee = history.TransportFee;
            WaitingFee = history.WaitingFee;
            AdditionFee = history.AdditionFee;
            Discount = history.Discount;
            BookTime = history.BookTime;
            // The same status test picks the text colour: primary for 1, red for everything else.
            TextColorState = history.Status == 1 ? Shared.Core.Resources.Colors.Primary : Shared.Business.Resources.Colors.ColorRed;
            NameDriver = history.NameDrive;
            Plate = history.Plate;
            CarNo = history.CarNo;
            PhoneNumber = history.PhoneNumber;
            ImageLink = history.ImageLink;
            CartypeId = history.CarTypeId;
            TotalSecond = history.TotalSecond;
            CompanyId = history.CompanyId;
            CompanyName = history.CompanyName;
            BookCode = history.BookCode;
            FromLatCoordinate = history.FromLatCoordinate;
            FromLongCoordinate = history.FromLongCoordinate;
            FromName = history.FromName;
            ToLatCoordinate = history.ToLatCoordinate;
            ToLongCoordinate = history.ToLongCoordinate;
            ToName = history.ToName;
            UserNote = history.UserNote;
            EInvoiceInfo = string.IsNullOrEmpty(history.EInvoiceInfo) ? Strings.Empty : history.EInvoiceInfo;
            TrackingLog = history.TrackingLog;
            // Rating is enabled for every record of this shape.
            IsEnableRate = true;
        }

        public HistoryModel(HistoryParserOrder history)
        {
            HistoryParserOrder = history;
            // Either address may be null; the related fields then keep their defaults, so
            // coordinates read 0 and IsViewAddressTo stays false.
            if (history.FromAddress != null)
            {
                FromAddress = history.FromAddress.FormattedAddress;
                FromLatCoordinate = history.FromAddress.Lat;
                FromLongCoordinate = history.FromAddress.Lng;
                FromName = history.FromAddress.Name;
            }

            if (history.ToAddress != null)
            {
                IsViewAddressTo = !string.IsNullOrEmpty(history.ToAddress.FormattedAddress);
                // A null or empty FormattedAddress yields the placeholder text, while the
                // coordinates and name are still copied.
                ToAddress = IsViewAddressTo ? history.ToAddress.FormattedAddress : Strings.HistoryAddressNotDefine;
                ToLatCoordinate = history.ToAddress.Lat;
                ToLongCoordinate = history.ToAddress.Lng;
                ToName = history.ToAddress.Name;
            }

            CartypeVi = history.CarTypeVi;
            CartypeEn = history.CarTypeEn;
            // Status, TransportFee and TotalSecond are narrowed by explicit casts; no range check
            // happens here, so out-of-range source values are not rejected.
            Status = (byte) history.Status;
            TransportFee = (int) history.TransportFee;
            WaitingFee = history.WaitingFee;
            AdditionFee = history.AdditionFee;
            Discount = history.Discount;
            BookTime = history.BookTime;
            NameDriver = history.NameDrive;
            Plate = history.Plate;
            CarNo = history.CarNo;
            PhoneNumber = history.PhoneNumber;
            ImageLink = history.ImageLink;
            CartypeId = history.CarTypeId;
            TotalSecond = (int) history.TotalSecond;
            CompanyId = history.CompanyId;
            CompanyName = history.CompanyName;
            BookCode = history.BookCode;
            UserNote = history.UserNote;
            EInvoiceInfo = string.IsNullOrEmpty(history.EInvoiceInfo) ? Strings.Empty : history.EInvoiceInfo;
            TrackingLog = history.TrackingLog;
            // Distance is filled only from this shape; records from HistoryParser leave it at 0.
            Distance = history.Distance;
            // Rating availability follows the source flag instead of being forced on.
            IsEnableRate = history.IsEnableRate;
        }
    }
}
