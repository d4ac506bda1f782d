using Shared.Connect.Controller;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    /// <summary>
    /// One extra service (utility) of a booking and how many of it are chosen; the total is price × amount.
    /// </summary>
    public class UtilityItemViewModel : BindableBase
    {
        private int _amount;

        public UtilityItemViewModel(UtilityItem model)
        {
            Model = model;
        }

        public UtilityItem Model { get; }

        public string UtilityName => Model.UtilityName;

        public string UtilityDescription => Model.UtilityDetails;

        public int Amount
        {
            get => _amount;
            set
            {
                if (SetProperty(ref _amount, value))
                {
                    OnPropertyChanged(nameof(TotalPrice));
                }
            }
        }

        public double TotalPrice => Model.UtilityPrice * Amount;
    }
}
