/*
 * Holds the bindable state of a delivery order confirmation screen: the pickup and drop-off
 * addresses, recipient fields, notes, goods details, service, promotion, payment method and total,
 * each as its own view model. SelectedViewModel<T> backs the pick-from-list fields. InitList loads
 * the items and marks one as checked. ShowPopup opens a radio list, and when a different item is
 * picked it copies that item's name and value into Text and SecondText, then calls
 * AfterSelectedAction. JEntryRequireViewModel shows or hides a required-field marker as its text
 * changes, and OrderVehicleType copies a VehicleType's properties onto itself by reflection.
 */
using System.Linq;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>
    /// Each setter raises a change notification only when the whole sub-view-model is replaced;
    /// this class does not watch for changes inside the sub-view-models it holds.
    /// </summary>
    public class ConfirmOrderProperty : Shared.Core.MVVM.BindableBase
    {
        private Shared.Core.MVVM.LabelViewModel _apartmentNumber;

        private JEntryRequireViewModel _recvFullName;

        private JEntryRequireViewModel _recvPhone;

        private string _driverNote;

        private string _goodsNote;

        private SelectedViewModel<Shared.Connect.Controller.OrderTrip.ShipGoodsTypeItemV2> _goodsType;

        private Shared.Core.MVVM.LabelViewModel<double> _goodsWeight;

        private Shared.Core.MVVM.LabelViewModel<double> _debtMoney;

        private Shared.Core.MVVM.LabelViewModel<double> _goodsPrice;

        private SelectedViewModel<OrderVehicleType> _serviceType;

        private OrderPromotionViewModel _orderPromotionPrice;

        private SelectedViewModel<Shared.Connect.Controller.OrderTrip.ShipPaymentTypeItemV2> _paymentMethod;

        private Shared.Core.MVVM.LabelLabelViewModel<string, double> _totalAmount;

        private OrderAddressViewModel _srcAddress;
        public OrderAddressViewModel SrcAddress
        {
            get => _srcAddress;
            set => SetProperty(ref _srcAddress, value, nameof(SrcAddress));
        }

        private OrderAddressViewModel _dstAddress;
        public OrderAddressViewModel DstAddress
        {
            get => _dstAddress;
            set => SetProperty(ref _dstAddress, value, nameof(DstAddress));
        }

        public JEntryRequireViewModel RecvFullName
        {
            get => _recvFullName;
            set => SetProperty(ref _recvFullName, value, nameof(RecvFullName));
        }

        public JEntryRequireViewModel RecvPhone
        {
            get => _recvPhone;
            set => SetProperty(ref _recvPhone, value, nameof(RecvPhone));
        }

        public Shared.Core.MVVM.LabelViewModel ApartmentNumber
        {
            get => _apartmentNumber;
            set => SetProperty(ref _apartmentNumber, value, nameof(ApartmentNumber));
        }

        public string DriverNote
        {
            get => _driverNote;
            set => SetProperty(ref _driverNote, value, nameof(DriverNote));
        }

        public string GoodsNote
        {
            get => _goodsNote;
            set => SetProperty(ref _goodsNote, value, nameof(GoodsNote));
        }

        public SelectedViewModel<Shared.Connect.Controller.OrderTrip.ShipGoodsTypeItemV2> GoodsType
        {
            get => _goodsType;
            set => SetProperty(ref _goodsType, value, nameof(GoodsType));
        }

        public Shared.Core.MVVM.LabelViewModel<double> GoodsWeight
        {
            get => _goodsWeight;
            set => SetProperty(ref _goodsWeight, value, nameof(GoodsWeight));
        }

        public Shared.Core.MVVM.LabelViewModel<double> DebtMoney
        {
            get => _debtMoney;
            set => SetProperty(ref _debtMoney, value, nameof(DebtMoney));
        }

        public Shared.Core.MVVM.LabelViewModel<double> GoodsPrice
        {
            get => _goodsPrice;
            set => SetProperty(ref _goodsPrice, value, nameof(GoodsPrice));
        }

        public SelectedViewModel<OrderVehicleType> ServiceType
        {
            get => _serviceType;
            set => SetProperty(ref _serviceType, value, nameof(ServiceType));
        }

        public OrderPromotionViewModel OrderPromotionPrice
        {
            get => _orderPromotionPrice;
            set => SetProperty(ref _orderPromotionPrice, value, nameof(OrderPromotionPrice));
        }

        public SelectedViewModel<Shared.Connect.Controller.OrderTrip.ShipPaymentTypeItemV2> PaymentMethod
        {
            get => _paymentMethod;
            set => SetProperty(ref _paymentMethod, value, nameof(PaymentMethod));
        }

        public Shared.Core.MVVM.LabelLabelViewModel<string, double> TotalAmount
        {
            get => _totalAmount;
            set => SetProperty(ref _totalAmount, value, nameof(TotalAmount));
        }
    }

    public class SelectedViewModel<T> : Shared.Core.MVVM.LabelViewModel
    {
        /// <summary>
        /// This is a plain auto-property with no change notification; ShowPopup reads it only when
        /// it builds the popup, so changing it affects later popups.
        /// </summary>
        public string PopupTitle { set; get; }
        private string _secondText;

        public string SecondText
        {
            get => _secondText;
            set => SetProperty(ref _secondText, value, nameof(SecondText));
        }

        /// <summary>
        /// Setting this directly marks no item as checked and leaves the text unchanged; InitList
        /// does both.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Shared.Business.Popups.RadioListItem<T>> DataSource
        {
            get;
            set;
        }

        /// <summary>
        /// Runs only after a popup pick whose key differs from the one that was active when the
        /// popup opened; InitList and SetActive never call it.
        /// </summary>
        public System.Action<Shared.Business.Popups.RadioListItem<T>> AfterSelectedAction
        {
            set;
            get;
        }
        /// <summary>
        /// A non-null action replaces ShowPopup as the command, so that field never opens the list
        /// by itself; with null, a tap opens the popup.
        /// </summary>
        public SelectedViewModel(System.Action action = null) : base(action)
        {
            CommandExecute = action ?? ShowPopup;
        }
        public void ShowPopup()
        {
            // A null or empty list opens nothing, and in that case the handler below is never
            // built.
            if (DataSource == null || DataSource.Count == 0) return;
            // Taken before the popup opens so the handler can compare against it. GetOrSetActive
            // also resyncs Text, SecondText and the checked flags, and falls back to the first
            // item when none is checked, so this is non-null here.
            var oldActive = GetOrSetActive();
            var radioListParams = new Shared.Business.Popups.RadioListParams<T>
            {
                Title = PopupTitle,
                DataSource = DataSource,
                ItemClick = item =>
                {
                    // Picking the already active key returns early: the text is not rewritten and
                    // AfterSelectedAction is not invoked.
                    if (item.Key == oldActive.Key) return;
                    Text = item.Name;
                    SecondText = item.Value;
                    AfterSelectedAction?.Invoke(item);
                }
            };
            Shared.Business.Popups.RadioListPopup.Show(radioListParams);
        }
        /// <summary>
        /// An activeKey of zero or less skips the lookup. For example, with keys {3, 5}, activeKey
        /// 5 selects key 5, while activeKey 7 finds no match and falls back to DataSource[0], which
        /// is key 3. A null or empty list is stored but selects nothing.
        /// </summary>
        public void InitList(System.Collections.ObjectModel.ObservableCollection<Shared.Business.Popups.RadioListItem<T>> dataSource,int activeKey=0)
        {
            DataSource = dataSource;
            if (DataSource != null && DataSource.Count > 0)
            {
                Shared.Business.Popups.RadioListItem<T> radioListItem = null;
                if (activeKey > 0)
                {
                    radioListItem = DataSource.FirstOrDefault(item => item.Key == activeKey);
                }
                if (radioListItem == null) radioListItem = DataSource[0];
                SetActive(radioListItem);
            }
        }

        /// <summary>
        /// Text and SecondText are updated even when the list is empty. Every item whose key equals
        /// active.Key becomes checked, and all others are cleared. The matching items take active's
        /// Name and Value, so passing a separate object with the same key relabels the list entry.
        /// </summary>
        public void SetActive(Shared.Business.Popups.RadioListItem<T> active)
        {
            if (active == null) return;
            Text = active.Name;
            SecondText = active.Value;
            if (DataSource == null || DataSource.Count <= 0) return;
            foreach (var item in DataSource)
            {
                item.Checked = item.Key == active.Key;
                if (item.Checked)
                {
                    item.Name = active.Name;
                    item.Value = active.Value;
                }
            }
        }

        /// <summary>
        /// The first checked item, or the first item if none is checked, is made active again so
        /// the display and flags agree; returns null for an empty list.
        /// </summary>
        public Shared.Business.Popups.RadioListItem<T> GetOrSetActive()
        {
            var active = GetActive();
            if (active != null) SetActive(active);
            return active;
        }

        /// <summary>
        /// When nothing is checked, the first item is returned without being marked as checked.
        /// </summary>
        public Shared.Business.Popups.RadioListItem<T> GetActive()
        {
            if (DataSource == null || DataSource.Count <= 0) return null;
            var active = DataSource.FirstOrDefault(item => item.Checked);
            if (active != null) return active;
            active = DataSource[0];
            return active;
        }
    }
    public class OrderPromotionViewModel : Shared.Core.MVVM.LabelViewModel
    {
        public Shared.Business.Storage.Constant.PromotionStore PromotionStore { get; set; }
        /// <summary>
        /// True sets red and false sets gray; TextColor is the only thing this changes.
        /// </summary>
        public void ActiveColor(bool b)
        {
            TextColor = b ? Shared.Business.Resources.Colors.ColorRed : Shared.Business.Resources.Colors.ColorGray;
        }
        public OrderPromotionViewModel(System.Action action = null) : base(action)
        {
        }
    }
    public class OrderAddressViewModel : Shared.Core.MVVM.LabelViewModel
    {
        public Shared.Business.Models.BaAddress BaAddress { get; set; }
        /// <summary>
        /// Passed with the address to UiUtils.UpdateAddress when Text is built, so it must be set
        /// before Update is called.
        /// </summary>
        public string PlaceHolder { get; set; } = string.Empty;

        public OrderAddressViewModel(System.Action action = null) : base(action)
        {

        }

        /// <summary>
        /// Stores the address first, then rebuilds the displayed text from it.
        /// </summary>
        public void Update(Shared.Business.Models.BaAddress address)
        {
            BaAddress = address;
            Text = Shared.Business.Utilities.UiUtils.UpdateAddress(address, PlaceHolder);
        }
    }
    public class JEntryRequireViewModel : Shared.Core.MVVM.EntryViewModel
    {
        private bool _isVisibleRequire;
        /// <summary>
        /// Fixed at construction; the marker also starts visible exactly when the field is
        /// required.
        /// </summary>
        private readonly bool _isConfigRequire;
        public bool IsVisibleRequire
        {
            get => _isVisibleRequire;
            set => SetProperty(ref _isVisibleRequire, value, nameof(IsVisibleRequire));
        }

        public JEntryRequireViewModel(bool isConfigRequire = true, System.Action action = null, long timeDelayForSecondTap = 500) : base(action, timeDelayForSecondTap)
        {
            _isConfigRequire = isConfigRequire;
            IsVisibleRequire = isConfigRequire;
        }

        /// <summary>
        /// Replaces any earlier TextChangeExecute and returns this so it can be chained after the
        /// constructor.
        /// </summary>
        public JEntryRequireViewModel SetTextChangeExecuteRequire()
        {
            TextChangeExecute = s =>
            {
                // Case: Handler for number only
                if (Keyboard == Xamarin.Forms.Keyboard.Telephone)
                {
                    // When RemoveLetter alters the input, the cleaned value is written back to
                    // Text and used for the required check below.
                    var phone = Shared.Core.Extender.StringExtender.RemoveLetter(s);
                    if (phone != s)
                    {
                        s = phone;
                        Text = s;
                    }
                }

                // For non-required fields the marker stays at its constructor value of false.
                if (!_isConfigRequire) return;
                // Whitespace-only input counts as empty, so the marker shows.
                IsVisibleRequire = string.IsNullOrWhiteSpace(s);
            };

            return this;
        }
    }

    public class OrderVehicleType : Shared.Business.Storage.Bo.VehicleType
    {
        /// <summary>
        /// MappingByParent does not touch this, because it enumerates only VehicleType's
        /// properties.
        /// </summary>
        public Shared.Connect.Controller.OrderTrip.VehicleWithPriceV3 VehicleWithPriceV3 { set; get; }

        /// <summary>
        /// Takes every property of the vehicle type
        /// </summary>
        public OrderVehicleType MappingByParent(Shared.Business.Storage.Bo.VehicleType parent)
        {
            // Every public, readable, writable, non-indexed VehicleType property is copied.
            // Reference-typed values are shared with the parent, not cloned, and a null parent
            // makes GetValue throw.
            foreach (var property in typeof(Shared.Business.Storage.Bo.VehicleType).GetProperties())
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(this, property.GetValue(parent));
                }
            }

            return this;
        }
    }
}
