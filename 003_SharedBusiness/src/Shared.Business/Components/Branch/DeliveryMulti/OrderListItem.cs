/*
 * Flattens one ScheduleOrder into the values an order-list row binds to. All values are computed
 * once in the constructor, and the properties are get-only, so a change to the order shows only in
 * a newly built item. The order's state gives the status text and colour, and that colour also
 * tints the vehicle icon. The nested VehicleIcon adds a notifying colour to an image view model.
 */
using System.Linq;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// One order in the order lists: service, state, addresses, money and driver of a ScheduleOrder
    /// </summary>
    public class OrderListItem : BindableBase
    {
        /// <summary>
        /// Icon of the order's vehicle type, coloured by the order's state
        /// </summary>
        public class VehicleIcon : ImageViewModel
        {
            private Color _iconColor;

            public Color IconColor
            {
                get => _iconColor;
                set => SetProperty(ref _iconColor, value);
            }
        }

        public OrderListItem(ScheduleOrder order)
        {
            ScheduleOrder = order;
            var orderTrip = order.OrderTrip;
            var status = OrderUtils.GetOrderStatus(orderTrip.Status);
            var price = orderTrip.GetTotalMoney(order.PromotionStore);
            // The vehicle type is matched by the order's ServiceId. When nothing matches, or the
            // session has no VehicleTypes list, the icon falls back to IcTypeAll.
            var vehicleType = SessionStore.Current.VehicleTypes?.FirstOrDefault(type => type.VehicleId == orderTrip.ServiceId);

            ServiceName = orderTrip.ServiceName;
            WeightName = orderTrip.WeightName;
            DriverName = order.DriverInfo?.Name;
            VehiclePlateDisplayStr = order.VehicleInfo?.VehiclePlate;
            // The checkbox shows only for orders in the new group state, the ones counted as in
            // the card.
            CheckBox = new CheckBoxViewModel { IsVisible = order.IsNewGroupStatus() };
            Status = new LabelViewModel { Text = status.Msg, TextColor = status.Color };
            IconVehicle = new VehicleIcon
            {
                Source = vehicleType != null ? vehicleType.GetIconSource(Images.IcTypeAll) : Images.IcTypeAll,
                IconColor = status.Color
            };
            // The price hides when the total is zero or negative.
            Price = new LabelViewModel<double, object> { Text = price, IsVisible = price > 0 };
            SrcAddress = new LabelViewModel { Text = UiUtils.UpdateAddress(order.SrcAddress) };
            // The destination hides when it is missing or not available; the null check runs first
            // so IsAvailable is never called on null.
            DstAddress = new LabelViewModel
            {
                Text = UiUtils.UpdateAddress(order.DstAddress),
                IsVisible = order.DstAddress != null && order.DstAddress.IsAvailable()
            };
            // Any positive debt is shown in red; zero or negative debt uses the dark text colour.
            DebtMoney = new LabelViewModel
            {
                Text = Utils.FormatMoney(orderTrip.DebtMoney),
                TextColor = orderTrip.DebtMoney > 0 ? Color.Red : Colors.TextColorDark
            };
            // Hidden when the payment method name is null, empty or whitespace.
            PaymentMethod = new LabelViewModel
            {
                Text = orderTrip.PaymentMethodName,
                IsVisible = !string.IsNullOrWhiteSpace(orderTrip.PaymentMethodName)
            };
        }

        public ScheduleOrder ScheduleOrder { get; }

        public CheckBoxViewModel CheckBox { get; }

        public VehicleIcon IconVehicle { get; }

        public string ServiceName { get; }

        public string WeightName { get; }

        public string DriverName { get; }

        public string VehiclePlateDisplayStr { get; }

        public LabelViewModel Status { get; }

        public LabelViewModel<double, object> Price { get; }

        public LabelViewModel SrcAddress { get; }

        public LabelViewModel DstAddress { get; }

        public LabelViewModel DebtMoney { get; }

        public LabelViewModel PaymentMethod { get; }
    }
}
