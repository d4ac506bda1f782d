/*
 * Groups the rows of an order's detail page as separate row view models, so each row carries its
 * own text and, for some rows, a typed value. Replacing a whole row raises a change through
 * SetProperty, so a view bound to it picks up the new row object. Every row is null until it is
 * assigned, and a binding into an unset row finds nothing to show.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.History.HistoryOrders
{
    /// <summary>
    /// The rows of an order's detail page (addresses, receiver, goods, service, payment, amounts), each a view model
    /// set when the order is shown.
    /// </summary>
    public class OrderDetailPageProperty : BindableBase
    {
        /// <summary>
        /// Three kinds of row appear here. Plain LabelViewModel is used for addresses, receiver,
        /// goods type and promotion price. LabelVisibleViewModel is used for apartment, the two
        /// notes and payment. LabelViewModel typed by a number is used for weight, debt, goods
        /// price and total.
        /// </summary>
        private LabelViewModel _srcAddress;
        private LabelViewModel _dstAddress;
        private LabelViewModel _recvFullName;
        private LabelViewModel _recvPhone;
        private LabelVisibleViewModel _apartmentNumber;
        private LabelVisibleViewModel _driverNote;
        private LabelVisibleViewModel _goodsNote;
        private LabelViewModel _goodsType;
        /// <summary>
        /// Weight, debt and goods price carry double values.
        /// </summary>
        private LabelViewModel<double> _goodsWeight;
        private LabelViewModel<double> _debtMoney;
        private LabelViewModel<double> _goodsPrice;
        /// <summary>
        /// Service type is the only row of type LabelLabelViewModel.
        /// </summary>
        private LabelLabelViewModel _serviceType;
        private LabelViewModel _orderPromotionPrice;
        private LabelVisibleViewModel _paymentMethod;
        /// <summary>
        /// The total amount row is typed int, unlike the three double rows above it, so a
        /// fractional amount must be converted before it can be stored here.
        /// </summary>
        private LabelViewModel<int> _totalAmount;
        /// <summary>
        /// The shipping mark is a bare string rather than a row view model, so views bind to its
        /// text directly.
        /// </summary>
        private string _shippingMark;

        public LabelViewModel SrcAddress
        {
            get => _srcAddress;
            set => SetProperty(ref _srcAddress, value);
        }

        public LabelViewModel DstAddress
        {
            get => _dstAddress;
            set => SetProperty(ref _dstAddress, value);
        }

        public LabelViewModel RecvFullName
        {
            get => _recvFullName;
            set => SetProperty(ref _recvFullName, value);
        }

        public LabelViewModel RecvPhone
        {
            get => _recvPhone;
            set => SetProperty(ref _recvPhone, value);
        }

        public LabelVisibleViewModel ApartmentNumber
        {
            get => _apartmentNumber;
            set => SetProperty(ref _apartmentNumber, value);
        }

        public LabelVisibleViewModel DriverNote
        {
            get => _driverNote;
            set => SetProperty(ref _driverNote, value);
        }

        public LabelVisibleViewModel GoodsNote
        {
            get => _goodsNote;
            set => SetProperty(ref _goodsNote, value);
        }

        public LabelViewModel GoodsType
        {
            get => _goodsType;
            set => SetProperty(ref _goodsType, value);
        }

        public LabelViewModel<double> GoodsWeight
        {
            get => _goodsWeight;
            set => SetProperty(ref _goodsWeight, value);
        }

        public LabelViewModel<double> DebtMoney
        {
            get => _debtMoney;
            set => SetProperty(ref _debtMoney, value);
        }

        public LabelViewModel<double> GoodsPrice
        {
            get => _goodsPrice;
            set => SetProperty(ref _goodsPrice, value);
        }

        public LabelLabelViewModel ServiceType
        {
            get => _serviceType;
            set => SetProperty(ref _serviceType, value);
        }

        public LabelViewModel OrderPromotionPrice
        {
            get => _orderPromotionPrice;
            set => SetProperty(ref _orderPromotionPrice, value);
        }

        public LabelVisibleViewModel PaymentMethod
        {
            get => _paymentMethod;
            set => SetProperty(ref _paymentMethod, value);
        }

        /// <summary>
        /// Replacing this row with a new LabelViewModel&lt;int&gt; is what notifies the view;
        /// changes inside the row are left to the row itself.
        /// </summary>
        public LabelViewModel<int> TotalAmount
        {
            get => _totalAmount;
            set => SetProperty(ref _totalAmount, value);
        }

        public string ShippingMark
        {
            get => _shippingMark;
            set => SetProperty(ref _shippingMark, value);
        }
    }
}
