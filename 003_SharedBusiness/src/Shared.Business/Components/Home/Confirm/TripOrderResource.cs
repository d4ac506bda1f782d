using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;

namespace Shared.Business.Components.Home.Confirm
{
    /// <summary>
    /// The texts of a delivery (order) trip
    /// </summary>
    public class TripOrderResource : TripResource
    {
        public override string BookCancelBtn => Strings.OrderCancelBtn;
    }
}
