/*
 * Defines a Realm-persisted schedule record holding promotion and price fields, a start point, a
 * destination plus a second destination set, booking, vehicle and driver details. It has no
 * methods, so Realm stores each public auto-property as a column.
 */
using Realms;
using Shared.Data.Interface;
using System;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// 绑定固定路线
    /// </summary>
    public class ScheduleRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm keeps Id unique among ScheduleRealm objects, so adding another with the same Id
        /// fails unless the write uses update mode.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so a record may carry no creation or update time.
        /// </summary>
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }

        public int CompanyId { get; set; }
        public string PromotionCode { get; set; }
        public int PromotionType { get; set; }
        public int PromotionMoney { get; set; }
        public int PromotionPercent { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Non-nullable, unlike CreateDate and UpdateDate, so every record stores a schedule time.
        /// </summary>
        public DateTimeOffset ScheduleDate { get; set; }

        public int VehicleTypeId { get; set; }

        public int PriceMin { get; set; }
        public int PriceMax { get; set; }
        public int PriceMinInit { get; set; }
        public int PriceMaxInit { get; set; }

        /// <summary>
        /// Coordinates are floats, which keep only about seven significant digits.
        /// </summary>
        public float FromLat { get; set; }
        public float FromLng { get; set; }
        public string FromFormattedAddress { get; set; }
        public string FromAddressName { get; set; }

        public float ToLat { get; set; }
        public float ToLng { get; set; }
        public string ToFormattedAddress { get; set; }
        public string ToAddressName { get; set; }
        public float ToLat2 { get; set; }
        public float ToLng2 { get; set; }
        public string ToFormattedAddress2 { get; set; }
        public string ToAddressName2 { get; set; }

        public string BookId { get; set; }

        public string VehiclePlate { get; set; }
        public string PrivateCode { get; set; }

        public string DriverName { get; set; }
        public string DriverMobile { get; set; }
    }
}
