using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard
{
    public partial class HistoryPaymentCardViewModel
    {
        /// <summary>
        /// Colour of the transaction (a payment or a top-up).
        /// </summary>
        public Color ColorStatus { get; set; }
    }
}
