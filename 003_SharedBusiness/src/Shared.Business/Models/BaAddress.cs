/*
 * Extends the connection Address model with a map polyline, place data and a private five-slot
 * array of address parts indexed by the Number to Province constants. AddNumber fills the number
 * slot. ToString joins every non-empty slot and stores the result in FormattedAddress.
 * GetShortAddress keeps the first two parts, and GetCustomAddress picks three parts according to
 * which slots are filled, joining them through AppendAddress.
 */
using Newtonsoft.Json;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Models
{
    public partial class BaAddress : Connect.Model.Address, System.ICloneable
    {
        /// <summary>
        /// Slot indexes into Fields, in the same order as AddressInfo's PropertyIndex values.
        /// </summary>
        private const int Number = 0;
        private const int Road = 1;
        private const int Commue = 2;
        private const int District = 3;
        private const int Province = 4;
        public string KindName { get; set; }
        public string PlaceId { get; set; }
        [JsonIgnore] public Polyline Polyline { get; set; }
        [JsonIgnore]
        private string[] Fields = new string[5];
        public BaAddress()
        {
        }

        /// <summary>
        /// Copies only the coordinates, formatted address and name, so every Fields slot stays
        /// null.
        /// </summary>
        public BaAddress(Connect.Model.Address address)
        {
            Lat = address.Lat;
            Lng = address.Lng;
            FormattedAddress = address.FormattedAddress;
            Name = address.Name;
        }

        [JsonIgnore]
        public Position Position => new Position(Lat, Lng);

        /// <summary>
        /// Zero clears the slot to an empty string, which every formatter skips; any other number
        /// is written after the fixed label.
        /// </summary>
        private void AddNumber(int number)
        {
            if (number != 0)
            {
                Fields[Number] = $"Số {number}";
            }
            else
            {
                Fields[Number] = "";
            }
        }

        /// <summary>
        /// Overwrites FormattedAddress as a side effect. A separator follows each non-empty part
        /// except one in the last slot, so {null, "Road A", null, "D1", "P"} gives "Road A, D1, P".
        /// </summary>
        public override string ToString()
        {
            string field;
            string str = "";
            int size = Fields.Length;
            for (int i = 0; i < size; i++)
            {
                field = Fields[i];
                if (string.IsNullOrEmpty(field)) continue;
                str += field;
                if (i != size - 1)
                {
                    str += ", ";
                }
            }
            FormattedAddress = str;
            return FormattedAddress;
        }

        /// <summary>
        /// This is a shallow copy: the clone shares the same Fields array and Polyline object with
        /// the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Stops at the second non-empty part; road and commune slots give "road, commune" with no
        /// trailing separator.
        /// </summary>
        public string GetShortAddress()
        {
            string str = "";
            int number = 0;
            for (int i = 0, fieldsLen = Fields.Length; i < fieldsLen; i++)
            {
                var field = Fields[i];
                if (!string.IsNullOrEmpty(field))
                {
                    str += field;
                    number++;
                    if (number != 2)
                        str += ", ";
                }
                if (number == 2)
                    break;
            }
            return str;
        }

        /// <summary>
        /// With a number, the result is number, road and district. With only a road, it is road,
        /// commune and district. Otherwise commune and district are joined directly, even when they
        /// are empty.
        /// </summary>
        public string GetCustomAddress()
        {
            string address = "";
            var fields = new[] { Fields[Commue], Fields[District] };
            if (!string.IsNullOrEmpty(Fields[Number]))
            {
                string[] addrArr = { Fields[Number], Fields[Road], Fields[District] };
                address = AppendAddress(addrArr);
            }
            else if (!string.IsNullOrEmpty(Fields[Road]))
            {
                string[] addrArr = { Fields[Road], Fields[Commue], Fields[District] };
                address = AppendAddress(addrArr);
            }
            else
            {
                address += fields[0];
                address += ", ";
                address += fields[1];
            }
            return address;
        }

        /// <summary>
        /// Joins the non-empty entries, adding a separator after each one until the third is
        /// written; all three present gives "a, b, c".
        /// </summary>
        string AppendAddress(string[] str)
        {
            string customAddr = "";
            int count = 0;
            string addr = "";
            for (int i = 0; i < str.Length; i++)
            {
                addr = str[i];
                if (string.IsNullOrEmpty(addr)) continue;
                customAddr += addr;
                count++;
                if (count != 3)
                {
                    customAddr += ", ";
                }
            }
            return customAddr;
        }
    }
}
