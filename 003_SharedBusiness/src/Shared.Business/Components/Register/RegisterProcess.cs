/*
 * Registers or signs in a customer by building a request from a User (or a phone number) plus
 * device details, sending it through a controller chain, and turning the server's result code into
 * a user-facing message and a filled User for the caller's callback. The cached register uuid is
 * shared by every path: registration creates it once when empty, and sign-in overwrites it with
 * the server's key. Registration completions fill the session user, or a fresh one when none
 * exists, without touching the database; UpdateUserInDatabase does that write. Sign-in completions
 * build a new User, insert it and make it the session user. Transport errors only show a toast,
 * and the caller's callback is not invoked.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Xamarin.Essentials;
using DeviceInfo = Xamarin.Essentials.DeviceInfo;

namespace Shared.Business.Components.Register
{
    /// <summary>
    /// Tiến trình đăng ký tài khoản
    /// </summary>
    public static class RegisterProcess
    {
        /// <summary>
        /// Mã quốc gia là VN
        /// </summary>
        public const string CountryCode = "84";
        
        /// <summary>
        /// Thực hiện đăng ký V2
        /// </summary>
        /// <param name="isChecked">Trạng thái check vào validate điều kiện rule</param>
        public static async Task DoRegisterV2(User newUser, bool isChecked, 
            Action<RegisterCode, string, User> action)
        {
            // Reuses the cached uuid so repeated attempts send the same value; only when it is
            // null or empty is a new 36-character GUID string generated and cached for later calls
            // of any register version.
            var uuid = SharedCache.RegisterUuid;
            if (string.IsNullOrEmpty(uuid)) // Tạo ra device key nếu cần thiết
            {
                var guidKey = Guid.NewGuid();
                uuid = guidKey.ToString();
                SharedCache.RegisterUuid = uuid;
            }

            // Only the second element of the device-key tuple is sent, as the IMEI; the first
            // element is discarded.
            var oldKey = NativeHelperService.Current.GetDeviceKey().Item2;

            // Mixes user-entered fields with device details read at call time; the country code is
            // always the constant "84".
            var request = new RegisterRequestV2
            {
                Language = (short)SessionStore.Current.Language,
                PhoneNumber = newUser.Phone,
                Name = newUser.Name,
                Email = newUser.Email,
                Reference = newUser.ReferCode,
                Address = newUser.Address,
                CountryCode = CountryCode,
                IMEI = oldKey,
                Mrs = newUser.Mrs,
                Uuid = uuid,
                Model = DeviceInfo.Model,
                Manufacture = DeviceInfo.Manufacturer,
                VersionRelease = DeviceInfo.VersionString,
                NetworkOperatorName = NativeHelperService.Current.GetNetworkOperatorName(),
                Device = DeviceInfo.Name
            };
            // IsWaiting, then OnSubscribe sends the request; failures go to the RegisterResponse
            // overload of RegisterError, and success goes to RegisterCompleteV2 with the caller's
            // isChecked flag.
            await new RegisterV2Controller()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError(RegisterError)
                .OnComplete(response => RegisterCompleteV2(request, response, isChecked, action));
        }
        
        /// <summary>
        /// Thực hiện đăng ký V3
        /// </summary>
        public static async Task DoRegisterV3(User newUser, Action<RegisterCode, string, User> action)
        {
            // Same uuid rule as V2, so V2, V3 and V5 all share one cached value.
            var uuid = SharedCache.RegisterUuid;
            if (string.IsNullOrEmpty(uuid)) // Tạo ra device key nếu cần thiết
            {
                var guidKey = Guid.NewGuid();
                uuid = guidKey.ToString();
                SharedCache.RegisterUuid = uuid;
            }
            
            var request = new RegisterV3Request
            {
                Language = (short)SessionStore.Current.Language,
                Phone = newUser.Phone,
                Name = newUser.Name,
                Email = newUser.Email,
                Reference = newUser.ReferCode,
                DateOfBirth = newUser.DateOfBirth,
                Gender = newUser.Gender,
                Address = newUser.Address,
                Mrs = newUser.Mrs,
                Uuid = uuid,
                Model = DeviceInfo.Model,
                Manufacture = DeviceInfo.Manufacturer,
                VersionRelease = DeviceInfo.VersionString,
                NetworkOperatorName = NativeHelperService.Current.GetNetworkOperatorName(),
                Device = DeviceInfo.Name,
                Imei = NativeHelperService.Current.GetDeviceKey().Item2,
                CountryCode = CountryCode
            };
            // V3 passes true for isCheck, so users filled by this path always have IsCheckRule
            // set; failures resolve to the HttpResponse<RegisterV3Response> overload of
            // RegisterError.
            await new RegisterV3Controller()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError(RegisterError)
                .OnComplete(response => RegisterCompleteV3(request, response, true, action));
        }

        /// <summary>
        /// Hàm thực hiện đăng ký (V5)
        /// </summary>
        public static async Task DoRegisterV5(User newUser, Action<RegisterV5Response, string, User> action, ActionCommandType commandType = ActionCommandType.Add)
        {
            var uuid = SharedCache.RegisterUuid;
            if (string.IsNullOrEmpty(uuid)) // Tạo ra device key nếu cần thiết
            {
                var guidKey = Guid.NewGuid();
                uuid = guidKey.ToString();
                SharedCache.RegisterUuid = uuid;
            }
            
            // V5 adds the command type (Add unless the caller chooses otherwise) and the password,
            // and sends no address.
            var v5Request = new RegisterV5Request
            {
                Language = (short)SessionStore.Current.Language,
                Phone = newUser.Phone,
                Name = newUser.Name,
                Email = newUser.Email,
                Reference = newUser.ReferCode,
                DateOfBirth = newUser.DateOfBirth,
                Gender = newUser.Gender,
                Mrs = newUser.Mrs,
                ActionCommandType = commandType,
                Uuid = uuid,
                Model = DeviceInfo.Model,
                Manufacture = DeviceInfo.Manufacturer,
                VersionRelease = DeviceInfo.VersionString,
                NetworkOperatorName = NativeHelperService.Current.GetNetworkOperatorName(),
                Device = DeviceInfo.Name,
                Imei = NativeHelperService.Current.GetDeviceKey().Item2,
                CountryCode = CountryCode,
                Password = newUser.Password
            };
            // The V5 callback receives the whole RegisterV5Response rather than just a code, so
            // callers can read extra fields from it.
            await new RegisterV5Controller()
                .IsWaiting()
                .OnSubscribe(v5Request)
                .OnError((code, response) =>
                {
                    // Same fallback as OnError: a null, empty or whitespace-only server message is
                    // replaced by the not-connected text.
                    Toast.Show(!string.IsNullOrWhiteSpace(response?.Message) ? response.Message : Strings.NotConnectedServer);
                })
                .OnComplete(response => RegisterCompleteV5(v5Request, response, true, action));
        }

        /// <summary>
        /// Thực hiện đăng nhập
        /// </summary>
        public static async Task DoSignIn(string phoneNumber, Action<RegisterCode, string, User> action)
        {
            // Chooses the sign-in version by exact, case-sensitive comparison with "CustLoginV3";
            // any other configured value, including null, falls through to V1.
            if (ConfigParam.GetHttpMethodConfig().CustLogin == "CustLoginV3")
            {
                await DoSignInV3(phoneNumber, action);
            }
            else
            {
                await DoSignInV1(phoneNumber, action);
            }
        }

        /// <summary>
        /// Thực hiện đăng nhập V1
        /// </summary>
        public static async Task DoSignInV1(string phoneNumber, Action<RegisterCode, string, User> action)
        {
            // V1 sends only the phone number; the result code, profile fields and uuid all come
            // back in the response.
            var request = new SignInRequest {PhoneNumber = phoneNumber};
            await new CustLoginController()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError(SignInError)
                .OnComplete(response =>
                {
                    SignInComplete(request, response, action);
                });
        }

        /// <summary>
        /// Thực hiện đăng nhập V3
        /// </summary>
        public static async Task DoSignInV3(string phoneNumber, Action<RegisterCode, string, User> action)
        {
            // V3 request field is Phone rather than PhoneNumber as in V1.
            var request = new CustLoginV3Request {Phone = phoneNumber};
            await new CustLoginV3Controller()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError((code, response) =>
                {
                    // Reuses OnError directly; the error code is passed along but not used there.
                    OnError(code, response?.Message);
                })
                .OnComplete(response =>
                {
                    SignInV3Complete(request, response, action);
                });
        }
        
        /// <summary> Call back trường hợp lỗi </summary>
        private static void RegisterError(ErrorCode errorCode, RegisterResponse response)
        {
            // Two RegisterError overloads exist so each controller's OnError picks the one
            // matching its response type; both reduce to the message text.
            OnError(errorCode, response?.Message);
        }
        
        /// <summary> Call back trường hợp lỗi </summary>
        private static void RegisterError(ErrorCode errorCode, HttpResponse<RegisterV3Response> response)
        {
            OnError(errorCode, response?.Message);
        }

        /// <summary> Call back trường hợp lỗi </summary>
        private static void SignInError(ErrorCode errorCode, SignInResponse response)
        {
            OnError(errorCode, response?.Message);
        }
        
        /// <summary> Call back trường hợp lỗi </summary>
        private static void OnError(ErrorCode errorCode, string message)
        {
            // The error code is ignored; only the message decides what is shown, with the
            // not-connected string as fallback.
            Toast.Show(!string.IsNullOrWhiteSpace(message) ? message : Strings.NotConnectedServer);
        }
        
        /// <summary> Call back trường hợp hoàn thành (V2) </summary>
        private static void RegisterCompleteV2(RegisterRequestV2 request, RegisterResponse response, bool isCheck, Action<RegisterCode, string, User> action)
        {
            // The numeric code is cast to RegisterCode; a value outside the enum reaches the
            // default branch and then ProcessFailState's unknown-code text.
            var code = (RegisterCode)response.Code;
            var serverTime = response.Time;

            string message;
            // On failure the callback gets this empty User rather than null, so callers can read
            // its fields without a null check.
            var oldUser = new User();
            switch (code)
            {
                // First and Success update the user the same way; they differ only in the message,
                // first send versus resend.
                case RegisterCode.First:
                    message = Strings.UserRegisterMessageOne;
                    oldUser = UpdateSessionUserV2(request, response, isCheck);
                    break;
                case RegisterCode.Success:
                    message = Strings.UserRegisterMessageResend;
                    oldUser = UpdateSessionUserV2(request, response, isCheck);
                    break;
                default:
                    message = ProcessFailState(code, serverTime, response.Message);
                    break;
            }

            // The callback is optional; with null the session user is still filled but nobody is
            // told the result.
            action?.Invoke(code, message, oldUser);
        }

        /// <summary>
        /// Hàm cập nhật thông tin user hiện tại
        /// </summary>
        private static User UpdateSessionUserV2(RegisterRequestV2 request, RegisterResponse response, bool isCheck)
        {
            // Starting from the session user keeps fields not set here, such as Id, so a later
            // UpdateUserInDatabase updates the existing row instead of inserting. MyRefId is the
            // server's reference, while RefIdTemp keeps the code the user typed. CreateTime and
            // LiftBanTime are both set to the current time in milliseconds.
            var oldUser = SessionStore.User ?? new User();
            oldUser.Phone = request.PhoneNumber;
            oldUser.Name = request.Name;
            oldUser.Address = request.Address;
            oldUser.Email = request.Email;
            oldUser.MyRefId = response.Reference;
            oldUser.RefIdTemp = request.Reference;
            oldUser.IsActive = true;
            oldUser.CreateTime = DateTime.Now.CurrentMillis();
            oldUser.Uuid = request.Uuid;
            oldUser.IsCheckRule = isCheck;
            oldUser.LiftBanTime = DateTime.Now.CurrentMillis();

            return oldUser;
        }
        
        /// <summary> Call back trường hợp hoàn thành (V3) </summary>
        private static void RegisterCompleteV3(RegisterV3Request v3Request, RegisterV3Response response, bool isCheck, Action<RegisterCode, string, User> action)
        {
            // Mirrors RegisterCompleteV2 for the V3 response type.
            var code = (RegisterCode)response.Code;
            var serverTime = response.Time;

            string message;
            var oldUser = new User();
            switch (code)
            {
                case RegisterCode.First:
                    message = Strings.UserRegisterMessageOne;
                    oldUser = UpdateSessionUserV3(v3Request, response, isCheck);
                    break;
                case RegisterCode.Success:
                    message = Strings.UserRegisterMessageResend;
                    oldUser = UpdateSessionUserV3(v3Request, response, isCheck);
                    break;
                default:
                    message = ProcessFailState(code, serverTime, response.Message);
                    break;
            }

            action?.Invoke(code, message, oldUser);
        }

        /// <summary>
        /// Hàm cập nhật thông tin user hiện tại
        /// </summary>
        private static User UpdateSessionUserV3(RegisterV3Request v3Request, RegisterV3Response response, bool isCheck)
        {
            // Unlike V2, this path sets gender and date of birth and leaves the address untouched.
            var oldUser = SessionStore.User ?? new User();
            oldUser.Phone = v3Request.Phone;
            oldUser.Name = v3Request.Name;
            oldUser.Email = v3Request.Email;
            oldUser.MyRefId = response.Reference;
            oldUser.RefIdTemp = v3Request.Reference;
            oldUser.Gender = v3Request.Gender;
            oldUser.DateOfBirth = v3Request.DateOfBirth;
            oldUser.IsActive = true;
            oldUser.CreateTime = DateTime.Now.CurrentMillis();
            oldUser.Uuid = v3Request.Uuid;
            oldUser.IsCheckRule = isCheck;
            oldUser.LiftBanTime = DateTime.Now.CurrentMillis();

            return oldUser;
        }

        /// <summary>
        /// Hàm cập nhật thông tin user hiện tại (V5)
        /// </summary>
        private static User UpdateSessionUserV5(RegisterV5Request v5Request, RegisterV5Response response, bool isCheck)
        {
            // V5 also copies the referrer user and referral code from the response, and takes
            // MyRefId from RefId.
            var oldUser = SessionStore.User ?? new User();
            oldUser.Phone = v5Request.Phone;
            oldUser.Name = v5Request.Name;
            oldUser.Email = v5Request.Email;
            oldUser.MyRefId = response.RefId;
            oldUser.RefIdTemp = v5Request.Reference;
            oldUser.Gender = v5Request.Gender;
            oldUser.DateOfBirth = v5Request.DateOfBirth;
            oldUser.IsActive = true;
            oldUser.CreateTime = DateTime.Now.CurrentMillis();
            oldUser.Uuid = v5Request.Uuid;
            oldUser.IsCheckRule = isCheck;
            oldUser.LiftBanTime = DateTime.Now.CurrentMillis();
            oldUser.ReferUser = response.ReferUser;
            oldUser.ReferCode = response.ReferCode;
            
            return oldUser;
        }

        /// <summary> Call back trường hợp hoàn thành (V5) </summary>
        private static void RegisterCompleteV5(RegisterV5Request v5Request, RegisterV5Response response, bool isCheck, Action<RegisterV5Response, string, User> action)
        {
            // Unlike V2 and V3, the fallback is the current session user, so on failure the
            // callback receives that user (or an empty one) instead of always an empty User.
            string message;
            var oldUser = SessionStore.User ?? new User();

            // The V5 code is already a RegisterCode, so no cast is needed.
            switch (response.Code)
            {
                case RegisterCode.First:
                    message = Strings.UserRegisterMessageOne;
                    oldUser = UpdateSessionUserV5(v5Request, response, isCheck);
                    break;
                case RegisterCode.Success:
                    message = Strings.UserRegisterMessageResend;
                    oldUser = UpdateSessionUserV5(v5Request, response, isCheck);
                    break;
                // An existing account is handled like success: the session user is filled and the
                // message says the account already has a reference.
                case RegisterCode.AccountExist:
                    message = Strings.AccountAlreadyHaveRefId;
                    oldUser = UpdateSessionUserV5(v5Request, response, isCheck);
                    break;
                default:
                    message = ProcessFailState(response.Code, response.Time, response.Message);
                    break;
            }
            action?.Invoke(response, message, oldUser);
        }

        /// <summary>
        /// Hàm cập nhật vào db
        /// </summary>
        public static void UpdateUserInDatabase(User user, ActionCommandType type = ActionCommandType.Update)
        {
            // Update runs only when the user already has a positive Id and the type is Update. For
            // example, Id 0 with Update inserts, and Id 5 with Add also inserts and takes the new
            // id.
            if (user.Id > 0 && type == ActionCommandType.Update)
                UserDao.Update(user);
            else
                user.Id = UserDao.Insert(user);

            // The session user is replaced in both branches, so after this call the session holds
            // the object just written.
            SessionStore.User = user;
        }

        /// <summary> Call back trường hợp hoàn thành </summary>
        private static void SignInComplete(SignInRequest request, SignInResponse response, Action<RegisterCode, string, User> action)
        {
            var code = (RegisterCode) response.Code;
            var serverTime = response.Time;
            
            // The server's uuid replaces the cached one for every result code, before the code is
            // checked.
            SharedCache.RegisterUuid = response.Uuid;
            
            string message;
            // Sign-in builds a fresh User instead of starting from the session user, and both
            // success codes insert a new row and never update one.
            var oldUser = new User();
            switch (code)
            {
                // Name, address, email and reference come from the server, and the server's
                // reference fills both MyRefId and RefIdTemp.
                case RegisterCode.First:
                    message = Strings.UserRegisterMessageOne;
                    oldUser.Phone = request.PhoneNumber;
                    oldUser.Name = response.Name;
                    oldUser.Address = response.Address;
                    oldUser.Email = response.Email;
                    oldUser.MyRefId = response.Reference;
                    oldUser.RefIdTemp = response.Reference;
                    oldUser.IsActive = true;
                    oldUser.CreateTime = DateTime.Now.CurrentMillis();
                    oldUser.Uuid = response.Uuid;
                    oldUser.IsCheckRule = true;
                    oldUser.LiftBanTime = DateTime.Now.CurrentMillis();

                    oldUser.Id = UserDao.Insert(oldUser);
                    SessionStore.User = oldUser;
                    break;
                case RegisterCode.Success:
                    message = Strings.UserRegisterMessageResend;
                    oldUser.Phone = request.PhoneNumber;
                    oldUser.Name = response.Name;
                    oldUser.Address = response.Address;
                    oldUser.Email = response.Email;
                    oldUser.MyRefId = response.Reference;
                    oldUser.RefIdTemp = response.Reference;
                    oldUser.IsActive = true;
                    oldUser.CreateTime = DateTime.Now.CurrentMillis();
                    oldUser.Uuid = response.Uuid;
                    oldUser.IsCheckRule = true;
                    
                    oldUser.Id = UserDao.Insert(oldUser);
                    SessionStore.User = oldUser;
                    break;
                default:
                    // Failure codes leave the session user unchanged and return the empty User
                    // with the mapped message.
                    message = ProcessFailState(code, serverTime, response.Message);
                    break;
            }

            action?.Invoke(code, message, oldUser);
        }

        /// <summary> Call back trường hợp hoàn thành V3</summary>
        private static void SignInV3Complete(CustLoginV3Request request, CustLoginV3Response response, Action<RegisterCode, string, User> action)
        {
            // In V3 the server's random key is both the cached register uuid and the Uuid stored
            // on the user.
            SharedCache.RegisterUuid = response.RandomKey;
            
            string message;
            var oldUser = new User();
            // The V3 response carries the code as a RegisterCode already, so it is switched on
            // directly.
            switch (response.Code)
            {
                case RegisterCode.First:
                    message = Strings.UserRegisterMessageOne;
                    oldUser.Phone = request.Phone;
                    oldUser.Name = response.Name;
                    oldUser.Address = response.Address;
                    oldUser.Email = response.Email;
                    oldUser.MyRefId = response.RefId;
                    oldUser.RefIdTemp = response.RefId;
                    oldUser.IsActive = true;
                    oldUser.CreateTime = DateTime.Now.CurrentMillis();
                    oldUser.Uuid = response.RandomKey;
                    oldUser.IsCheckRule = true;
                    oldUser.LiftBanTime = DateTime.Now.CurrentMillis();
                    oldUser.ReferCode = response.ReferCode;
                    oldUser.ReferUser = response.ReferUser;
                    oldUser.LiftBanTime = DateTime.Now.CurrentMillis();

                    // V3 also restores date of birth, gender and referral data from the server,
                    // which V1 does not.
                    oldUser.DateOfBirth = response.DateOfBirth;
                    oldUser.Gender = response.Gender;

                    oldUser.Id = UserDao.Insert(oldUser);
                    SessionStore.User = oldUser;
                    break;
                case RegisterCode.Success:
                    message = Strings.UserRegisterMessageResend;
                    oldUser.Phone = request.Phone;
                    oldUser.Name = response.Name;
                    oldUser.Address = response.Address;
                    oldUser.Email = response.Email;
                    oldUser.MyRefId = response.RefId;
                    oldUser.RefIdTemp = response.RefId;
                    oldUser.IsActive = true; 
                    oldUser.CreateTime = DateTime.Now.CurrentMillis();
                    oldUser.Uuid = response.RandomKey;
                    oldUser.IsCheckRule = true;

                    oldUser.ReferCode = response.ReferCode;
                    oldUser.ReferUser = response.ReferUser;

                    oldUser.DateOfBirth = response.DateOfBirth;
                    oldUser.Gender = response.Gender;
                    
                    oldUser.Id = UserDao.Insert(oldUser);
                    SessionStore.User = oldUser;
                    break;
                default:
                    // V3 passes BanToDate as the lock time, where the other completions pass the
                    // response Time.
                    message = ProcessFailState(response.Code, response.BanToDate, response.Message);
                    break;
            }

            // The code passed to the callback is the server's own value, unchanged.
            action?.Invoke(response.Code, message, oldUser);
        }

        /// <summary>
        /// Hàm kiểm tra thời gian khóa tài khoản
        /// <= 0: trả về true
        /// > 0: trả về false
        /// </summary>
        private static bool IsBan(long time)
        {
            // Returns true when there is no positive time to show; ProcessFailState then uses the
            // plain message. For example, 0 gives true and a plain message, while a positive time
            // gives false and adds the converted duration.
            return time <= 0;
        }

        /// <summary>
        /// Xử lý thông tin trả về khi đăng ký thất bại
        /// </summary>
        private static string ProcessFailState(RegisterCode code, long serverTime, string serverMsg)
        {
            // Maps failure codes to messages. Success-type codes are not listed, so they would get
            // the unknown-code text, but callers route them away before calling this.
            switch (code)
            {
                // Locked and AccountNeedLock give identical text: the base message, plus a space
                // and the converted duration when the time is positive.
                case RegisterCode.Locked:
                    return IsBan(serverTime)
                        ? Strings.UserRegisterMessageFour
                        : Strings.UserRegisterMessageFour + " " + RegisterUtils.ConvertRuleViolenceTime(serverTime);
                case RegisterCode.AccountNeedLock:
                    return IsBan(serverTime)
                        ? Strings.UserRegisterMessageFour
                        : Strings.UserRegisterMessageFour + " " + RegisterUtils.ConvertRuleViolenceTime(serverTime);
                case RegisterCode.VerifyFail:
                    return Strings.UserRegisterMessageFive;
                case RegisterCode.RegisterFail:
                    return Strings.UserRegisterMessageSix;
                case RegisterCode.NotActive:
                    return Strings.UserRegisterMessageSevent;
                case RegisterCode.AddressInValid:
                    // The server's message wins when it is present; otherwise the text is
                    // formatted with the hotline number read from config.
                    return string.IsNullOrEmpty(serverMsg) ? string.Format(Strings.UserCreateMessageEight, ConfigParam.GetString("FEEDBACK_HOTLINE"))
                        : serverMsg;
                case RegisterCode.UserLocked:
                    // UserLocked uses its own pair of strings, and the duration is inserted
                    // through Formats into the sub-message instead of being appended.
                    return IsBan(serverTime)
                        ? Strings.UserCreateMessageNine
                        : Strings.UserCreateMessageNineSub.Formats(RegisterUtils.ConvertRuleViolenceTime(serverTime));
                case RegisterCode.ReferFail:
                    return Strings.WrongReferenceCode;
                case RegisterCode.NotExist:
                    return Strings.UserRegisterNotExistPhone;
                default:
                    // Any code not listed above, including values outside the enum, gets the
                    // generic unknown-code text.
                    return Strings.RegisterCodeUnknown;
            }
        }
    }
}
