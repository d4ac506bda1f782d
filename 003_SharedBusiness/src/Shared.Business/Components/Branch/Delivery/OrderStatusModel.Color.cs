using Xamarin.Forms;

namespace Shared.Business.Components.Branch.Delivery
{
    public partial class OrderStatusModel
    {
        /// <summary>
        /// Colour the state is shown in
        /// </summary>
        public Color Color { get; set; }
    }
}
