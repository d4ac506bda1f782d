/*
 * Builds the popup list of vehicle types. Each VehicleType in a VehicleTypeParam becomes a
 * VehicleTypeModel, marked against the currently active one. UpdateParam must run before the list
 * or item taps are used, since Param stays null until then. When the shared ActiveBooked store has
 * child prices, each row also gets its estimated and original price, distance, promotion code and
 * description; otherwise only the bare types are listed. Tapping a row writes the choice back into
 * ActiveBooked, refreshes its promotion store, calls the caller's AcceptAction and closes the
 * popup.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using System.Linq;

namespace Shared.Business.Components.Home.Confirm
{
    public class VehicleTypeListViewModel : BindableLayoutViewModel<VehicleTypeModel>
    {
        /// <summary>
        /// Read from SessionStore on every access, so each method works on the session's current
        /// booking rather than a copy taken at construction.
        /// </summary>
        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        public DelegateCommand OutSideCommand { get; set; }
        public DelegateCommand<VehicleTypeModel> ShowCostDetailPopupCommand { get; set; }
        private VehicleTypeParam Param { get; set; }
        private List<VehicleType> VehicleTypes => Param.VehicleTypes;

        public VehicleTypeListViewModel()
        {
            OutSideCommand = new DelegateCommand(HideTypeCar, 500);
            ShowCostDetailPopupCommand = new DelegateCommand<VehicleTypeModel>(ShowCostDetailPopupExecute, 500);
            Title = Resources.Strings.VsdTitle;
        }
        
        private void ShowCostDetailPopupExecute(VehicleTypeModel model)
        {
            // The list popup is dismissed first so it is not left open under the price modal.
            LfPopupPage.Dismiss();
            PageMap.ShowPaymentPriceModal(model, ActiveBooked);
        }

        public void UpdateParam(VehicleTypeParam param)
        {
            Param = param;
            UpdateVehicles();
        }
        
        private void UpdateVehicles()
        {
            // With no types, both DataSet and Title keep whatever they held before.
            if (VehicleTypes.Empty()) return;

            if (ActiveBooked.ChildPrices.Empty())
            {
                Title = Resources.Strings.VsdTitle;
                DataSet = VehicleTypes.Select(type =>
                {
                    var vm = new VehicleTypeModel(type).UpdateActive(Param.Active.Model);
                    UpdateIconCostDetail(vm, ActiveBooked);
                    return vm;
                }).ToObservableCollection();
                return;
            }
            
            Title = Resources.Strings.SelectVehicleTitle;
            DataSet = VehicleTypes.Select(vehicle =>
            {
                // Find yields null when no child price has this vehicle's id; the child-based
                // fields below then stay null through ?. and the formatters receive null.
                var child = ActiveBooked.ChildPrices.Find(item => item.CarType == vehicle.VehicleId);
                var priceEstimate = ConfirmProcess.FormatPriceByPromotionOfAllVehicle(ActiveBooked.DistanceAb, child);
                var originPrice = ConfirmProcess.FormatPriceOfAllVehicle(ActiveBooked.DistanceAb, child);
                var distance = ActiveBooked.DistanceAb.ConvertDistanceToString();
                
                var vm = new VehicleTypeModel(vehicle)
                {
                    PriceEstimate = new LabelLabelViewModel<string, string, double>()
                    {
                        Text = priceEstimate,
                        IsVisible = !string.IsNullOrWhiteSpace(priceEstimate)
                    },
                    OriginPrice = originPrice,
                    Distance = distance,
                    ShowOriginPrice = ActiveBooked.IsValidPromotion() && ActiveBooked.DistanceAb > 0,
                    PromotionCode = child?.SuggestSaleCode,
                    Description = child?.Description,
                    SubCarTypeIds = child?.SubCarTypeIds
                }.UpdateActive(Param.Active.Model);
                UpdateIconCostDetail(vm, ActiveBooked);
                return vm;
            }).ToObservableCollection();
        }
        
        protected void UpdateIconCostDetail(VehicleTypeModel vm, ActiveBookedStore activeBooked)
        {
            // The icon is visible only for a positive distance. Its color changes only when an
            // increase entry matches this vehicle: red if that entry lists at least one increase,
            // primary otherwise.
            vm.IconViewModel.IsVisible = activeBooked.DistanceAb > 0;
            var childPrice = activeBooked.CarTypeIncreasePrices?.FirstOrDefault(item => item.CarType == vm.Model.VehicleId);
            if (childPrice is null) return;
            vm.IconViewModel.TextColor = childPrice.PriceIncreases.Count > 0 ? Resources.Colors.RedMain : Core.Resources.Colors.Primary;
        }

        public override void ItemTappedExecute(VehicleTypeModel t)
        {
            ActiveBooked.VehicleType = t.Model;
            // A PromotionStore is created only when none exists, so Update never runs on null.
            ActiveBooked.PromotionStore ??= new PromotionStore();
            ActiveBooked.PromotionStore.Update();
            // AcceptAction is optional; the popup closes whether or not it is set.
            Param.AcceptAction?.Invoke(t);
            HideTypeCar();
        }

        private void HideTypeCar()
        {
            LfPopupPage.Dismiss();
        }
    }
   
    public class VehicleTypeParam
    {
        public List<VehicleType> VehicleTypes { get; set; }
        public VehicleTypeModel Active { get; set; }
        public Action<VehicleTypeModel> AcceptAction { get; set; }
    }
}
