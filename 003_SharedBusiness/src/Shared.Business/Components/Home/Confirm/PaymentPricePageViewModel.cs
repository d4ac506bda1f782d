/*
 * Fills a payment price page from one of three sources: a list of vehicle types for an active
 * booking, a past trip, or the current trip by booking id. Each public Update method on the view
 * model creates a new process object, which writes straight into the shared Property and
 * HeaderTabList of that view model. The history and current-trip paths also request surcharges for
 * the booking and add them to the fee list when the request returns. AdditionalFee turns each
 * price increase item into the name, amount, range and percent shown in that fee list.
 */
using System.Linq;
using Shared.Business.Components.History;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Home.Confirm
{
    public class PaymentPricePageViewModel : ViewModel
    {
        public PaymentProperty Property { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<TabItemViewModel<VehicleTypeModel>> HeaderTabList { get; set; }

        /// <summary>
        /// PromotionMoney and WaitingFee start hidden; only the process classes below make them
        /// visible, and only when there is an amount or code to show.
        /// </summary>
        public PaymentPricePageViewModel()
        {
            Property = new PaymentProperty
            {
                CompleteButton = new IconTextViewModel(async () =>
                {
                    // The complete button only closes the modal page this view model is shown in;
                    // its label is the back text.
                    await PageMap.Navigation.PopModalAsync();
                })
                {
                    Text = Resources.Strings.BtnBack
                },
                PromotionMoney = new LabelViewModel<double>
                {
                    IsVisible = false
                },
                CustomerPay = new LabelViewModel<string>(),
                Postage = new LabelViewModel<string>(),
                WaitingFee = new LabelViewModel<double>
                {
                    IsVisible = false
                }
            };

            // Starts empty; ActiveBookProcess.UpdateList only appends tabs and never clears them.
            HeaderTabList = new System.Collections.ObjectModel.ObservableCollection<TabItemViewModel<VehicleTypeModel>>();
        }

        public void UpdateFromHistory(HistoryModel history)
        {
            // HistoryProcess.UpdateFromHistory is async void, so this returns at its first await
            // and the fee list and postage are filled in later.
            new HistoryProcess(this).UpdateFromHistory(history);
        }

        public void UpdateParam(System.Collections.Generic.List<VehicleTypeModel> list)
        {
            new ActiveBookProcess(this).UpdateList(list);
        }

        public void UpdateByBookId(string bookId)
        {
            // CurrentTripProcess.UpdateById is async void, so the fee list, postage and customer
            // pay arrive after this call returns.
            new CurrentTripProcess(this).UpdateById(bookId);
        }
    }

    public class PaymentProperty : BindableBase
    {
        /// <summary>
        /// Each property setter goes through SetProperty so bound views see when a whole value or
        /// label object is replaced.
        /// </summary>
        private LabelViewModel<string> _postage;
        private bool _hasFees;
        private LabelViewModel<double> _promotionMoney;
        private LabelViewModel<double> _waitingFee;
        private LabelViewModel<string> _customerPay;
        private string _distance;
        private IconTextViewModel _completeButton;
        private string _carType;

        public string CarType
        {
            get => _carType;
            set => SetProperty(ref _carType, value);
        }

        public LabelViewModel<string> Postage
        {
            get => _postage;
            set => SetProperty(ref _postage, value);
        }

        public string Distance
        {
            get => _distance;
            set => SetProperty(ref _distance, value);
        }

        /// <summary>
        /// Set true whenever fee items are added; only ActiveBookProcess sets it back to false.
        /// </summary>
        public bool HasFees
        {
            get => _hasFees;
            set => SetProperty(ref _hasFees, value);
        }


        public LabelViewModel<double> PromotionMoney
        {
            get => _promotionMoney;
            set => SetProperty(ref _promotionMoney, value);
        }

        public LabelViewModel<double> WaitingFee
        {
            get => _waitingFee;
            set => SetProperty(ref _waitingFee, value);
        }

        public LabelViewModel<string> CustomerPay
        {
            get => _customerPay;
            set => SetProperty(ref _customerPay, value);
        }

        public IconTextViewModel CompleteButton
        {
            get => _completeButton;
            set => SetProperty(ref _completeButton, value);
        }

        /// <summary>
        /// Created non-null so the processes can call Add and Clear on it without a null check.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<AdditionalFee> _dataSourceFees = new System.Collections.ObjectModel.ObservableCollection<AdditionalFee>();

        public System.Collections.ObjectModel.ObservableCollection<AdditionalFee> DataSourceFees
        {
            get => _dataSourceFees;
            set => SetProperty(ref _dataSourceFees, value);
        }
    }

    /// <summary>
    /// Fills the page for an active booking, where the user may switch between vehicle types
    /// through the header tabs.
    /// </summary>
    public class ActiveBookProcess
    {
        public PaymentPricePageViewModel ViewModel;


        /// <summary>
        /// Read from SessionStore on every access, so each use sees the session's current active
        /// booking.
        /// </summary>
        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;


        public ActiveBookProcess(PaymentPricePageViewModel vm)
        {
            ViewModel = vm;
        }

        /// <summary>
        /// An empty list changes nothing; one vehicle fills the page with no tabs; more vehicles
        /// get one tab each, sharing the device width, e.g. 360 and three vehicles give 120 per
        /// tab.
        /// </summary>
        public void UpdateList(System.Collections.Generic.List<VehicleTypeModel> list)
        {
            if (list.Empty()) return;

            var tabWith = Utils.DeviceWidth;

            if (list.Count > 1)
            {
                foreach (var item in list)
                {
                    var vm = new TabItemViewModel<VehicleTypeModel>();
                    // vm is declared inside the loop, so each command captures its own tab.
                    vm.Command = new DelegateCommand(() =>
                    {
                        TabItemClickExecute(vm);
                    });
                    vm.Model = item;
                    vm.Text = item.VehicleName;
                    vm.WidthRequest = tabWith / list.Count;
                    ViewModel.HeaderTabList.Add(vm);
                }

                // Marks the first tab active to match list[0], which is shown below.
                ViewModel.HeaderTabList[0].IsActive = true;
            }

            UpdateVehicleType(list[0]);
        }

        private void TabItemClickExecute(TabItemViewModel<VehicleTypeModel> vm)
        {
            // Tapping the tab that is already active does nothing; otherwise every tab is cleared
            // before this one is marked, so exactly one stays active.
            if (!vm.IsActive)
            {
                foreach (var vmodel in ViewModel.HeaderTabList)
                {
                    vmodel.IsActive = false;
                }

                vm.IsActive = true;
                UpdateVehicleType(vm.Model);
            }
        }

        public void UpdateVehicleType(VehicleTypeModel vehicleTypeModel)
        {
            // The promotion label is shown whenever a promotion code is present, whatever the
            // amount.
            ViewModel.Property.PromotionMoney.Text = ActiveBooked.PromotionStore.MoneySale;

            ViewModel.Property.PromotionMoney.IsVisible = !string.IsNullOrWhiteSpace(ActiveBooked.PromotionStore.Code);

            ViewModel.Property.Distance = Utils.ConvertDistanceToString(ActiveBooked.DistanceAb);
            ViewModel.Property.CarType = vehicleTypeModel.VehicleName;

            ViewModel.Title = Resources.Strings.CarType + ":" + ViewModel.Property.CarType;


            // Finds the price rules for this vehicle by VehicleId; the result is null when the
            // booking has none for it.
            var carTypeIncreasePrice = ActiveBooked.CarTypeIncreasePrices
                    .FirstOrDefault(item => item.CarType == vehicleTypeModel.Model.VehicleId);
            var waitingFee = ConfirmProcess.FormatGoPriceOfAllVehicle(ActiveBooked.DistanceAb, carTypeIncreasePrice);

            // The formatted price from FormatGoPriceOfAllVehicle goes into Postage.
            ViewModel.Property.Postage.Text = waitingFee;

            
            if (carTypeIncreasePrice != null && !carTypeIncreasePrice.PriceIncreases.Empty())
            {
                // Replaces the collection rather than adding to it, so switching tabs shows only
                // the selected vehicle's fees.
                ViewModel.Property.DataSourceFees = carTypeIncreasePrice
                    .PriceIncreases
                    .Select(item => new AdditionalFee().UpdateData(item))
                    .ToObservableCollection();
                ViewModel.Property.HasFees = true;
            }
            else
            {
                // Clears in place so the old vehicle's fees do not stay listed when the new one
                // has none.
                ViewModel.Property.DataSourceFees.Clear();
                ViewModel.Property.HasFees = false;
            }

            // Customer pay comes from the vehicle's own estimate text, not from the fees listed
            // above.
            ViewModel.Property.CustomerPay.Text = vehicleTypeModel.PriceEstimate.Text;
        }
    }

    /// <summary>
    /// Fills the page from a finished trip in the history, then adds the surcharges the server
    /// returns for its booking code.
    /// </summary>
    public class HistoryProcess
    {
        public PaymentPricePageViewModel ViewModel;

        public HistoryProcess(PaymentPricePageViewModel vm)
        {
            ViewModel = vm;
        }

        /// <summary>
        /// Holds the same history object as the parameter, for use inside the OnFinish callback.
        /// </summary>
        HistoryModel _history;

        public async void UpdateFromHistory(HistoryModel history)
        {
            _history = history;

            ViewModel.Property.PromotionMoney.Text = history.Discount;
            // Shown only for a positive discount; the label still gets the value when hidden.
            ViewModel.Property.PromotionMoney.IsVisible = history.Discount > 0;

            ViewModel.Property.Distance = Utils.ConvertDistanceToString(history.Distance);
            // At zero or below the waiting fee label keeps its hidden state from the constructor.
            if (history.WaitingFee > 0)
            {
                ViewModel.Property.WaitingFee.IsVisible = true;
                ViewModel.Property.WaitingFee.Text = history.WaitingFee;
            }

            ViewModel.Property.CarType = history.CartypeVi;

            ViewModel.Title = Resources.Strings.CarType + ":" + ViewModel.Property.CarType;

            // The total is worked out from the history order alone and is not changed by the
            // surcharge request below.
            var totalMoney = HistoryUtils.GetHistoryTotalMoney(history.HistoryParserOrder);

            ViewModel.Property.CustomerPay.Text = Utils.FormatMoneyByThousand(totalMoney);

            var httpAction = new Connect.Controller.CarTypeIncreaseGetByBookController()
                .OnSubscribe(new Connect.Controller.CarTypeIncreaseGetByBookRequest()
                {
                    BookId = history.BookCode
                });

            // A failed request only shows a short toast; the fields set above stay as they are.
            await httpAction.OnError((code, res) =>
            {
                Core.Dialog.Toast.Show(Resources.Strings.CanNotGetSurchargeMoney, Core.Constant.ToastDuration.Short);
            })
            .OnFinish(() =>
            {
                // A user-set addition fee is listed as an Other group item, e.g. an AdditionFee of
                // 20000 adds one row of 20000.
                if (_history.AdditionFee > 0)
                {
                    ViewModel.Property.DataSourceFees.Add(new AdditionalFee().UpdateData(new Connect.Controller.OrderTrip.PriceIncreaseItem
                    {
                        IncreaseGroup = Connect.Controller.OrderTrip.IncreaseGroupEnum.Other,
                        IncreaseMoney = _history.AdditionFee,
                        IncreaseType = Connect.Controller.OrderTrip.IncreaseTypeEnum.BeSetAtByUser
                    }));

                    ViewModel.Property.HasFees = true;
                }

                // Postage shows TransportFee less the surcharges only if OnComplete has run before
                // this callback.
                ViewModel.Property.Postage.Text = Utils.FormatMoneyByThousand(history.TransportFee);
            })
            .OnComplete(response =>
            {
                if (response.PriceIncreaseItems != null && !response.PriceIncreaseItems.Empty())
                {
                    response.PriceIncreaseItems.ForEach(item =>
                    {
                        ViewModel.Property.DataSourceFees.Add(new AdditionalFee().UpdateData(item));
                        // Takes each surcharge out of the passed-in history's TransportFee, e.g.
                        // 100000 with surcharges of 20000 and 10000 leaves 70000.
                        history.TransportFee -= item.IncreaseMoney;
                    });
                    ViewModel.Property.HasFees = true;
                }
            });
        }
    }

    /// <summary>
    /// Fills the page for the trip now in progress, taking header values from the session and
    /// prices from the surcharge request.
    /// </summary>
    public class CurrentTripProcess
    {
        public PaymentPricePageViewModel ViewModel;

        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;


        public CurrentTripProcess(PaymentPricePageViewModel vm)
        {
            ViewModel = vm;
        }

        string _bookId;

        public async void UpdateById(string bookId)
        {
            ViewModel.Property.PromotionMoney.Text = ActiveBooked.PromotionStore.MoneySale;
            // Unlike ActiveBookProcess, the promotion is shown here only when the sale amount is
            // positive.
            ViewModel.Property.PromotionMoney.IsVisible = ActiveBooked.PromotionStore.MoneySale > 0;
            ViewModel.Property.Distance = Utils.ConvertDistanceToString(ActiveBooked.DistanceAb);
            ViewModel.Property.CarType = ActiveBooked.VehicleInfo.VehicleName;

            ViewModel.Title = Resources.Strings.CarType + ":" + ViewModel.Property.CarType;

            var httpAction = new Connect.Controller.CarTypeIncreaseGetByBookController()
                .OnSubscribe(new Connect.Controller.CarTypeIncreaseGetByBookRequest()
                {
                    BookId = bookId
                });

            await httpAction.OnError((code, res) =>
             {
                 Core.Dialog.Toast.Show(Resources.Strings.CanNotGetSurchargeMoney, Core.Constant.ToastDuration.Short);
             })
            .OnComplete(response =>
            {
                // Sums the surcharges so customer pay can be built from the move price.
                var totalIncreasePrice = 0;
                if (response.PriceIncreaseItems != null && !response.PriceIncreaseItems.Empty())
                {
                    response.PriceIncreaseItems.ForEach(item =>
                    {
                        ViewModel.Property.DataSourceFees.Add(new AdditionalFee().UpdateData(item));
                        totalIncreasePrice += item.IncreaseMoney;
                    });
                    ViewModel.Property.HasFees = true;
                }

                // Postage is the bare move price and customer pay adds every surcharge, e.g. 50000
                // plus 5000 and 3000 gives 58000.
                ViewModel.Property.Postage.Text = Utils.FormatMoneyByThousand(response.MovePrice);
                ViewModel.Property.CustomerPay.Text = Utils.FormatMoneyByThousand(response.MovePrice + totalIncreasePrice);
            });
        }
    }


    /// <summary>
    /// Display row for one price increase in the fee list.
    /// </summary>
    public class AdditionalFee
    {
        public bool IsEditPrice { get; set; }
        public int FeeTypeId { get; set; }
        public string FeeTypeName { get; set; }
        public int Value { get; set; }
        public int MaxValue { get; set; }
        public string MaxValueDisplay { get; set; }
        public string BookId { get; set; }
        public double Percent { get; set; }
        public string PercentDisplay { get; set; }

        /// <summary>
        /// Returns this, so it can be used inside Select and Add in a single expression.
        /// </summary>
        public AdditionalFee UpdateData(Connect.Controller.OrderTrip.PriceIncreaseItem item)
        {
            // A group with no entry in the dictionary is shown with the None group's label when
            // the lookup yields null.
            FeeTypeName = TypeNameDictionary.TryGet(item.IncreaseGroup) ?? TypeNameDictionary.TryGet(Connect.Controller.OrderTrip.IncreaseGroupEnum.None);
            Value = item.IncreaseMoney;
            MaxValue = item.IncreaseMaxMoney;
            // A range end is shown only for a positive maximum that differs from the amount, e.g.
            // 10000 and 15000 give a dash and the formatted 15000; otherwise MaxValueDisplay stays
            // unset.
            if (MaxValue > 0 && MaxValue != Value)
            {
                MaxValueDisplay = "-" + Utils.FormatMoney(MaxValue);
            }

            // Only weather increases carry a percent, e.g. 10 gives "(10%)"; every other type
            // resets it to zero and an empty text.
            if (item.IncreaseType == Connect.Controller.OrderTrip.IncreaseTypeEnum.WeatherIncrease)
            {
                Percent = item.IncreasePercent;
                PercentDisplay = string.Format("({0}%)", item.IncreasePercent);
            }
            else
            {
                Percent = 0;
                PercentDisplay = string.Empty;
            }
            return this;
        }

        /// <summary>
        /// An instance field, so each AdditionalFee builds its own copy of this lookup from the
        /// resource strings.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<Connect.Controller.OrderTrip.IncreaseGroupEnum, string> TypeNameDictionary = new System.Collections.Generic.Dictionary<Connect.Controller.OrderTrip.IncreaseGroupEnum, string>
        {
            { Connect.Controller.OrderTrip.IncreaseGroupEnum.None, Resources.Strings.IncreseGroupNone },
            { Connect.Controller.OrderTrip.IncreaseGroupEnum.Weather, Resources.Strings.IncreseGroupWeather },
            { Connect.Controller.OrderTrip.IncreaseGroupEnum.Weight, Resources.Strings.IncreseGroupWeight },
            { Connect.Controller.OrderTrip.IncreaseGroupEnum.Time, Resources.Strings.IncreseGroupTime },
            { Connect.Controller.OrderTrip.IncreaseGroupEnum.Debit, Resources.Strings.IncreseGroupDebit },
            { Connect.Controller.OrderTrip.IncreaseGroupEnum.ProductType, Resources.Strings.IncreseGroupProductType },
            { Connect.Controller.OrderTrip.IncreaseGroupEnum.Landmark, Resources.Strings.IncreseGroupLandmark },
            { Connect.Controller.OrderTrip.IncreaseGroupEnum.Other, Resources.Strings.IncreseGroupOther },
        };
    }
}
