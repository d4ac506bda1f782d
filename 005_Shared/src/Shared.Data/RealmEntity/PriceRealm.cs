/*
 * Maps a price record onto a Realm object, so one instance works either as a plain in-memory
 * object or as a live view of a stored row. Every property getter and setter checks IsManaged:
 * while unmanaged, values live in private backing fields and changes raise PropertyChanged; once
 * managed, reads and writes go straight to Realm under the property's own name. When the object is
 * added to a realm, the nested RealmHelper copies the backing fields into storage through those
 * same setters. It also hands Realm the Id value as the primary key.
 */
#nullable disable

namespace Shared.Data.RealmEntity
{
    using System;
    using Realms.Weaving;
    
    /// <summary>
    /// PreserveAttribute(AllMembers = true) keeps every member from being removed by a linker.
    /// Realm reaches these members only by name and through RealmHelper, so a removed member would
    /// go missing at run time. WovenAttribute tells Realm which helper type creates and copies
    /// instances of this class.
    /// </summary>
    [global::Realms.PreserveAttribute(AllMembers = true)]
	[global::Realms.WovenAttribute(typeof(RealmHelper))]
	public class PriceRealm : global::Realms.RealmObject, global::Shared.Data.Interface.IRealmEntity, global::Shared.Data.Interface.IEntity
	{
        /// <summary>
        /// Primary key. Unlike the other integer properties, a managed write goes through the
        /// Unique setter.
        /// </summary>
        [global::Realms.PrimaryKeyAttribute]
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int Id
        {
            get
            {
                // Each property takes this same split. A managed instance reads the stored column,
                // and an unmanaged one reads its backing field.
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("Id");
                }
                else
                {
                    // Before the object is managed this is the only copy of the key. A new
                    // instance returns 0 until Id is set.
                    return __primarykey_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __primarykey_backing_store = value;
                    // Change notification is raised here only on the unmanaged path. The managed
                    // branch below does not call RaisePropertyChanged itself.
                    RaisePropertyChanged("Id");
                }
                else
                {
                    // The Unique variant is used only for the primary key column. Every other
                    // integer property uses SetRealmIntegerValue.
                    SetRealmIntegerValueUnique<int>("Id", value);
                }
            }
        }
        /// <summary>
        /// Holds Id while unmanaged. TryGetPrimaryKeyValue reads it back through the Id getter.
        /// </summary>
        private int __primarykey_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public global::System.Nullable<global::System.DateTimeOffset> CreateDate
        {
            // Nullable on both paths. A null stays null in the backing field and is passed as null
            // to Realm.
            get
            {
                if (IsManaged)
                {
                    return GetNullableDateTimeOffsetValue("CreateDate");
                }
                else
                {
                    return __CreateDate_backing_store;
                }
            }
            // CopyToRealm always writes this value, even when it is null, so a stored CreateDate
            // can be cleared by an unmanaged copy that has none.
            set
            {
                if (!IsManaged)
                {
                    __CreateDate_backing_store = value;
                    RaisePropertyChanged("CreateDate");
                }
                else
                {
                    SetNullableDateTimeOffsetValue("CreateDate", value);
                }
            }
        }
        private global::System.Nullable<global::System.DateTimeOffset> __CreateDate_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public global::System.Nullable<global::System.DateTimeOffset> UpdateDate
        {
            get
            {
                if (IsManaged)
                {
                    return GetNullableDateTimeOffsetValue("UpdateDate");
                }
                else
                {
                    return __UpdateDate_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __UpdateDate_backing_store = value;
                    RaisePropertyChanged("UpdateDate");
                }
                else
                {
                    SetNullableDateTimeOffsetValue("UpdateDate", value);
                }
            }
        }
        private global::System.Nullable<global::System.DateTimeOffset> __UpdateDate_backing_store;

