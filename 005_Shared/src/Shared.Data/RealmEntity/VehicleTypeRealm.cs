/*
 * Maps one vehicle-type record onto a Realm object whose every property switches on IsManaged:
 * while the object is free-standing, reads and writes go to its m-prefixed fields and raise
 * PropertyChanged, and once it belongs to a realm they go straight to the stored column named by
 * the string literal in each accessor. The nested RealmHelper, linked through the Woven attribute,
 * gives Realm a way to create blank instances, read Id as the primary key, and copy the fields
 * into columns when the object is added. Id is the only primary key; the other columns are plain
 * values with no links to other objects.
 */
using System;
using Realms;
using Realms.Weaving;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// Preserve with AllMembers asks the linker to keep every member even when nothing calls it
    /// directly, and Woven names the helper Realm uses to create and copy instances of this class.
    /// </summary>
    [Realms.Preserve(AllMembers = true, Conditional = false)]
    [Woven(typeof(VehicleTypeRealm.RealmHelper))]
    public class VehicleTypeRealm : RealmObject, IRealmEntity, IEntity
    {
        /// <summary>
        /// Empty public constructor that RealmHelper.CreateInstance calls to get a blank instance.
        /// </summary>
        [Realms.Preserve]
        public VehicleTypeRealm() { }
        /// <summary>
        /// Primary key: unmanaged it lives in mId, managed it is written through the unique-value
        /// setter instead of the plain one the other integer columns use; CopyToRealm leaves it
        /// out, and Realm receives it from TryGetPrimaryKeyValue instead.
        /// </summary>
        [PrimaryKey, Realms.Preserve, WovenProperty]
        public int Id
        {
            // GetRealmIntegerValue returns a RealmInteger wrapper, which the explicit int cast
            // unwraps; every integer getter below repeats this cast.
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("Id") : mId; }
            set
            {
                if (!IsManaged)
                {
                    mId = value;
                    // The event fires only in the unmanaged branch; the managed branch below
                    // raises nothing itself.
                    RaisePropertyChanged("Id");
                }
                else
                {
                    SetRealmIntegerValueUnique<int>("Id", value);
                }
            }
        }

        /// <summary>
        /// Nullable timestamp, so null is a storable value; CopyToRealm copies it without the
        /// skipDefaults check, so a null mCreateDate is still written to the column.
        /// </summary>
        [Realms.Preserve, WovenProperty]
        public DateTimeOffset? CreateDate
        {
            get { return IsManaged ? GetNullableDateTimeOffsetValue("CreateDate") : mCreateDate; }
            set
            {
                if (!IsManaged)
                {
                    mCreateDate = value;
                    RaisePropertyChanged("CreateDate");
                }
                else
                {
                    SetNullableDateTimeOffsetValue("CreateDate", value);
                }
            }
        }

        /// <summary>
        /// Backing fields matter only while the object is unmanaged: after it joins a realm the
        /// getters ignore them, so writing one directly changes nothing visible, and CopyToRealm is
        /// where their values are moved into columns.
        /// </summary>
        private int mId;

        private DateTimeOffset? mCreateDate;

        private DateTimeOffset? mUpdateDate;

        private int mVehicleTypeId;

        private string mNameVi;

        private string mNameEn;

        private int mSeat;

        private string mIconCode;

        private int mIconResc;

        private string mDescription;

        private int mType;

        private int mOrders;

        private string mListChild;

        /// <summary>
        /// false is this field's default, so under skipDefaults an mIsShowPrice of false is not
        /// written, while true is.
        /// </summary>
        private bool mIsShowPrice;

        private string mIcMarkerUrl;

        private int mMarkerRotation;

        private int mCompanyId;
        /// <summary>
        /// Kept as one string column; nothing in this class parses or validates its contents.
        /// </summary>
        private string mVehicleTypeJson;

        /// <summary>
        /// Same field-or-column switch as CreateDate, and likewise copied to Realm whatever its
        /// value.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public DateTimeOffset? UpdateDate
        {
            get { return IsManaged ? GetNullableDateTimeOffsetValue("UpdateDate") : mUpdateDate; }
            set
            {
                if (!IsManaged)
                {
                    mUpdateDate = value;
                    RaisePropertyChanged("UpdateDate");
                }
                else
                {
                    SetNullableDateTimeOffsetValue("UpdateDate", value);
                }
            }
        }

        /// <summary>
        /// Unlike Id, this integer carries no uniqueness: it is written through
        /// SetRealmIntegerValue, so many records may share a VehicleTypeId.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public int VehicleTypeId
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("VehicleTypeId") : mVehicleTypeId; }
            set
            {
                if (!IsManaged)
                {
                    mVehicleTypeId = value;
                    RaisePropertyChanged("VehicleTypeId");
                }
                else
                {
                    SetRealmIntegerValue<int>("VehicleTypeId", value);
                }
            }
        }

        /// <summary>
        /// String columns go through GetStringValue and SetStringValue; a null name is kept as
        /// null, and under skipDefaults it is not copied because null is a string's default.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public string NameVi
        {
            get { return IsManaged ? GetStringValue("NameVi") : mNameVi; }
            set
            {
                if (!IsManaged)
                {
                    mNameVi = value;
                    RaisePropertyChanged("NameVi");
                }
                else
                {
                    SetStringValue("NameVi", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public string NameEn
        {
            get { return IsManaged ? GetStringValue("NameEn") : mNameEn; }
            set
            {
                if (!IsManaged)
                {
                    mNameEn = value;
                    RaisePropertyChanged("NameEn");
                }
                else
                {
                    SetStringValue("NameEn", value);
                }
            }
        }

        /// <summary>
        /// Worked case for skipDefaults: mSeat = 0 equals the int default and is skipped, while
        /// mSeat = 4 is written to the Seat column.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public int Seat
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("Seat") : mSeat; }
            set
            {
                if (!IsManaged)
                {
                    mSeat = value;
                    RaisePropertyChanged("Seat");
                }
                else
                {
                    SetRealmIntegerValue<int>("Seat", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public string IconCode
        {
            get { return IsManaged ? GetStringValue("IconCode") : mIconCode; }
            set
            {
                if (!IsManaged)
                {
                    mIconCode = value;
                    RaisePropertyChanged("IconCode");
                }
                else
                {
                    SetStringValue("IconCode", value);
                }
            }
        }

        /// <summary>
        /// An int column alongside the IconCode string; the two are stored independently and
        /// nothing here keeps them consistent.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public int IconResc
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("IconResc") : mIconResc; }
            set
            {
                if (!IsManaged)
                {
                    mIconResc = value;
                    RaisePropertyChanged("IconResc");
                }
                else
                {
                    SetRealmIntegerValue<int>("IconResc", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public string Description
        {
            get { return IsManaged ? GetStringValue("Description") : mDescription; }
            set
            {
                if (!IsManaged)
                {
                    mDescription = value;
                    RaisePropertyChanged("Description");
                }
                else
                {
                    SetStringValue("Description", value);
                }
            }
        }

        /// <summary>
        /// A plain int column; it is not tied to DataType or any other enum in this code.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public int Type
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("Type") : mType; }
            set
            {
                if (!IsManaged)
                {
                    mType = value;
                    RaisePropertyChanged("Type");
                }
                else
                {
                    SetRealmIntegerValue<int>("Type", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public int Orders
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("Orders") : mOrders; }
            set
            {
                if (!IsManaged)
                {
                    mOrders = value;
                    RaisePropertyChanged("Orders");
                }
                else
                {
                    SetRealmIntegerValue<int>("Orders", value);
                }
            }
        }

        /// <summary>
        /// One string column; any list structure inside it is not interpreted by this class.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public string ListChild
        {
            get { return IsManaged ? GetStringValue("ListChild") : mListChild; }
            set
            {
                if (!IsManaged)
                {
                    mListChild = value;
                    RaisePropertyChanged("ListChild");
                }
                else
                {
                    SetStringValue("ListChild", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public bool IsShowPrice
        {
            get { return IsManaged ? GetBooleanValue("IsShowPrice") : mIsShowPrice; }
            set
            {
                if (!IsManaged)
                {
                    mIsShowPrice = value;
                    RaisePropertyChanged("IsShowPrice");
                }
                else
                {
                    SetBooleanValue("IsShowPrice", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public string IcMarkerUrl
        {
            get { return IsManaged ? GetStringValue("IcMarkerUrl") : mIcMarkerUrl; }
            set
            {
                if (!IsManaged)
                {
                    mIcMarkerUrl = value;
                    RaisePropertyChanged("IcMarkerUrl");
                }
                else
                {
                    SetStringValue("IcMarkerUrl", value);
                }
            }
        }

        /// <summary>
        /// No range check: any int, including negatives, is stored as given.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public int MarkerRotation
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("MarkerRotation") : mMarkerRotation; }
            set
            {
                if (!IsManaged)
                {
                    mMarkerRotation = value;
                    RaisePropertyChanged("MarkerRotation");
                }
                else
                {
                    SetRealmIntegerValue<int>("MarkerRotation", value);
                }
            }
        }

        /// <summary>
        /// Stored as a bare number, not as a Realm link to a company object, so no referential
        /// check happens on write.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public int CompanyId
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("CompanyId") : mCompanyId; }
            set
            {
                if (!IsManaged)
                {
                    mCompanyId = value;
                    RaisePropertyChanged("CompanyId");
                }
                else
                {
                    SetRealmIntegerValue<int>("CompanyId", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public string VehicleTypeJson
        {
            get { return IsManaged ? GetStringValue("VehicleTypeJson") : mVehicleTypeJson; }
            set
            {
                if (!IsManaged)
                {
                    mVehicleTypeJson = value;
                    RaisePropertyChanged("VehicleTypeJson");
                }
                else
                {
                    SetStringValue("VehicleTypeJson", value);
                }
            }
        }

        /// <summary>
        /// Implements IRealmObjectHelper for VehicleTypeRealm; the Woven attribute on the class is
        /// what points Realm at it.
        /// </summary>
        internal class RealmHelper : IRealmObjectHelper
        {
            public RealmObject CreateInstance() => new VehicleTypeRealm();
            /// <summary>
            /// Called with the object already managed, so each assignment below runs the property's
            /// managed branch and lands in a column; the update flag is accepted but not read.
            /// </summary>
            [Realms.Preserve]
            public void CopyToRealm(RealmObject instance, bool update, bool skipDefaults)
            {
                var typedInstance = (VehicleTypeRealm)instance;
                // The two timestamps are copied outside the skipDefaults checks, so they are
                // always written.
                typedInstance.CreateDate = typedInstance.mCreateDate;
                typedInstance.UpdateDate = typedInstance.mUpdateDate;
                // Each remaining field is written when skipDefaults is false, or when it differs
                // from its type default (0, null or false); e.g. mVehicleTypeId = 0 is skipped
                // under skipDefaults, 12 is written.
                if (!skipDefaults || typedInstance.mVehicleTypeId != default)
                    typedInstance.VehicleTypeId = typedInstance.mVehicleTypeId;
                if (!skipDefaults || typedInstance.mNameVi != default)
                    typedInstance.NameVi = typedInstance.mNameVi;
                if (!skipDefaults || typedInstance.mNameEn != default)
                    typedInstance.NameEn = typedInstance.mNameEn;
                if (!skipDefaults || typedInstance.mSeat != default)
                    typedInstance.Seat = typedInstance.mSeat;
                if (!skipDefaults || typedInstance.mIconCode != default)
                    typedInstance.IconCode = typedInstance.mIconCode;
                if (!skipDefaults || typedInstance.mIconResc != default)
                    typedInstance.IconResc = typedInstance.mIconResc;
                if (!skipDefaults || typedInstance.mDescription != default)
                    typedInstance.Description = typedInstance.mDescription;
                if (!skipDefaults || typedInstance.mType != default)
                    typedInstance.Type = typedInstance.mType;
                if (!skipDefaults || typedInstance.mOrders != default)
                    typedInstance.Orders = typedInstance.mOrders;
                if (!skipDefaults || typedInstance.mListChild != default)
                    typedInstance.ListChild = typedInstance.mListChild;
                if (!skipDefaults || typedInstance.mIsShowPrice != default)
                    typedInstance.IsShowPrice = typedInstance.mIsShowPrice;
                if (!skipDefaults || typedInstance.mIcMarkerUrl != default)
                    typedInstance.IcMarkerUrl = typedInstance.mIcMarkerUrl;
                if (!skipDefaults || typedInstance.mMarkerRotation != default)
                    typedInstance.MarkerRotation = typedInstance.mMarkerRotation;
                if (!skipDefaults || typedInstance.mCompanyId != default)
                    typedInstance.CompanyId = typedInstance.mCompanyId;
                // Last copied field; a field added to the class must also get a line here or its
                // unmanaged value will not reach Realm.
                if (!skipDefaults || typedInstance.mVehicleTypeJson != default)
                    typedInstance.VehicleTypeJson = typedInstance.mVehicleTypeJson;
            }
            /// <summary>
            /// Always returns true with Id boxed as the key, so an Id never set reports 0 as the
            /// primary key.
            /// </summary>
            [Realms.Preserve]
            public bool TryGetPrimaryKeyValue(RealmObject instance, out object value)
            {
                var typedInstance = (VehicleTypeRealm)instance;
                value = typedInstance.Id;
                return true;
            }
            /// <summary>
            /// Preserved so the linker keeps the constructor needed to create this helper.
            /// </summary>
            [Realms.Preserve]
            public RealmHelper() { }
        }
    }
}
