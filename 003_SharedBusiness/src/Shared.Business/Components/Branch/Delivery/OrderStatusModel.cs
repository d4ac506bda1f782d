/*
 * Pairs an order status with the message and color used to display it. The parameterless
 * constructor defaults to status None with the cancelled text in the dark text color.
 */
using Shared.Business.Resources;
using Shared.Connect.Controller.OrderTrip;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.Delivery
{
    public partial class OrderStatusModel
    {
        public OrderStatus Status { get; set; }
        public string Msg { get; set; }

        public OrderStatusModel()
        {
            Status = OrderStatus.None;
            Msg = Strings.StatusCancelled;
            Color = Colors.TextColorDark;
        }

        /// <summary>
        /// OrderUtils.DictOrderStatus builds one instance per status with this constructor.
        /// </summary>
        public OrderStatusModel(OrderStatus status, string msg, Color color)
        {
            Status = status;
            Msg = msg;
            Color = color;
        }
    }
}
