/*
 * Defines a user record stored by Realm, where each public get/set property becomes a persisted
 * field and Id is the primary key. Nullable DateTimeOffset fields can stay unset, while the int,
 * long, bool and double fields hold their type defaults until assigned.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// Preserve with AllMembers set asks the linker to keep every member, so properties with no
    /// direct callers are not stripped from the build.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class UserRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm holds at most one UserRealm per Id, so a new object needs an Id that no stored
        /// UserRealm has.
        /// </summary>
        [PrimaryKey]
        [Preserve]
        public int Id { get; set; }
        [Preserve]
        public DateTimeOffset? CreateDate { get; set; }
        [Preserve]
        public DateTimeOffset? UpdateDate { get; set; }
        [Preserve]
        public string Phone { get; set; }
        [Preserve]
        public string Email { get; set; }
        [Preserve]
        public string Name { get; set; }
        [Preserve]
        public string Address { get; set; }
        [Preserve]
        public string ClientId { get; set; }
        [Preserve]
        public string NaCode { get; set; }
        [Preserve]
        public long LiftBanTime { get; set; }
        [Preserve]
        public string Password { get; set; }
        [Preserve]
        public string RefId { get; set; }
        [Preserve]
        public string ReferUser { get; set; }

        [Preserve]
        public string ReferCode { get; set; }

        [Preserve]
        public string RefIdTemp { get; set; }

        [Preserve]
        public bool IsActive { get; set; }
        [Preserve]
        public long CreateTime { get; set; }
        [Preserve]
        public bool IsCheckRule { get; set; }
        [Preserve]
        public string ProfileImageLocal { get; set; }
        [Preserve]
        public string ProfileImageBase64 { get; set; }
        [Preserve]
        public string Uuid { get; set; }
        [Preserve]
        public int Gender { get; set; }
        [Preserve]
        public double DateOfBirth { get; set; }
        [Preserve]
        public int State { get; set; }

    }
}
