/*
 * Maps a record of integer counters, plus creation and update timestamps, onto a Realm object
 * using the same IsManaged switch as VehicleTypeRealm: backing fields and PropertyChanged before
 * the object joins a realm, stored columns after. Every non-key property except the two timestamps
 * is a plain int column. The nested RealmHelper creates blank instances, reports Id as the primary
 * key and copies the backing fields into columns when the object is added, honouring skipDefaults
 * for the int counters.
 */
using System;
using Realms;
using Realms.Weaving;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// Linker preservation for all members, and Woven links Realm to the nested helper that builds
    /// and copies this type.
    /// </summary>
    [Realms.Preserve(AllMembers = true, Conditional = false)]
    [Woven(typeof(VersionDataRealm.RealmHelper))]
    public class VersionDataRealm : RealmObject, IRealmEntity, IEntity
    {
        /// <summary>
        /// Blank-instance constructor, used by RealmHelper.CreateInstance.
        /// </summary>
        [Realms.Preserve]
        public VersionDataRealm() { }
        /// <summary>
        /// Primary key Id: written with the unique-value setter once managed and left out of
        /// CopyToRealm; Realm reads it through TryGetPrimaryKeyValue.
        /// </summary>
        [PrimaryKey, Realms.Preserve, WovenProperty]
        public int Id
        {
            // The int cast unwraps the RealmInteger returned by GetRealmIntegerValue.
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("Id") : mId; }
            set
            {
                if (!IsManaged)
                {
                    mId = value;
                    // PropertyChanged is raised only while unmanaged.
                    RaisePropertyChanged("Id");
                }
                else
                {
                    SetRealmIntegerValueUnique<int>("Id", value);
                }
            }
        }

        /// <summary>
        /// Nullable, so null is stored as null rather than replaced by a default timestamp.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public DateTimeOffset? CreateDate
        {
            // The getter switches on every call, so the same instance returns the field before
            // being added and the column afterwards.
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
        /// Backing fields read by the getters only while unmanaged; once the object is managed,
        /// CopyToRealm has moved their values into columns and later changes to these fields are
        /// not seen.
        /// </summary>
        private int mId;

        private DateTimeOffset? mCreateDate;

        private DateTimeOffset? mUpdateDate;

        /// <summary>
        /// All eleven int counters from here on default to 0, which is exactly what skipDefaults
        /// filters out.
        /// </summary>
        private int mCompany;

        private int mVehicleType;

        private int mFeedbackType;

        private int mPrice;

        private int mLandmark;

        private int mRoute;

        private int mRouteVehicle;

        private int mSetting;

        private int mRateNote;

        /// <summary>
        /// OldRateNote is a separate column from RateNote; nothing here copies one into the other.
        /// </summary>
        private int mOldRateNote;

        private int mHighLight;

        /// <summary>
        /// Same nullable switch as CreateDate; CopyToRealm writes it unconditionally.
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
        /// Each int property from here follows one pattern: field plus event when unmanaged,
        /// SetRealmIntegerValue when managed; none is a key or has a uniqueness check.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public int Company
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("Company") : mCompany; }
            set
            {
                // When unmanaged, the value is only held in mCompany until the object is added.
                if (!IsManaged)
                {
                    mCompany = value;
                    RaisePropertyChanged("Company");
                }
                else
                {
                    SetRealmIntegerValue<int>("Company", value);
                }
            }
        }

        /// <summary>
        /// Plain int column; it holds a number, not a reference to a VehicleTypeRealm object.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public int VehicleType
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("VehicleType") : mVehicleType; }
            set
            {
                if (!IsManaged)
                {
                    mVehicleType = value;
                    RaisePropertyChanged("VehicleType");
                }
                else
                {
                    SetRealmIntegerValue<int>("VehicleType", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public int FeedbackType
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("FeedbackType") : mFeedbackType; }
            set
            {
                if (!IsManaged)
                {
                    mFeedbackType = value;
                    RaisePropertyChanged("FeedbackType");
                }
                else
                {
                    SetRealmIntegerValue<int>("FeedbackType", value);
                }
            }
        }

        /// <summary>
        /// Price is just a stored int here; no currency or scale is applied on read or write.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public int Price
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("Price") : mPrice; }
            set
            {
                if (!IsManaged)
                {
                    mPrice = value;
                    RaisePropertyChanged("Price");
                }
                else
                {
                    SetRealmIntegerValue<int>("Price", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public int Landmark
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("Landmark") : mLandmark; }
            set
            {
                if (!IsManaged)
                {
                    mLandmark = value;
                    RaisePropertyChanged("Landmark");
                }
                else
                {
                    SetRealmIntegerValue<int>("Landmark", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public int Route
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("Route") : mRoute; }
            set
            {
                if (!IsManaged)
                {
                    mRoute = value;
                    RaisePropertyChanged("Route");
                }
                else
                {
                    SetRealmIntegerValue<int>("Route", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public int RouteVehicle
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("RouteVehicle") : mRouteVehicle; }
            set
            {
                if (!IsManaged)
                {
                    mRouteVehicle = value;
                    RaisePropertyChanged("RouteVehicle");
                }
                else
                {
                    SetRealmIntegerValue<int>("RouteVehicle", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public int Setting
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("Setting") : mSetting; }
            set
            {
                if (!IsManaged)
                {
                    mSetting = value;
                    RaisePropertyChanged("Setting");
                }
                else
                {
                    SetRealmIntegerValue<int>("Setting", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public int RateNote
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("RateNote") : mRateNote; }
            set
            {
                if (!IsManaged)
                {
                    mRateNote = value;
                    RaisePropertyChanged("RateNote");
                }
                else
                {
                    SetRealmIntegerValue<int>("RateNote", value);
                }
            }
        }

        [Realms.Preserve, WovenProperty]
		public int OldRateNote
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("OldRateNote") : mOldRateNote; }
            set
            {
                if (!IsManaged)
                {
                    mOldRateNote = value;
                    RaisePropertyChanged("OldRateNote");
                }
                else
                {
                    SetRealmIntegerValue<int>("OldRateNote", value);
                }
            }
        }

        /// <summary>
        /// Last counter; a property added after it needs a matching backing field and a line in
        /// CopyToRealm, or its unmanaged value is lost when the object is added.
        /// </summary>
        [Realms.Preserve, WovenProperty]
		public int HighLight
        {
            get { return IsManaged ? (int)GetRealmIntegerValue<int>("HighLight") : mHighLight; }
            set
            {
                if (!IsManaged)
                {
                    mHighLight = value;
                    RaisePropertyChanged("HighLight");
                }
                else
                {
                    SetRealmIntegerValue<int>("HighLight", value);
                }
            }
        }

        /// <summary>
        /// IRealmObjectHelper implementation that the Woven attribute on VersionDataRealm points
        /// Realm at.
        /// </summary>
        internal class RealmHelper : IRealmObjectHelper
        {
            /// <summary>
            /// Returns a blank instance through the preserved parameterless constructor.
            /// </summary>
            public RealmObject CreateInstance() => new VersionDataRealm();
            /// <summary>
            /// Runs with the object already managed, so each assignment goes through a managed
            /// setter into a column; update is not read.
            /// </summary>
            [Realms.Preserve]
            public void CopyToRealm(RealmObject instance, bool update, bool skipDefaults)
            {
                var typedInstance = (VersionDataRealm)instance;
                // Timestamps are written first and without a skipDefaults check, so a null date
                // always reaches the column.
                typedInstance.CreateDate = typedInstance.mCreateDate;
                typedInstance.UpdateDate = typedInstance.mUpdateDate;
                // Under skipDefaults a counter is written only if nonzero: mCompany = 0 is
                // skipped, mCompany = 3 is written; without skipDefaults all eleven are written.
                if (!skipDefaults || typedInstance.mCompany != default)
                    typedInstance.Company = typedInstance.mCompany;
                if (!skipDefaults || typedInstance.mVehicleType != default)
                    typedInstance.VehicleType = typedInstance.mVehicleType;
                if (!skipDefaults || typedInstance.mFeedbackType != default)
                    typedInstance.FeedbackType = typedInstance.mFeedbackType;
                if (!skipDefaults || typedInstance.mPrice != default)
                    typedInstance.Price = typedInstance.mPrice;
                if (!skipDefaults || typedInstance.mLandmark != default)
                    typedInstance.Landmark = typedInstance.mLandmark;
                if (!skipDefaults || typedInstance.mRoute != default)
                    typedInstance.Route = typedInstance.mRoute;
                if (!skipDefaults || typedInstance.mRouteVehicle != default)
                    typedInstance.RouteVehicle = typedInstance.mRouteVehicle;
                if (!skipDefaults || typedInstance.mSetting != default)
                    typedInstance.Setting = typedInstance.mSetting;
                if (!skipDefaults || typedInstance.mRateNote != default)
                    typedInstance.RateNote = typedInstance.mRateNote;
                if (!skipDefaults || typedInstance.mOldRateNote != default)
                    typedInstance.OldRateNote = typedInstance.mOldRateNote;
                if (!skipDefaults || typedInstance.mHighLight != default)
                    typedInstance.HighLight = typedInstance.mHighLight;
            }
			/// <summary>
			/// Always succeeds, boxing Id as the key; an unset Id reports 0.
			/// </summary>
			[Realms.Preserve]
            public bool TryGetPrimaryKeyValue(RealmObject instance, out object value)
            {
                var typedInstance = (VersionDataRealm)instance;
                value = typedInstance.Id;
                return true;
            }
            /// <summary>
            /// Constructor preserved so the linker keeps it for creating the helper.
            /// </summary>
            [Realms.Preserve]
            public RealmHelper() { }
        }
    }
}
