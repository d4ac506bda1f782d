/*
 * Turns an OrderPriceDetailParams into the list and total that the price popup binds to.
 * UpdateParam copies each line into a new OrderPriceDetailItem instead of reusing the caller's
 * items, and forces lines flagged IsMinus to be negative. A null DataSource gives an empty list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Home.Main;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>
    /// View model of OrderConfirmPriceDetailPopup: the price lines (amounts taken off shown negative) and the total
    /// </summary>
    public class OrderPriceDetailViewModel : ViewModel
    {
        private ObservableCollection<OrderPriceDetailItem> _dataSet;
        private double _totalMoney;

        public ObservableCollection<OrderPriceDetailItem> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public double TotalMoney
        {
            get => _totalMoney;
            set => SetProperty(ref _totalMoney, value);
        }

        public void UpdateParam(OrderPriceDetailParams detailParams)
        {
            // Math.Abs is taken first so a minus line ends up negative whichever sign it arrives
            // with: 5000 and -5000 both become -5000.
            DataSet = new ObservableCollection<OrderPriceDetailItem>((detailParams.DataSource ?? Enumerable.Empty<OrderPriceDetailItem>())
                .Select(item => new OrderPriceDetailItem
                {
                    Name = item.Name,
                    Value = item.IsMinus ? -Math.Abs(item.Value) : item.Value,
                    IsMinus = item.IsMinus,
                    TextColor = item.TextColor
                }));
            TotalMoney = detailParams.FixPrice;
        }
    }
}
