/*
 * Realm-stored record of an address: its name, latitude and longitude, formatted text, integer
 * type and a usage counter. It is keyed by an integer Id primary key and carries optional creation
 * and update times.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    public class AddressHistoryRealm : RealmObject, IRealmEntity, IEntity
    {
        [PrimaryKey]
        public int Id { get; set; }

        public DateTimeOffset? CreateDate { get; set; }

        public DateTimeOffset? UpdateDate { get; set; }

        public string AddressName { get; set; }

        public float AddressLatitude { get; set; }

        public float AddressLongitude { get; set; }

        public string FormatAddress { get; set; }

        public int AddressType { get; set; }

        public int UsedCount { get; set; }
    }
}
