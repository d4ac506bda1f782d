/*
 * Wraps one fixed-car entry, holding its plate and phone number, a command that calls that number,
 * and lowercased text used for search filtering.
 */
using Shared.Connect.Http;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Utilities;

namespace Shared.Business.Components.FixedContract
{
    public class FixedContractModel : ITextSearched
    {
        public FixedContractModel(FixedCarMsg model)
        {
            VehiclePlate = model.VehiclePlate;
            PhoneNumber = model.PhoneNumber;
            CallingCommand = new DelegateCommand(OnCalling, 500L);
        }

        public DelegateCommand CallingCommand { get; set; }
        public string VehiclePlate { get; set; }
        public string PhoneNumber { get; set; }

        private void OnCalling()
        {
            Utils.CallPhone(PhoneNumber);
        }

        public string TextSearched
        {
            get
            {
                // For example, PhoneNumber "123" and VehiclePlate "AB-1" give "123 ab-1". Both
                // values must be non-null, or ToLower throws.
                return PhoneNumber.ToLower() + " " + VehiclePlate.ToLower();
            }
        }
    }
}
