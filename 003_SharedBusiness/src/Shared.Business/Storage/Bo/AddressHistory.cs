/*
 * Plain data for one address the user has used or saved: its name, formatted text, coordinates,
 * type and a use count, plus the Id and creation and update dates it carries as an IRealmEntity.
 */
using System;
using Shared.Data.Interface;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Địa chỉ đã dùng / yêu thích (AddressHistoryDao maps it from AddressHistoryRealm)
    /// </summary>
    public class AddressHistory : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public string AddressName { get; set; }
        public float AddressLatitude { get; set; }
        public float AddressLongitude { get; set; }
        public string FormatAddress { get; set; }
        public AddressHistoryType AddressType { get; set; }
        /// <summary>
        /// A counter of how often the address has been picked.
        /// </summary>
        public int UsedCount { get; set; }
    }
}
