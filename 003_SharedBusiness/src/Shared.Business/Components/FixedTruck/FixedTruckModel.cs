/*
 * Wraps one parsed fixed-truck record for display by building a title from its commune and
 * district, keeping plate and phone, and exposing lowercase search text and a command that dials
 * the phone.
 */
using System;
using Shared.Business.Resources;
using Shared.Connect.Http;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Utilities;

namespace Shared.Business.Components.FixedTruck
{
    public class FixedTruckModel : ITextSearched
    {
        public FixedTruckModel(FixedTruckParser model)
        {
            NameDisplay = string.Format(Strings.FixedTructTitleDisplay, model.Commune, model.District);

            VehiclePlate = model.VehiclePlate;
            Phone = model.Phone;
            CallingCommand = new DelegateCommand(OnCalling, 500);
        }

        public DelegateCommand CallingCommand { get; set; }

        public string NameDisplay { get; set; }
        public string VehiclePlate { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// Joins phone, plate and title, each lowercased and separated by spaces, so a search can
        /// match any of the three.
        /// </summary>
        public string TextSearched => $"{Phone.ToLower()} {VehiclePlate.ToLower()} {NameDisplay.ToLower()}";
        private void OnCalling()
        {
            Utils.CallPhone(Phone);
        }
    }
}
