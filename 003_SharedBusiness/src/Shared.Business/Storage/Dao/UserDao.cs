/*
 * Keeps a single user record in local storage and converts it to and from the User model. Insert
 * wipes the table before adding, so each insert replaces the stored user, and GetLastOrDefault
 * reads back the last row. NaCode is a JSON string in the row and a Country object in the model.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Realms;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class UserDao
    {
        /// <summary>
        /// Returns the new row's Id, or 0 when the repository returns no row.
        /// </summary>
        public static int Insert(User user)
        {
            BaseRepository.Instance.DeleteAll<UserRealm>();
            var userRealm = BaseRepository.Instance.Add(ModelToData(user));
            return userRealm?.Id ?? 0;
        }

        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<UserRealm>();
        }

        /// <summary>
        /// Any exception while reading or converting the row is swallowed and reported as null, the
        /// same result as an empty table.
        /// </summary>
        public static User GetLastOrDefault()
        {
            try
            {
                var realm = BaseRepository.Instance.All<UserRealm>()?.LastOrDefault();
                return realm is null ? null : DataToModel(realm);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a fresh row from the model and passes it to the repository's Update, returning
        /// whatever that yields.
        /// </summary>
        public static UserRealm Update(this User user)
        {
            var userRealm = ModelToData(user);
            var result = BaseRepository.Instance.Update(userRealm);
            return result;
        }

        /// <summary>
        /// If serializing NaCode throws, the column gets an empty string instead of failing the
        /// whole conversion; DataToModel then reads it back as a null NaCode.
        /// </summary>
        private static UserRealm ModelToData(User model)
        {
            string jsonNaCode;
            try
            {
                jsonNaCode = JsonConvert.SerializeObject(model.NaCode);
            } catch (Exception e) {
                jsonNaCode = string.Empty;
            }
            // RefId is filled from MyRefId, and Gender is stored as the integer value of its enum;
            // DataToModel reverses both.
            return new UserRealm
            {
                Id = model.Id,
                CreateTime = model.CreateTime,
                Phone = model.Phone,
                RefId = model.MyRefId,
                ReferUser = model.ReferUser,
                ReferCode = model.ReferCode,
                ClientId = model.ClientId,
                NaCode = jsonNaCode,
                LiftBanTime = model.LiftBanTime,
                Password = model.Password,
                RefIdTemp = model.RefIdTemp,
                IsActive = model.IsActive,
                IsCheckRule = model.IsCheckRule,
                ProfileImageLocal = model.ProfileImageLocal,
                ProfileImageBase64 = model.ProfileImageBase64,
                Uuid = model.Uuid,
                Email = model.Email,
                Name = model.Name,
                Address = model.Address,
                Gender = (int)model.Gender,
                DateOfBirth = model.DateOfBirth,
                State = model.State,
            };
        }

        private static User DataToModel(UserRealm data)
        {
            // A NaCode that cannot be parsed gives null instead of an exception, so one bad column
            // does not stop the user from loading.
            Country naCode;
            try
            {
                naCode = JsonConvert.DeserializeObject<Country>(data.NaCode);
            } catch (Exception e) {
                naCode = null;
            }
            return new User
            {
                Id = data.Id,
                CreateTime = data.CreateTime,
                Phone = data.Phone,
                MyRefId = data.RefId,
                ReferUser = data.ReferUser,
                ReferCode = data.ReferCode,
                ClientId = data.ClientId,
                NaCode = naCode,
                LiftBanTime = data.LiftBanTime,
                Password = data.Password,
                RefIdTemp = data.RefIdTemp,
                IsActive = data.IsActive,
                IsCheckRule = data.IsCheckRule,
                ProfileImageLocal = data.ProfileImageLocal,
                ProfileImageBase64 = data.ProfileImageBase64,
                Uuid = data.Uuid,
                Email = data.Email,
                Name = data.Name,
                Address = data.Address,
                Gender = (Connect.Controller.Account.Model.GenderEnum)data.Gender,
                DateOfBirth = data.DateOfBirth,
                State = data.State
            };
        }

    }
}
