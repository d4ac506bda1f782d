/*
 * Turns one card transaction record into display strings for a history row: the remaining balance
 * line, the amount, the time with hour, a date-only key, the note, driver and plate, plus a color
 * and icon picked by whether the record is a payment. StrStatus is not set here; the creator
 * assigns it.
 */
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Strings = Shared.Business.Resources.Strings;
using Shared.Connect.Http;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Shared.Core.Utilities;

namespace Shared.Business.Components.MemberCard
{
    public partial class HistoryPaymentCardViewModel : ViewViewModel<HistoryPaymentCardV3>
    {
        public string DriverName { get; set; }
        public string VehiclePlate { get; set; }
        public string TotalMoney { get; set; }
        public string MoneyTransaction { get; set; }
        public string PaymentTime { get; set; }
        public string PaymentTimeGroup { get; set; }
        public string Note { get; set; }
        public TransactionType Status { get; set; }
        /// <summary>
        /// Left empty by the constructor; PaymentHistoryPageViewModel fills it with an object
        /// initializer from its status dictionary.
        /// </summary>
        public string StrStatus { get; set; }
        public string IconStatus { get; set; }

        public HistoryPaymentCardViewModel(HistoryPaymentCardV3 model) : base(null, 500)
        {
            Model = model;
            // NewMoney is the balance after this transaction, shown inside the localized
            // remaining-money text.
            TotalMoney = string.Format(Strings.MemberCardRemainMoney, Utils.FormatVndMoney(model.NewMoney));
            MoneyTransaction = Utils.FormatVndMoney(model.Money);
            PaymentTime = model.CreatedDate.ConvertLongToDayHour();
            // The date-only form is the key the list groups rows by, so all transactions from one
            // day fall under one header.
            PaymentTimeGroup = model.CreatedDate.ConvertLongToDay();
            Note = model.Note;
            DriverName = model.DriverName;
            VehiclePlate = model.VehiclePlate;
            Status = model.Status;
            // Only TRANSACTION_TYPE_PAY gets Colors.Second; recharge, point exchange and any other
            // type get Colors.Primary.
            ColorStatus = model.Status == TransactionType.TRANSACTION_TYPE_PAY ? Colors.Second : Colors.Primary;
            IconStatus = model.Status == TransactionType.TRANSACTION_TYPE_PAY ? "\uF056" : "\uF055";
        }
    }
}