        /// <summary>
        /// Stored with the plain integer setter, not the unique one. Nothing in this class stops
        /// two objects from holding the same PriceId.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int PriceId
        {
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("PriceId");
                }
                else
                {
                    return __PriceId_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __PriceId_backing_store = value;
                    RaisePropertyChanged("PriceId");
                }
                else
                {
                    // Writes to Realm happen only on a managed instance. Assigning here before the
                    // object is added touches only the backing field.
                    SetRealmIntegerValue<int>("PriceId", value);
                }
            }
        }
        private int __PriceId_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int CompanyId
        {
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("CompanyId");
                }
                else
                {
                    return __CompanyId_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __CompanyId_backing_store = value;
                    RaisePropertyChanged("CompanyId");
                }
                else
                {
                    SetRealmIntegerValue<int>("CompanyId", value);
                }
            }
        }
        private int __CompanyId_backing_store;

        /// <summary>
        /// Plain string column. The getter returns null when the value was never set.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string ListVehicleTypes
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("ListVehicleTypes");
                }
                else
                {
                    return __ListVehicleTypes_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __ListVehicleTypes_backing_store = value;
                    RaisePropertyChanged("ListVehicleTypes");
                }
                else
                {
                    SetStringValue("ListVehicleTypes", value);
                }
            }
        }
        private string __ListVehicleTypes_backing_store;

        /// <summary>
        /// Kept as a 64-bit integer on both paths, using the long variants of the integer
        /// accessors. A value above int range round-trips without truncation.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public long PriceApplyDate
        {
            get
            {
                if (IsManaged)
                {
                    return (long)GetRealmIntegerValue<long>("PriceApplyDate");
                }
                else
                {
                    return __PriceApplyDate_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __PriceApplyDate_backing_store = value;
                    RaisePropertyChanged("PriceApplyDate");
                }
                else
                {
                    SetRealmIntegerValue<long>("PriceApplyDate", value);
                }
            }
        }
        private long __PriceApplyDate_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public long PriceEndDate
        {
            // Same long handling as PriceApplyDate. The class does not check how the two values
            // are ordered.
            get
            {
                if (IsManaged)
                {
                    return (long)GetRealmIntegerValue<long>("PriceEndDate");
                }
                else
                {
                    return __PriceEndDate_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __PriceEndDate_backing_store = value;
                    RaisePropertyChanged("PriceEndDate");
                }
                else
                {
                    SetRealmIntegerValue<long>("PriceEndDate", value);
                }
            }
        }
        private long __PriceEndDate_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string PriceFormula
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("PriceFormula");
                }
                else
                {
                    return __PriceFormula_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __PriceFormula_backing_store = value;
                    RaisePropertyChanged("PriceFormula");
                }
                else
                {
                    SetStringValue("PriceFormula", value);
                }
            }
        }
        private string __PriceFormula_backing_store;

        /// <summary>
        /// Plain int column, read and written like PriceId. The class places no range limit on it.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int DownPercent2Ways
        {
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("DownPercent2Ways");
                }
                else
                {
                    return __DownPercent2Ways_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __DownPercent2Ways_backing_store = value;
                    RaisePropertyChanged("DownPercent2Ways");
                }
                else
                {
                    SetRealmIntegerValue<int>("DownPercent2Ways", value);
                }
            }
        }
        private int __DownPercent2Ways_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int BeginKm2Ways
        {
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("BeginKm2Ways");
                }
                else
                {
                    return __BeginKm2Ways_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __BeginKm2Ways_backing_store = value;
                    RaisePropertyChanged("BeginKm2Ways");
                }
                else
                {
                    SetRealmIntegerValue<int>("BeginKm2Ways", value);
                }
            }
        }
        private int __BeginKm2Ways_backing_store;

        /// <summary>
        /// Held as raw text. Nothing in this class parses or validates the JSON, so any string,
        /// including null, is stored as given.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string PriceFormulaJson
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("PriceFormulaJson");
                }
                else
                {
                    return __PriceFormulaJson_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __PriceFormulaJson_backing_store = value;
                    RaisePropertyChanged("PriceFormulaJson");
                }
                else
                {
                    SetStringValue("PriceFormulaJson", value);
                }
            }
        }
        private string __PriceFormulaJson_backing_store;

        /// <summary>
        /// Like PriceFormulaJson, an opaque string; its shape is left to the code that reads it.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string PriceJson
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("PriceJson");
                }
                else
                {
                    return __PriceJson_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __PriceJson_backing_store = value;
                    RaisePropertyChanged("PriceJson");
                }
                else
                {
                    SetStringValue("PriceJson", value);
                }
            }
        }
        private string __PriceJson_backing_store;

		/// <summary>
		/// Parameterless constructor that RealmHelper.CreateInstance relies on. The preserve
		/// attribute keeps it available even though nothing here calls it by name.
		/// </summary>
		[global::Realms.PreserveAttribute]
		public PriceRealm() : base()
		{
		}
		
		/// <summary>
		/// Helper that Realm uses for this type to create instances, copy unmanaged values into
		/// storage, and read the primary key.
		/// </summary>
		private class RealmHelper : global::Realms.Weaving.IRealmObjectHelper
		{
			/// <summary>
			/// Returns a fresh unmanaged instance whose backing fields all hold their defaults.
			/// </summary>
			public global::Realms.RealmObject CreateInstance()
			{
				return new PriceRealm();
			}
			
			/// <summary>
			/// Pushes every backing field except the key through its property setter. This only has
			/// effect once the instance is managed; on an unmanaged instance each assignment just
			/// writes the backing field back to itself. With skipDefaults true, a field still at
			/// its type default is skipped, so the stored column keeps its current value.
			/// </summary>
			[global::Realms.PreserveAttribute]
			public void CopyToRealm(global::Realms.RealmObject instance, bool update, bool skipDefaults)
			{
				// Direct cast, so passing an instance of any other class throws
				// InvalidCastException.
				var typedInstance = (PriceRealm)instance;
                // The two dates are copied with no skipDefaults check. A null date is therefore
                // written even when defaults are being skipped.
                typedInstance.CreateDate = typedInstance.__CreateDate_backing_store;
                typedInstance.UpdateDate = typedInstance.__UpdateDate_backing_store;
                // Example: with skipDefaults true, PriceId 0 and CompanyId 7, PriceId is skipped
                // and CompanyId is written as 7. With skipDefaults false, both are written,
                // including the 0.
                if (!skipDefaults || typedInstance.__PriceId_backing_store != default(int))
                {
                    typedInstance.PriceId = typedInstance.__PriceId_backing_store;
                }
                if (!skipDefaults || typedInstance.__CompanyId_backing_store != default(int))
                {
                    typedInstance.CompanyId = typedInstance.__CompanyId_backing_store;
                }
                // For strings the default is null, so only a null value is skipped; any non-null
                // string is written.
                if (!skipDefaults || typedInstance.__ListVehicleTypes_backing_store != default(string))
                {
                    typedInstance.ListVehicleTypes = typedInstance.__ListVehicleTypes_backing_store;
                }
                if (!skipDefaults || typedInstance.__PriceApplyDate_backing_store != default(long))
                {
                    typedInstance.PriceApplyDate = typedInstance.__PriceApplyDate_backing_store;
                }
                if (!skipDefaults || typedInstance.__PriceEndDate_backing_store != default(long))
                {
                    typedInstance.PriceEndDate = typedInstance.__PriceEndDate_backing_store;
                }
                if (!skipDefaults || typedInstance.__PriceFormula_backing_store != default(string))
                {
                    typedInstance.PriceFormula = typedInstance.__PriceFormula_backing_store;
                }
                if (!skipDefaults || typedInstance.__DownPercent2Ways_backing_store != default(int))
                {
                    typedInstance.DownPercent2Ways = typedInstance.__DownPercent2Ways_backing_store;
                }
                if (!skipDefaults || typedInstance.__BeginKm2Ways_backing_store != default(int))
                {
                    typedInstance.BeginKm2Ways = typedInstance.__BeginKm2Ways_backing_store;
                }
                if (!skipDefaults || typedInstance.__PriceFormulaJson_backing_store != default(string))
                {
                    typedInstance.PriceFormulaJson = typedInstance.__PriceFormulaJson_backing_store;
                }
                if (!skipDefaults || typedInstance.__PriceJson_backing_store != default(string))
                {
                    typedInstance.PriceJson = typedInstance.__PriceJson_backing_store;
                }

            }
			
			/// <summary>
			/// Always reports success, because this type always has an Id key.
			/// </summary>
			[global::Realms.PreserveAttribute]
			public bool TryGetPrimaryKeyValue(global::Realms.RealmObject instance, out object value)
			{
				var typedInstance = (PriceRealm)instance;
                // Boxes the int key. On an unmanaged instance this is the backing field value, 0
                // if Id was never set.
                value = typedInstance.Id;
                return true;
            }

			[global::Realms.PreserveAttribute]
			public RealmHelper()
			{
			}
		}
	}
}
