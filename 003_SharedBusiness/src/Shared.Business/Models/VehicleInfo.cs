/*
 * Vehicle extended with booking quote values and a list of booked plates that AddBookedVehicle
 * grows.
 */
using System.Collections.Generic;

namespace Shared.Business.Models
{
    public class VehicleInfo : Vehicle
    {
        public List<string> LstVehiclePlates { get; set; }
        public int Distance { get; set; }
        public int Price { get; set; }
        public string LinkViewCar { get; set; }
        public int MoneySale { get; set; }
        public int PercentSale { get; set; }
        public int TotalMoney { get; set; }

        public void AddBookedVehicle(string plate)
        {
            // Creates the list on first use; plates are appended without any duplicate check.
            if (LstVehiclePlates == null)
                LstVehiclePlates = new List<string>();
            LstVehiclePlates.Add(plate);
        }

    }
}
