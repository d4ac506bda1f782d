/*
 * Maps a rating or feedback note onto a Realm object whose properties switch on IsManaged. While
 * unmanaged, each property uses a private backing field and raises PropertyChanged on set; once
 * managed, it reads and writes the stored column under the property's name. The nested RealmHelper
 * creates instances, copies the backing fields into storage through the setters when the object is
 * added, and supplies Id as the primary key.
 */
#nullable disable

namespace Shared.Data.RealmEntity
{
    using System;
    using Realms.Weaving;
    
    /// <summary>
    /// The preserve attribute keeps all members reachable, because Realm uses them by name and
    /// through RealmHelper. WovenAttribute names RealmHelper as this type's helper.
    /// </summary>
    [global::Realms.PreserveAttribute(AllMembers = true)]
	[global::Realms.WovenAttribute(typeof(RealmHelper))]
	public class RateNoteRealm : global::Realms.RealmObject, global::Shared.Data.Interface.IRealmEntity, global::Shared.Data.Interface.IEntity
	{
        /// <summary>
        /// Primary key. A managed write uses the Unique integer setter; an unmanaged one only sets
        /// the backing field.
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
                    // An unmanaged instance reports 0 here until Id is assigned.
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
                    // Only the key uses the Unique setter. Every other integer column below is
                    // written with SetRealmIntegerValue.
                    SetRealmIntegerValueUnique<int>("Id", value);
                }
            }
        }
        private int __primarykey_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public global::System.Nullable<global::System.DateTimeOffset> CreateDate
        {
            get
            {
                // Nullable dates follow the same managed or unmanaged split; a null value is kept
                // as null on either path.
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

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int FeedbackTypeId
        {
            // Plain int column. The class does not check the value against any list of types.
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("FeedbackTypeId");
                }
                else
                {
                    return __FeedbackTypeId_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __FeedbackTypeId_backing_store = value;
                    RaisePropertyChanged("FeedbackTypeId");
                }
                else
                {
                    SetRealmIntegerValue<int>("FeedbackTypeId", value);
                }
            }
        }
        private int __FeedbackTypeId_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string NameVi
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("NameVi");
                }
                else
                {
                    return __NameVi_backing_store;
                }
            }
            // Unmanaged writes raise PropertyChanged with the property name; managed writes go to
            // the column with the same name.
            set
            {
                if (!IsManaged)
                {
                    __NameVi_backing_store = value;
                    RaisePropertyChanged("NameVi");
                }
                else
                {
                    SetStringValue("NameVi", value);
                }
            }
        }
        private string __NameVi_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string NameEn
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("NameEn");
                }
                else
                {
                    return __NameEn_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __NameEn_backing_store = value;
                    RaisePropertyChanged("NameEn");
                }
                else
                {
                    SetStringValue("NameEn", value);
                }
            }
        }
        private string __NameEn_backing_store;

        /// <summary>
        /// Stored as an ordinary string; the class does not check its format.
        /// </summary>
        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string ImageLink
        {
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("ImageLink");
                }
                else
                {
                    return __ImageLink_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __ImageLink_backing_store = value;
                    RaisePropertyChanged("ImageLink");
                }
                else
                {
                    SetStringValue("ImageLink", value);
                }
            }
        }
        private string __ImageLink_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int LikeDislike
        {
            // Plain int column. The class sets no allowed range or sign for it.
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("LikeDislike");
                }
                else
                {
                    return __LikeDislike_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __LikeDislike_backing_store = value;
                    RaisePropertyChanged("LikeDislike");
                }
                else
                {
                    SetRealmIntegerValue<int>("LikeDislike", value);
                }
            }
        }
        private int __LikeDislike_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public int Rating
        {
            // Like LikeDislike, an unchecked int. Any value, including negatives, is stored as
            // given.
            get
            {
                if (IsManaged)
                {
                    return (int)GetRealmIntegerValue<int>("Rating");
                }
                else
                {
                    return __Rating_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __Rating_backing_store = value;
                    RaisePropertyChanged("Rating");
                }
                else
                {
                    SetRealmIntegerValue<int>("Rating", value);
                }
            }
        }
        private int __Rating_backing_store;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute()]
        public string ExtendJson
        {
            // Free-form string held as is; nothing here parses it as JSON.
            get
            {
                if (IsManaged)
                {
                    return GetStringValue("ExtendJson");
                }
                else
                {
                    return __ExtendJson_backing_store;
                }
            }
            set
            {
                if (!IsManaged)
                {
                    __ExtendJson_backing_store = value;
                    RaisePropertyChanged("ExtendJson");
                }
                else
                {
                    SetStringValue("ExtendJson", value);
                }
            }
        }
        private string __ExtendJson_backing_store;

		/// <summary>
		/// Parameterless constructor used by RealmHelper.CreateInstance to build new unmanaged
		/// instances.
		/// </summary>
		[global::Realms.PreserveAttribute]
		public RateNoteRealm() : base()
		{
		}
		
		/// <summary>
		/// Realm's helper for this type: it creates instances, copies unmanaged values into
		/// storage, and reports the primary key.
		/// </summary>
		private class RealmHelper : global::Realms.Weaving.IRealmObjectHelper
		{
			public global::Realms.RealmObject CreateInstance()
			{
				return new RateNoteRealm();
			}
			
			/// <summary>
			/// Copies each non-key backing field through its setter, which stores the value only
			/// once the instance is managed. When skipDefaults is true, fields still at 0 or null
			/// are left out, and the stored columns keep their values.
			/// </summary>
			[global::Realms.PreserveAttribute]
			public void CopyToRealm(global::Realms.RealmObject instance, bool update, bool skipDefaults)
			{
				var typedInstance = (RateNoteRealm)instance;
                // Both dates are copied with no default check, so a null date is written even when
                // skipDefaults is true.
                typedInstance.CreateDate = typedInstance.__CreateDate_backing_store;
                typedInstance.UpdateDate = typedInstance.__UpdateDate_backing_store;
                // Example: with skipDefaults true, FeedbackTypeId 0 is skipped, while
                // FeedbackTypeId 3 is written as 3.
                if (!skipDefaults || typedInstance.__FeedbackTypeId_backing_store != default(int))
                {
                    typedInstance.FeedbackTypeId = typedInstance.__FeedbackTypeId_backing_store;
                }
                // For string fields only null counts as the default. Any non-null text is copied,
                // even when skipDefaults is true.
                if (!skipDefaults || typedInstance.__NameVi_backing_store != default(string))
                {
                    typedInstance.NameVi = typedInstance.__NameVi_backing_store;
                }
                if (!skipDefaults || typedInstance.__NameEn_backing_store != default(string))
                {
                    typedInstance.NameEn = typedInstance.__NameEn_backing_store;
                }
                if (!skipDefaults || typedInstance.__ImageLink_backing_store != default(string))
                {
                    typedInstance.ImageLink = typedInstance.__ImageLink_backing_store;
                }
                if (!skipDefaults || typedInstance.__LikeDislike_backing_store != default(int))
                {
                    typedInstance.LikeDislike = typedInstance.__LikeDislike_backing_store;
                }
                // With skipDefaults true, a Rating of 0 is never written. A stored nonzero Rating
                // therefore stays in place rather than being reset to 0.
                if (!skipDefaults || typedInstance.__Rating_backing_store != default(int))
                {
                    typedInstance.Rating = typedInstance.__Rating_backing_store;
                }
                if (!skipDefaults || typedInstance.__ExtendJson_backing_store != default(string))
                {
                    typedInstance.ExtendJson = typedInstance.__ExtendJson_backing_store;
                }

            }
			
			/// <summary>
			/// Always returns true and boxes Id, which is read from the backing field while
			/// unmanaged.
			/// </summary>
			[global::Realms.PreserveAttribute]
			public bool TryGetPrimaryKeyValue(global::Realms.RealmObject instance, out object value)
			{
				var typedInstance = (RateNoteRealm)instance;
                value = typedInstance.Id;
                return true;
            }

			/// <summary>
			/// Parameterless constructor kept by the preserve attribute for Realm to use.
			/// </summary>
			[global::Realms.PreserveAttribute]
			public RealmHelper()
			{
			}
		}
	}
}
