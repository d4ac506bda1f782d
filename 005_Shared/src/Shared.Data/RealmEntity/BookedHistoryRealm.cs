/*
 * Holds a flat record of a trip booking: ids, a pickup point, up to two drop-off points with names
 * and addresses, driver and vehicle details, promotion and money figures, a state code and
 * timestamps, all persisted with Realm. Every property has two modes chosen by IsManaged. Before
 * the object is added to a realm, a property reads and writes a private backing field and raises
 * PropertyChanged. Once the object is managed, the property goes through the Realm accessors,
 * keyed by the property name. The nested RealmHelper creates instances, copies the backing fields
 * into storage when an unmanaged object is added, and reports Id as the primary key.
 */
using System;
using Realms;
using Realms.Weaving;
using Shared.Data.Interface;
using Shared.Data.RealmEntity;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// Woven names the nested RealmHelper as the helper for this type. Preserve with AllMembers
    /// keeps every member, so linking does not strip the properties and constructors that are
    /// reached only by reflection.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Woven(typeof(RealmHelper))]
    public class BookedHistoryRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// The backing fields are used only while the object is unmanaged. Once IsManaged is true,
        /// every getter and setter bypasses them, so after the add they keep whatever was last set
        /// before it and no longer follow the stored values.
        /// </summary>
        private int _id;
        private DateTimeOffset? _createDate;
        private DateTimeOffset? _updateDate;
        private int _companyId;
        private int _companyKeyOfDriver;
        private int _vehicleId;
        /// <summary>
        /// This is non-nullable, so a CatchedTime that was never set holds default(DateTimeOffset).
        /// CopyToRealm still writes that value, because this property has no skipDefaults check.
        /// </summary>
        private DateTimeOffset _catchedTime;
        private int _countCar;
        private double _srcLat;
        private double _srcLng;
        private string _srcLocationName;
        private string _srcAddress;
        private double _dstLat;
        private double _dstLng;
        private string _dstLocationName;
        private string _dstAddress;
        private double _dstLat2;
        private double _dstLng2;
        private string _dstLocationName2;
        private string _dstAddress2;
        private string _promotion;
        private string _comment;
        private int _state;
        private string _bookCode;
        private bool _isSchedule;
        private string _vehicleNo;
        private string _vehiclePlate;
        private string _driverCode;
        private string _driverName;
        private string _driverPhone;
        private float _driverRating;
        private string _driverAvatar;
        /// <summary>
        /// This field is separate from _updateDate. This one is non-nullable and backs UpdatedDate,
        /// while _updateDate is nullable and backs UpdateDate, so the two similar names are two
        /// distinct stored properties.
        /// </summary>
        private DateTimeOffset _updatedDate;
        private string _estimates;
        private bool _isShareBooking;
        private bool _isCatcherCar;
        private int _moneySale;
        private int _percentSale;
        private int _totalMoney;
        private int _routeId;
        private string _promotionStore;
        private string _billCode;

        /// <summary>
        /// Id is the primary key. The getter keys storage with a string literal and the setter uses
        /// nameof, so renaming the property changes only the setter's key unless the literal is
        /// edited too. The same applies to every property below.
        /// </summary>
        [PrimaryKey]
        [Preserve]
        [WovenProperty]
        public int Id
        {
            // The managed read goes through the integer accessor and is cast back to int. The
            // unmanaged read returns _id, which is 0 until it is set.
            get => IsManaged ? (int)GetRealmIntegerValue<int>("Id") : _id;
            set
            {
                // While unmanaged, the value lives only in _id and listeners are notified. In the
                // managed branch, the setter uses the unique variant of the integer setter, which
                // no other int property here uses.
                if (!IsManaged)
                {
                    _id = value;
                    RaisePropertyChanged("Id");
                }
                else
                    SetRealmIntegerValueUnique<int>("Id", value);
            }
        }

        /// <summary>
        /// This is nullable, and null is passed straight through in either mode. CopyToRealm writes
        /// it without a skipDefaults check, so a null CreateDate is stored as null.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public DateTimeOffset? CreateDate
        {
            get => IsManaged ? GetNullableDateTimeOffsetValue("CreateDate") : _createDate;
            set
            {
                if (!IsManaged)
                {
                    _createDate = value;
                    RaisePropertyChanged(nameof(CreateDate));
                }
                else
                    SetNullableDateTimeOffsetValue(nameof(CreateDate), value);
            }
        }

        /// <summary>
        /// This is the nullable update timestamp. Like CreateDate, it is always written by
        /// CopyToRealm, whatever the value of skipDefaults.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public DateTimeOffset? UpdateDate
        {
            get => IsManaged ? GetNullableDateTimeOffsetValue("UpdateDate") : _updateDate;
            set
            {
                if (!IsManaged)
                {
                    _updateDate = value;
                    RaisePropertyChanged(nameof(UpdateDate));
                }
                else
                    SetNullableDateTimeOffsetValue(nameof(UpdateDate), value);
            }
        }

        /// <summary>
        /// This is an int stored through the Realm integer accessors. When CopyToRealm runs with
        /// skipDefaults, a value of 0 is not written. For example, _companyId 0 leaves CompanyId
        /// unwritten, while _companyId 12 writes 12.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int CompanyId
        {
            get => IsManaged ? (int)GetRealmIntegerValue<int>("CompanyId") : _companyId;
            set
            {
                if (!IsManaged)
                {
                    _companyId = value;
                    RaisePropertyChanged(nameof(CompanyId));
                }
                else
                    SetRealmIntegerValue<int>(nameof(CompanyId), value);
            }
        }

        /// <summary>
        /// The same int pattern as CompanyId. Under skipDefaults, a 0 is skipped during the copy.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int CompanyKeyOfDriver
        {
            get => IsManaged ? (int)GetRealmIntegerValue<int>("CompanyKeyOfDriver") : _companyKeyOfDriver;
            set
            {
                if (!IsManaged)
                {
                    _companyKeyOfDriver = value;
                    RaisePropertyChanged(nameof(CompanyKeyOfDriver));
                }
                else
                    SetRealmIntegerValue<int>(nameof(CompanyKeyOfDriver), value);
            }
        }

        /// <summary>
        /// The same int pattern. No lookup or check against any other record is made here, so any
        /// int is accepted.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int VehicleId
        {
            get => IsManaged ? (int)GetRealmIntegerValue<int>("VehicleId") : _vehicleId;
            set
            {
                if (!IsManaged)
                {
                    _vehicleId = value;
                    RaisePropertyChanged(nameof(VehicleId));
                }
                else
                    SetRealmIntegerValue<int>(nameof(VehicleId), value);
            }
        }

        /// <summary>
        /// This is a non-nullable timestamp read and written with the DateTimeOffset accessors. It
        /// is copied unconditionally, so the default value is stored if nothing was set.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public DateTimeOffset CatchedTime
        {
            get => IsManaged ? GetDateTimeOffsetValue("CatchedTime") : _catchedTime;
            set
            {
                if (!IsManaged)
                {
                    _catchedTime = value;
                    RaisePropertyChanged(nameof(CatchedTime));
                }
                else
                    SetDateTimeOffsetValue(nameof(CatchedTime), value);
            }
        }

        /// <summary>
        /// This is a plain int count. The code sets no range, so negative values are stored as
        /// given.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int CountCar
        {
            get => IsManaged ? (int)GetRealmIntegerValue<int>("CountCar") : _countCar;
            set
            {
                if (!IsManaged)
                {
                    _countCar = value;
                    RaisePropertyChanged(nameof(CountCar));
                }
                else
                    SetRealmIntegerValue<int>(nameof(CountCar), value);
            }
        }

        /// <summary>
        /// This is a double. CopyToRealm treats 0.0 as the default, so under skipDefaults an exact
        /// 0.0 is not written. For example, SrcLat 0.0 with SrcLng 106.7 writes only SrcLng.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public double SrcLat
        {
            get => IsManaged ? GetDoubleValue("SrcLat") : _srcLat;
            set
            {
                if (!IsManaged)
                {
                    _srcLat = value;
                    RaisePropertyChanged(nameof(SrcLat));
                }
                else
                    SetDoubleValue(nameof(SrcLat), value);
            }
        }

        /// <summary>
        /// This pairs with SrcLat, but each coordinate is copied on its own test, so one can be
        /// written while the other is skipped.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public double SrcLng
        {
            get => IsManaged ? GetDoubleValue("SrcLng") : _srcLng;
            set
            {
                if (!IsManaged)
                {
                    _srcLng = value;
                    RaisePropertyChanged(nameof(SrcLng));
                }
                else
                    SetDoubleValue(nameof(SrcLng), value);
            }
        }

        /// <summary>
        /// This is a string. Under skipDefaults only null counts as the default, so any non-null
        /// value is written.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string SrcLocationName
        {
            get => IsManaged ? GetStringValue("SrcLocationName") : _srcLocationName;
            set
            {
                if (!IsManaged)
                {
                    _srcLocationName = value;
                    RaisePropertyChanged(nameof(SrcLocationName));
                }
                else
                    SetStringValue(nameof(SrcLocationName), value);
            }
        }

        /// <summary>
        /// The same string pattern. Null is stored as null in both modes.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string SrcAddress
        {
            get => IsManaged ? GetStringValue("SrcAddress") : _srcAddress;
            set
            {
                if (!IsManaged)
                {
                    _srcAddress = value;
                    RaisePropertyChanged(nameof(SrcAddress));
                }
                else
                    SetStringValue(nameof(SrcAddress), value);
            }
        }

        /// <summary>
        /// This is the first destination's latitude. It uses the same 0.0 rule as the source
        /// coordinates when copying.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public double DstLat
        {
            get => IsManaged ? GetDoubleValue("DstLat") : _dstLat;
            set
            {
                if (!IsManaged)
                {
                    _dstLat = value;
                    RaisePropertyChanged(nameof(DstLat));
                }
                else
                    SetDoubleValue(nameof(DstLat), value);
            }
        }

        /// <summary>
        /// This is the first destination's longitude, copied independently of DstLat.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public double DstLng
        {
            get => IsManaged ? GetDoubleValue("DstLng") : _dstLng;
            set
            {
                if (!IsManaged)
                {
                    _dstLng = value;
                    RaisePropertyChanged(nameof(DstLng));
                }
                else
                    SetDoubleValue(nameof(DstLng), value);
            }
        }

        /// <summary>
        /// This is the first destination's name. It uses the string pattern, with null treated as
        /// the default.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string DstLocationName
        {
            get => IsManaged ? GetStringValue("DstLocationName") : _dstLocationName;
            set
            {
                if (!IsManaged)
                {
                    _dstLocationName = value;
                    RaisePropertyChanged(nameof(DstLocationName));
                }
                else
                    SetStringValue(nameof(DstLocationName), value);
            }
        }

        /// <summary>
        /// This is the first destination's address. It uses the string pattern.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string DstAddress
        {
            get => IsManaged ? GetStringValue("DstAddress") : _dstAddress;
            set
            {
                if (!IsManaged)
                {
                    _dstAddress = value;
                    RaisePropertyChanged(nameof(DstAddress));
                }
                else
                    SetStringValue(nameof(DstAddress), value);
            }
        }

        /// <summary>
        /// This is the second destination's latitude. This set of four fields is stored and copied
        /// independently of the first destination, and nothing here requires the first to be filled
        /// before the second.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public double DstLat2
        {
            get => IsManaged ? GetDoubleValue("DstLat2") : _dstLat2;
            set
            {
                if (!IsManaged)
                {
                    _dstLat2 = value;
                    RaisePropertyChanged(nameof(DstLat2));
                }
                else
                    SetDoubleValue(nameof(DstLat2), value);
            }
        }

        /// <summary>
        /// This is the second destination's longitude. A 0.0 value is skipped under skipDefaults.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public double DstLng2
        {
            get => IsManaged ? GetDoubleValue("DstLng2") : _dstLng2;
            set
            {
                if (!IsManaged)
                {
                    _dstLng2 = value;
                    RaisePropertyChanged(nameof(DstLng2));
                }
                else
                    SetDoubleValue(nameof(DstLng2), value);
            }
        }

        /// <summary>
        /// This is the second destination's name. It uses the string pattern.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string DstLocationName2
        {
            get => IsManaged ? GetStringValue("DstLocationName2") : _dstLocationName2;
            set
            {
                if (!IsManaged)
                {
                    _dstLocationName2 = value;
                    RaisePropertyChanged(nameof(DstLocationName2));
                }
                else
                    SetStringValue(nameof(DstLocationName2), value);
            }
        }

        /// <summary>
        /// This is the second destination's address. It uses the string pattern.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string DstAddress2
        {
            get => IsManaged ? GetStringValue("DstAddress2") : _dstAddress2;
            set
            {
                if (!IsManaged)
                {
                    _dstAddress2 = value;
                    RaisePropertyChanged(nameof(DstAddress2));
                }
                else
                    SetStringValue(nameof(DstAddress2), value);
            }
        }

        /// <summary>
        /// This is stored as a single string. The code does not parse or validate it.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string Promotion
        {
            get => IsManaged ? GetStringValue("Promotion") : _promotion;
            set
            {
                if (!IsManaged)
                {
                    _promotion = value;
                    RaisePropertyChanged(nameof(Promotion));
                }
                else
                    SetStringValue(nameof(Promotion), value);
            }
        }

        /// <summary>
        /// This is a free-text string. It uses the same get and set pattern as the other strings.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string Comment
        {
            get => IsManaged ? GetStringValue("Comment") : _comment;
            set
            {
                if (!IsManaged)
                {
                    _comment = value;
                    RaisePropertyChanged(nameof(Comment));
                }
                else
                    SetStringValue(nameof(Comment), value);
            }
        }

        /// <summary>
        /// This is stored as a raw int. The code defines no named values or range, and under
        /// skipDefaults a state of 0 is not written during the copy.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int State
        {
            get => IsManaged ? (int)GetRealmIntegerValue<int>("State") : _state;
            set
            {
                if (!IsManaged)
                {
                    _state = value;
                    RaisePropertyChanged(nameof(State));
                }
                else
                    SetRealmIntegerValue<int>(nameof(State), value);
            }
        }

        /// <summary>
        /// This is a string code. Unlike Id, it carries no primary key or uniqueness marker.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string BookCode
        {
            get => IsManaged ? GetStringValue("BookCode") : _bookCode;
            set
            {
                if (!IsManaged)
                {
                    _bookCode = value;
                    RaisePropertyChanged(nameof(BookCode));
                }
                else
                    SetStringValue(nameof(BookCode), value);
            }
        }

        /// <summary>
        /// This is a bool. Under skipDefaults, CopyToRealm writes it only when it is true, because
        /// false is the default.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public bool IsSchedule
        {
            get => IsManaged ? GetBooleanValue("IsSchedule") : _isSchedule;
            set
            {
                if (!IsManaged)
                {
                    _isSchedule = value;
                    RaisePropertyChanged(nameof(IsSchedule));
                }
                else
                    SetBooleanValue(nameof(IsSchedule), value);
            }
        }

        /// <summary>
        /// This is a string. It is stored and copied apart from VehicleId, and the code does not
        /// keep the two consistent.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string VehicleNo
        {
            get => IsManaged ? GetStringValue("VehicleNo") : _vehicleNo;
            set
            {
                if (!IsManaged)
                {
                    _vehicleNo = value;
                    RaisePropertyChanged(nameof(VehicleNo));
                }
                else
                    SetStringValue(nameof(VehicleNo), value);
            }
        }

        /// <summary>
        /// This is a string. It uses the same pattern as VehicleNo.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string VehiclePlate
        {
            get => IsManaged ? GetStringValue("VehiclePlate") : _vehiclePlate;
            set
            {
                if (!IsManaged)
                {
                    _vehiclePlate = value;
                    RaisePropertyChanged(nameof(VehiclePlate));
                }
                else
                    SetStringValue(nameof(VehiclePlate), value);
            }
        }

        /// <summary>
        /// This is a string for the driver's code. It uses the string pattern.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string DriverCode
        {
            get => IsManaged ? GetStringValue("DriverCode") : _driverCode;
            set
            {
                if (!IsManaged)
                {
                    _driverCode = value;
                    RaisePropertyChanged(nameof(DriverCode));
                }
                else
                    SetStringValue(nameof(DriverCode), value);
            }
        }

        /// <summary>
        /// This is a string for the driver's name. It uses the string pattern.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string DriverName
        {
            get => IsManaged ? GetStringValue("DriverName") : _driverName;
            set
            {
                if (!IsManaged)
                {
                    _driverName = value;
                    RaisePropertyChanged(nameof(DriverName));
                }
                else
                    SetStringValue(nameof(DriverName), value);
            }
        }

        /// <summary>
        /// This is a string for the driver's phone. It is stored as given, with no format check.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string DriverPhone
        {
            get => IsManaged ? GetStringValue("DriverPhone") : _driverPhone;
            set
            {
                if (!IsManaged)
                {
                    _driverPhone = value;
                    RaisePropertyChanged(nameof(DriverPhone));
                }
                else
                    SetStringValue(nameof(DriverPhone), value);
            }
        }

        /// <summary>
        /// This is a float, so it uses the Single accessors rather than the Double ones. When
        /// copying, it is compared with 0.0, and a rating of exactly 0 is skipped under
        /// skipDefaults.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public float DriverRating
        {
            get => IsManaged ? GetSingleValue("DriverRating") : _driverRating;
            set
            {
                if (!IsManaged)
                {
                    _driverRating = value;
                    RaisePropertyChanged(nameof(DriverRating));
                }
                else
                    SetSingleValue(nameof(DriverRating), value);
            }
        }

        /// <summary>
        /// This is a string for the driver's avatar. It uses the string pattern.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string DriverAvatar
        {
            get => IsManaged ? GetStringValue("DriverAvatar") : _driverAvatar;
            set
            {
                if (!IsManaged)
                {
                    _driverAvatar = value;
                    RaisePropertyChanged(nameof(DriverAvatar));
                }
                else
                    SetStringValue(nameof(DriverAvatar), value);
            }
        }

        /// <summary>
        /// This is the non-nullable update timestamp. It is always written by CopyToRealm and is
        /// distinct from the nullable UpdateDate.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public DateTimeOffset UpdatedDate
        {
            get => IsManaged ? GetDateTimeOffsetValue("UpdatedDate") : _updatedDate;
            set
            {
                if (!IsManaged)
                {
                    _updatedDate = value;
                    RaisePropertyChanged(nameof(UpdatedDate));
                }
                else
                    SetDateTimeOffsetValue(nameof(UpdatedDate), value);
            }
        }

        /// <summary>
        /// This is kept as one opaque string. The code does not parse or validate it.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string Estimates
        {
            get => IsManaged ? GetStringValue("Estimates") : _estimates;
            set
            {
                if (!IsManaged)
                {
                    _estimates = value;
                    RaisePropertyChanged(nameof(Estimates));
                }
                else
                    SetStringValue(nameof(Estimates), value);
            }
        }

        /// <summary>
        /// This is a bool. Under skipDefaults, only true is written.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public bool IsShareBooking
        {
            get => IsManaged ? GetBooleanValue("IsShareBooking") : _isShareBooking;
            set
            {
                if (!IsManaged)
                {
                    _isShareBooking = value;
                    RaisePropertyChanged(nameof(IsShareBooking));
                }
                else
                    SetBooleanValue(nameof(IsShareBooking), value);
            }
        }

        /// <summary>
        /// This is a bool. Under skipDefaults, only true is written.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public bool IsCatcherCar
        {
            get => IsManaged ? GetBooleanValue("IsCatcherCar") : _isCatcherCar;
            set
            {
                if (!IsManaged)
                {
                    _isCatcherCar = value;
                    RaisePropertyChanged(nameof(IsCatcherCar));
                }
                else
                    SetBooleanValue(nameof(IsCatcherCar), value);
            }
        }

        /// <summary>
        /// This is an int stored as given. The code derives nothing from PercentSale or TotalMoney,
        /// so the three values are kept consistent only by whoever sets them.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int MoneySale
        {
            get => IsManaged ? (int)GetRealmIntegerValue<int>("MoneySale") : _moneySale;
            set
            {
                if (!IsManaged)
                {
                    _moneySale = value;
                    RaisePropertyChanged(nameof(MoneySale));
                }
                else
                    SetRealmIntegerValue<int>(nameof(MoneySale), value);
            }
        }

        /// <summary>
        /// This is an int. No range such as 0 to 100 is checked here.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int PercentSale
        {
            get => IsManaged ? (int)GetRealmIntegerValue<int>("PercentSale") : _percentSale;
            set
            {
                if (!IsManaged)
                {
                    _percentSale = value;
                    RaisePropertyChanged(nameof(PercentSale));
                }
                else
                    SetRealmIntegerValue<int>(nameof(PercentSale), value);
            }
        }

        /// <summary>
        /// This is an int total. A 0 is skipped under skipDefaults, like the other ints.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int TotalMoney
        {
            get => IsManaged ? (int)GetRealmIntegerValue<int>("TotalMoney") : _totalMoney;
            set
            {
                if (!IsManaged)
                {
                    _totalMoney = value;
                    RaisePropertyChanged(nameof(TotalMoney));
                }
                else
                    SetRealmIntegerValue<int>(nameof(TotalMoney), value);
            }
        }

        /// <summary>
        /// This is an int. It uses the same integer pattern as the other id fields.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public int RouteId
        {
            get => IsManaged ? (int)GetRealmIntegerValue<int>("RouteId") : _routeId;
            set
            {
                if (!IsManaged)
                {
                    _routeId = value;
                    RaisePropertyChanged(nameof(RouteId));
                }
                else
                    SetRealmIntegerValue<int>(nameof(RouteId), value);
            }
        }

        /// <summary>
        /// This is a string. It is stored separately from Promotion, and the code does not relate
        /// the two.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string PromotionStore
        {
            get => IsManaged ? GetStringValue("PromotionStore") : _promotionStore;
            set
            {
                if (!IsManaged)
                {
                    _promotionStore = value;
                    RaisePropertyChanged(nameof(PromotionStore));
                }
                else
                    SetStringValue(nameof(PromotionStore), value);
            }
        }

        /// <summary>
        /// This is a string. It is the last field that CopyToRealm copies.
        /// </summary>
        [Preserve]
        [WovenProperty]
        public string BillCode
        {
            get => IsManaged ? GetStringValue("BillCode") : _billCode;
            set
            {
                if (!IsManaged)
                {
                    _billCode = value;
                    RaisePropertyChanged(nameof(BillCode));
                }
                else
                    SetStringValue(nameof(BillCode), value);
            }
        }

        /// <summary>
        /// This is the parameterless constructor that CreateInstance uses. It leaves every backing
        /// field at its type default: 0, 0.0, false, null, or default(DateTimeOffset).
        /// </summary>
        [Preserve]
        public BookedHistoryRealm()
        {
        }

        /// <summary>
        /// This helper is the link between the class and Realm. It builds new instances, copies
        /// unmanaged values into storage, and supplies the primary key. It is private, so it is
        /// reached only through the Woven attribute.
        /// </summary>
        private class RealmHelper : IRealmObjectHelper
        {
            /// <summary>
            /// This returns a new, empty, unmanaged object built with the parameterless
            /// constructor.
            /// </summary>
            public RealmObject CreateInstance() => new BookedHistoryRealm();

            /// <summary>
            /// This copies every backing field except _id into storage through the public setters.
            /// When the instance is managed, each assignment takes the setter's else branch, so a
            /// field's value is written under the property's key. The skipDefaults flag suppresses
            /// writes whose source value equals its type default. The update parameter is not read
            /// here.
            /// </summary>
            [Preserve]
            public void CopyToRealm(RealmObject instance, bool update, bool skipDefaults)
            {
                // The cast throws InvalidCastException if the instance passed in is not a
                // BookedHistoryRealm.
                var typedInstance = (BookedHistoryRealm)instance;
                // Both nullable timestamps are copied with no skipDefaults test, so null values
                // are written as null.
                typedInstance.CreateDate = typedInstance._createDate;
                typedInstance.UpdateDate = typedInstance._updateDate;
                // Each guarded copy follows one rule: write when skipDefaults is false, or when
                // the value differs from its default. For example, with skipDefaults true and
                // _companyId 0, the write is skipped; with _companyId 5, it is done. With
                // skipDefaults false, both values are written.
                if (!skipDefaults || typedInstance._companyId != 0)
                    typedInstance.CompanyId = typedInstance._companyId;
                if (!skipDefaults || typedInstance._companyKeyOfDriver != 0)
                    typedInstance.CompanyKeyOfDriver = typedInstance._companyKeyOfDriver;
                if (!skipDefaults || typedInstance._vehicleId != 0)
                    typedInstance.VehicleId = typedInstance._vehicleId;
                // CatchedTime has no default test, so it is written even when it was never set.
                typedInstance.CatchedTime = typedInstance._catchedTime;
                if (!skipDefaults || typedInstance._countCar != 0)
                    typedInstance.CountCar = typedInstance._countCar;
                // For the doubles, the test is against 0.0, so only an exact zero is skipped. A
                // tiny nonzero coordinate is still written.
                if (!skipDefaults || typedInstance._srcLat != 0.0)
                    typedInstance.SrcLat = typedInstance._srcLat;
                if (!skipDefaults || typedInstance._srcLng != 0.0)
                    typedInstance.SrcLng = typedInstance._srcLng;
                // For strings, the test is against null. An unset string stays unwritten under
                // skipDefaults.
                if (!skipDefaults || typedInstance._srcLocationName != null)
                    typedInstance.SrcLocationName = typedInstance._srcLocationName;
                if (!skipDefaults || typedInstance._srcAddress != null)
                    typedInstance.SrcAddress = typedInstance._srcAddress;
                if (!skipDefaults || typedInstance._dstLat != 0.0)
                    typedInstance.DstLat = typedInstance._dstLat;
                if (!skipDefaults || typedInstance._dstLng != 0.0)
                    typedInstance.DstLng = typedInstance._dstLng;
                if (!skipDefaults || typedInstance._dstLocationName != null)
                    typedInstance.DstLocationName = typedInstance._dstLocationName;
                if (!skipDefaults || typedInstance._dstAddress != null)
                    typedInstance.DstAddress = typedInstance._dstAddress;
                // The second destination's fields are tested one by one, the same way as the first
                // destination's.
                if (!skipDefaults || typedInstance._dstLat2 != 0.0)
                    typedInstance.DstLat2 = typedInstance._dstLat2;
                if (!skipDefaults || typedInstance._dstLng2 != 0.0)
                    typedInstance.DstLng2 = typedInstance._dstLng2;
                if (!skipDefaults || typedInstance._dstLocationName2 != null)
                    typedInstance.DstLocationName2 = typedInstance._dstLocationName2;
                if (!skipDefaults || typedInstance._dstAddress2 != null)
                    typedInstance.DstAddress2 = typedInstance._dstAddress2;
                if (!skipDefaults || typedInstance._promotion != null)
                    typedInstance.Promotion = typedInstance._promotion;
                if (!skipDefaults || typedInstance._comment != null)
                    typedInstance.Comment = typedInstance._comment;
                // A State of 0 is treated as the default and skipped when skipDefaults is set.
                if (!skipDefaults || typedInstance._state != 0)
                    typedInstance.State = typedInstance._state;
                if (!skipDefaults || typedInstance._bookCode != null)
                    typedInstance.BookCode = typedInstance._bookCode;
                // For bools, the condition is the field itself, so under skipDefaults only a true
                // value is written.
                if (!skipDefaults || typedInstance._isSchedule)
                    typedInstance.IsSchedule = typedInstance._isSchedule;
                if (!skipDefaults || typedInstance._vehicleNo != null)
                    typedInstance.VehicleNo = typedInstance._vehicleNo;
                if (!skipDefaults || typedInstance._vehiclePlate != null)
                    typedInstance.VehiclePlate = typedInstance._vehiclePlate;
                if (!skipDefaults || typedInstance._driverCode != null)
                    typedInstance.DriverCode = typedInstance._driverCode;
                if (!skipDefaults || typedInstance._driverName != null)
                    typedInstance.DriverName = typedInstance._driverName;
                if (!skipDefaults || typedInstance._driverPhone != null)
                    typedInstance.DriverPhone = typedInstance._driverPhone;
                // This float is compared with the double 0.0, so only a rating of exactly zero is
                // skipped.
                if (!skipDefaults || typedInstance._driverRating != 0.0)
                    typedInstance.DriverRating = typedInstance._driverRating;
                if (!skipDefaults || typedInstance._driverAvatar != null)
                    typedInstance.DriverAvatar = typedInstance._driverAvatar;
                // This non-nullable timestamp is copied unconditionally, like CatchedTime.
                typedInstance.UpdatedDate = typedInstance._updatedDate;
                if (!skipDefaults || typedInstance._estimates != null)
                    typedInstance.Estimates = typedInstance._estimates;
                if (!skipDefaults || typedInstance._isShareBooking)
                    typedInstance.IsShareBooking = typedInstance._isShareBooking;
                if (!skipDefaults || typedInstance._isCatcherCar)
                    typedInstance.IsCatcherCar = typedInstance._isCatcherCar;
                // The three money-related ints are tested separately, so any mix of zero and
                // nonzero values is copied field by field.
                if (!skipDefaults || typedInstance._moneySale != 0)
                    typedInstance.MoneySale = typedInstance._moneySale;
                if (!skipDefaults || typedInstance._percentSale != 0)
                    typedInstance.PercentSale = typedInstance._percentSale;
                if (!skipDefaults || typedInstance._totalMoney != 0)
                    typedInstance.TotalMoney = typedInstance._totalMoney;
                if (!skipDefaults || typedInstance._routeId != 0)
                    typedInstance.RouteId = typedInstance._routeId;
                if (!skipDefaults || typedInstance._promotionStore != null)
                    typedInstance.PromotionStore = typedInstance._promotionStore;
                if (!skipDefaults || typedInstance._billCode != null)
                    typedInstance.BillCode = typedInstance._billCode;
            }

            /// <summary>
            /// This reads the key through the Id property, so it yields _id while the object is
            /// unmanaged and the stored value once it is managed. It returns true for every
            /// BookedHistoryRealm, and the int is boxed into value.
            /// </summary>
            [Preserve]
            public bool TryGetPrimaryKeyValue(RealmObject instance, out object value)
            {
                var typedInstance = (BookedHistoryRealm)instance;
                value = typedInstance.Id;
                return true;
            }

            /// <summary>
            /// This is the parameterless constructor for the helper, marked Preserve so linking
            /// keeps it for the instantiation through the Woven attribute.
            /// </summary>
            [Preserve]
            public RealmHelper()
            {
            }
        }
    }
}
