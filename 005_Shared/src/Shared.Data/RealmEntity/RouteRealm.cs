/*
 * Maps a route entry onto a Realm object whose properties switch on IsManaged. An unmanaged
 * instance keeps values in private backing fields and raises PropertyChanged on each set; a
 * managed one reads and writes the stored column named after the property. When the object is
 * added, the nested RealmHelper pushes the backing fields into storage through the setters,
 * skipping defaults on request. It also reports Id as the primary key.
 */
#nullable disable

namespace Shared.Data.RealmEntity
{
    using System;
    using Realms.Weaving;
    
    /// <summary>
    /// The preserve attribute keeps every member, since Realm reaches them by name and through
    /// RealmHelper. WovenAttribute ties this class to that helper.
    /// </summary>
    [global::Realms.PreserveAttribute(AllMembers = true)]
	[global::Realms.WovenAttribute(typeof(RealmHelper))]
	public class RouteRealm : global::Realms.RealmObject, global::Shared.Data.Interface.IRealmEntity, global::Shared.Data.Interface.IEntity
	{
        /// <summary>
        /// Primary key. It is stored with the Unique setter, while RouteId below is an ordinary,
        /// non-unique column.
        /// </summary>
        [global::Realms.PrimaryKeyAttribute]
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int Id
        {
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("Id");
                }
                else
                {
                    // Until Id is set on an unmanaged instance, this returns 0.
                    return __primarykey_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __primarykey_backing_store = value;
                    RaisePropertyChanged("Id");
                }
                else
                {
                    // Used only for the key column. Every other integer property uses
                    // SetRealmIntegerValue.
                    SetRealmIntegerValueUnique<int>("Id", value);
                }
            }
        }
        /// <summary>
        /// Backing value of Id before the object is managed. TryGetPrimaryKeyValue reads it through
        /// the Id getter.
        /// </summary>
        private int __primarykey_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public global::System.Nullable<global::System.DateTimeOffset> CreateDate
        {
            get
            {
                // Same split as the other properties. A null date is returned as null on either
                // path.
                if (IsManaged)
                {
                    return GetNullableDateTimeOffsetValue("CreateDate");
                }
                else
                {
                    return __CreateDate_backing_store;
                }
            }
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
        /// Stored with the plain integer setter. Nothing in this class stops several entries from
        /// sharing a RouteId.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int RouteId
        {
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("RouteId");
                }
                else
                {
                    return __RouteId_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __RouteId_backing_store = value;
                    RaisePropertyChanged("RouteId");
                }
                else
                {
                    SetRealmIntegerValue<int>("RouteId", value);
                }
            }
        }
        private int __RouteId_backing_store;

        /// <summary>
        /// Plain string column, null until set. The class does not check its format.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string RouteCode
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("RouteCode");
                }
                else
                {
                    return __RouteCode_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __RouteCode_backing_store = value;
                    RaisePropertyChanged("RouteCode");
                }
                else
                {
                    SetStringValue("RouteCode", value);
                }
            }
        }
        private string __RouteCode_backing_store;

        /// <summary>
        /// One of two parallel name strings. Each is stored on its own, and neither falls back to
        /// the other when null.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string RouteNameVi
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("RouteNameVi");
                }
                else
                {
                    return __RouteNameVi_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __RouteNameVi_backing_store = value;
                    RaisePropertyChanged("RouteNameVi");
                }
                else
                {
                    SetStringValue("RouteNameVi", value);
                }
            }
        }
        private string __RouteNameVi_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string RouteNameEn
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("RouteNameEn");
                }
                else
                {
                    return __RouteNameEn_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __RouteNameEn_backing_store = value;
                    RaisePropertyChanged("RouteNameEn");
                }
                else
                {
                    SetStringValue("RouteNameEn", value);
                }
            }
        }
        private string __RouteNameEn_backing_store;

        /// <summary>
        /// Plain int column. The class does not check that it refers to any other stored object.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int LandmarkId
        {
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("LandmarkId");
                }
                else
                {
                    return __LandmarkId_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __LandmarkId_backing_store = value;
                    RaisePropertyChanged("LandmarkId");
                }
                else
                {
                    SetRealmIntegerValue<int>("LandmarkId", value);
                }
            }
        }
        private int __LandmarkId_backing_store;

        /// <summary>
        /// Stored as given. Nothing here sorts entries by it or keeps the values unique.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int RouteOrder
        {
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("RouteOrder");
                }
                else
                {
                    return __RouteOrder_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __RouteOrder_backing_store = value;
                    RaisePropertyChanged("RouteOrder");
                }
                else
                {
                    SetRealmIntegerValue<int>("RouteOrder", value);
                }
            }
        }
        private int __RouteOrder_backing_store;

        /// <summary>
        /// Plain int column, written like RouteId.
        /// </summary>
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
        /// An unchecked int. The class does not limit which values are allowed.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int RouteType
        {
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("RouteType");
                }
                else
                {
                    return __RouteType_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __RouteType_backing_store = value;
                    RaisePropertyChanged("RouteType");
                }
                else
                {
                    SetRealmIntegerValue<int>("RouteType", value);
                }
            }
        }
        private int __RouteType_backing_store;

        /// <summary>
        /// Raw string with no parsing or validation in this class.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string RouteJson
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("RouteJson");
                }
                else
                {
                    return __RouteJson_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __RouteJson_backing_store = value;
                    RaisePropertyChanged("RouteJson");
                }
                else
                {
                    SetStringValue("RouteJson", value);
                }
            }
        }
        private string __RouteJson_backing_store;

		/// <summary>
		/// Parameterless constructor that RealmHelper.CreateInstance calls.
		/// </summary>
		[global::Realms.PreserveAttribute]
		public RouteRealm() : base()
		{
		}
		
		/// <summary>
		/// Realm's helper for this type. It creates instances, copies backing values into storage,
		/// and supplies the key.
		/// </summary>
		private class RealmHelper : global::Realms.Weaving.IRealmObjectHelper
		{
			public global::Realms.RealmObject CreateInstance()
			{
				return new RouteRealm();
			}
			
			/// <summary>
			/// Assigns each non-key backing field to its property. The write reaches Realm only
			/// after the instance is managed; before that, each assignment just writes the field
			/// back to itself. With skipDefaults true, fields equal to 0 or null are skipped.
			/// </summary>
			[global::Realms.PreserveAttribute]
			public void CopyToRealm(global::Realms.RealmObject instance, bool update, bool skipDefaults)
			{
				// Direct cast, so an instance of any other class throws InvalidCastException.
				var typedInstance = (RouteRealm)instance;
                // Dates are always copied, nulls included, whatever the value of skipDefaults.
                typedInstance.CreateDate = typedInstance.__CreateDate_backing_store;
                typedInstance.UpdateDate = typedInstance.__UpdateDate_backing_store;
                // Example: with skipDefaults true, RouteId 0 leaves the stored RouteId untouched,
                // while RouteId 12 is written as 12.
                if (!skipDefaults || typedInstance.__RouteId_backing_store != default(int))
                {
                    typedInstance.RouteId = typedInstance.__RouteId_backing_store;
                }
                // Strings are skipped only when null; any other value is written.
                if (!skipDefaults || typedInstance.__RouteCode_backing_store != default(string))
                {
                    typedInstance.RouteCode = typedInstance.__RouteCode_backing_store;
                }
                if (!skipDefaults || typedInstance.__RouteNameVi_backing_store != default(string))
                {
                    typedInstance.RouteNameVi = typedInstance.__RouteNameVi_backing_store;
                }
                if (!skipDefaults || typedInstance.__RouteNameEn_backing_store != default(string))
                {
                    typedInstance.RouteNameEn = typedInstance.__RouteNameEn_backing_store;
                }
                if (!skipDefaults || typedInstance.__LandmarkId_backing_store != default(int))
                {
                    typedInstance.LandmarkId = typedInstance.__LandmarkId_backing_store;
                }
                // With skipDefaults true, a RouteOrder of 0 is treated as unset and not copied. A
                // real order of 0 would therefore not overwrite a stored value.
                if (!skipDefaults || typedInstance.__RouteOrder_backing_store != default(int))
                {
                    typedInstance.RouteOrder = typedInstance.__RouteOrder_backing_store;
                }
                if (!skipDefaults || typedInstance.__CompanyId_backing_store != default(int))
                {
                    typedInstance.CompanyId = typedInstance.__CompanyId_backing_store;
                }
                if (!skipDefaults || typedInstance.__RouteType_backing_store != default(int))
                {
                    typedInstance.RouteType = typedInstance.__RouteType_backing_store;
                }
                if (!skipDefaults || typedInstance.__RouteJson_backing_store != default(string))
                {
                    typedInstance.RouteJson = typedInstance.__RouteJson_backing_store;
                }

            }
			
			/// <summary>
			/// Always succeeds, because Id is a non-nullable int.
			/// </summary>
			[global::Realms.PreserveAttribute]
			public bool TryGetPrimaryKeyValue(global::Realms.RealmObject instance, out object value)
			{
				var typedInstance = (RouteRealm)instance;
                // Boxes Id. On an unmanaged instance this comes from the backing field, 0 if Id
                // was never set.
                value = typedInstance.Id;
                return true;
            }

			/// <summary>
			/// Parameterless constructor kept for Realm by the preserve attribute.
			/// </summary>
			[global::Realms.PreserveAttribute]
			public RealmHelper()
			{
			}
		}
	}
}
