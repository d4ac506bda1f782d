// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Connect.Http;

namespace BelroZo.Server
{
    /// <summary>
    /// Customers: sign-in by phone (a number with no account is told to register), registration, a 4-digit SMS code
    /// per request (printed to the log), validation of the code giving the session password, profile, logout, delete.
    /// </summary>
    public static class Accounts
    {
        public static void Register(Api api, ServerState s)
        {
            api.On(Api.Route<CustLoginController>(), (SignInRequest r) =>
            {
                var c = SignIn(s, r.PhoneNumber, out var code);
                return new SignInResponse
                {
                    Code = (int)code, Time = ServerState.Now, Message = Message(code), Uuid = c?.Uuid,
                    Name = c?.Name, Address = c?.Address, Email = c?.Email, Reference = c?.ReferCode
                };
            });
            api.On(Api.Route<CustLoginV3Controller>(), (CustLoginV3Request r) =>
            {
                var c = SignIn(s, r.Phone, out var code);
                return new CustLoginV3Response
                {
                    Code = code, Message = Message(code), RandomKey = c?.Uuid, Name = c?.Name, Address = c?.Address,
                    Email = c?.Email, RefId = c?.ReferCode, ReferCode = c?.Reference, ReferUser = Referrer(s, c)?.Name,
                    DateOfBirth = c?.DateOfBirth ?? 0, Gender = c?.Gender ?? default
                };
            });
            api.On(Api.Route<RegisterV2Controller>(), (RegisterRequestV2 r) =>
            {
                var code = Enroll(s, r.PhoneNumber, r.Name, r.Email, r.Address, r.Reference, r.Mrs, r.Uuid, r.Language, out var c);
                return new RegisterResponse { Code = (int)code, Time = ServerState.Now, Message = Message(code), Reference = c?.ReferCode };
            });
            api.On(Api.Route<RegisterV3Controller>(), (RegisterV3Request r) =>
            {
                var code = Enroll(s, r.Phone, r.Name, r.Email, r.Address, r.Reference, r.Mrs, r.Uuid, r.Language, out var c);
                if (c != null)
                {
                    c.DateOfBirth = r.DateOfBirth;
                    c.Gender = r.Gender;
                }

                return new RegisterV3Response { Code = (int)code, Time = ServerState.Now, Message = Message(code), Reference = c?.ReferCode };
            });
            api.On(Api.Route<RegisterV5Controller>(), (RegisterV5Request r) =>
            {
                Customer c;
                RegisterCode code;
                if (r.ActionCommandType == ActionCommandType.Update)
                {
                    // profile edit from the account page: the session's own pair, no new code; a referral code is
                    // taken once (AccountExist: the first one stays)
                    c = s.Check(r.Phone, r.Password);
                    code = string.IsNullOrWhiteSpace(r.Reference) ? RegisterCode.SuccessfulRegister
                        : !string.IsNullOrEmpty(c.Reference) ? RegisterCode.AccountExist
                        : Refer(s, c, r.Reference) ? RegisterCode.SuccessfulRegister : RegisterCode.InvalidReference;
                    if (code != RegisterCode.InvalidReference)
                    {
                        Profile(c, r.Name, r.Email, null, r.Language, true);
                    }
                }
                else
                {
                    code = Enroll(s, r.Phone, r.Name, r.Email, null, r.Reference, r.Mrs, r.Uuid, r.Language, out c);
                }

                if (c != null)
                {
                    c.DateOfBirth = r.DateOfBirth;
                    c.Gender = r.Gender;
                }

                return new RegisterV5Response
                {
                    Code = code, Time = ServerState.Now, Message = Message(code), RefId = c?.ReferCode,
                    ReferCode = c?.Reference, ReferUser = Referrer(s, c)?.Name
                };
            });
            api.On(Api.Route<CustLoginOnSignController>(), (CustLoginOnSignRequest r) =>
            {
                // the partner app signs its own user in: the account is made active with the password it sends
                if (string.IsNullOrWhiteSpace(r.Phone) || string.IsNullOrEmpty(r.Password))
                {
                    throw new Refused("Phone number and password are needed");
                }

                var c = s.Find(r.Phone) ?? New(s, r.Phone);
                Profile(c, r.Name, r.Email, null, r.Language);
                Refer(s, c, r.Reference);
                c.Uuid = r.Uuid ?? c.Uuid;
                c.Password = r.Password;
                c.Active = true;
                return new CustLoginOnSignResponse { Mobile = c.Phone, RefId = c.ReferCode, ReferCode = c.Reference, ReferUser = Referrer(s, c)?.Name };
            });
            api.On(Api.Route<ValidateController>(), (ValidateRequest r) =>
            {
                var (status, c) = Validate(s, r.Phone, r.VerifyCode, r.Password, r.Uuid);
                // this call's numbers: 0 wrong code, 1 signed in again, 2 first sign-in, 3 code too old
                var number = status == ValidateCode.New ? 2 : status == ValidateCode.Exist ? 1 : (int)status;
                return new ValidateResponse { Status = number, Email = c?.Email, Name = c?.Name, Avartar = c?.Avatar };
            });
            api.On(Api.Route<ValidateV2Controller>(), (ValidateV2Request r) =>
            {
                var (status, c) = Validate(s, r.Phone, r.VerifyCode, r.Password, r.Uuid);
                return new ValidateV2Response { Status = status, Email = c?.Email, Name = c?.Name, Avartar = c?.Avatar };
            });
            api.On(Api.Route<TrustController>(), (UpdateAccRequest r) =>
            {
                var c = s.Check(r.PhoneNumber, r.Password);
                Profile(c, r.Name, r.Email, r.Address, r.Language, true);
                if (!string.IsNullOrEmpty(r.ImageBase64))
                {
                    c.Avatar = "data:image/jpeg;base64," + r.ImageBase64;
                }

                return new UpdateAccResponse { Status = 1 };
            });
            api.On(Api.Route<DeleteController>(), (RemoveAccRequest r) =>
            {
                // log out: the session password stops working; the account stays
                var c = s.Check(r.PhoneNumber, r.Password);
                c.Password = null;
                Log.Write($"{c.Phone} logged out");
                return new RemoveAccResponse { Status = 1 };
            });
            api.On(Api.Route<RemoveAccountController>(), (RemoveAccountRequest r) =>
            {
                var c = s.Check(r.PhoneNumber, r.Password);
                s.Customers.Remove(c.Phone);
                s.Trips.RemoveAll(t => t.Phone == c.Phone);
                Log.Write($"{c.Phone} deleted the account");
                return new RemoveAccountResponse { Status = true };
            });
        }

        /// <summary>Sign-in: a code for a known account; a number with no account is told to register.</summary>
        private static Customer SignIn(ServerState s, string phone, out RegisterCode code)
        {
            var c = s.Find(phone);
            if (c == null || !c.Active)
            {
                code = RegisterCode.NotExistPhone;
                return null;
            }

            code = Pending(c) ? RegisterCode.Success : RegisterCode.First;
            s.SendSms(c);
            return c;
        }

        /// <summary>Registration (or a new code for it): keeps the details and sends a code (JustSend, which the
        /// registration page goes on with to the code page).</summary>
        private static RegisterCode Enroll(ServerState s, string phone, string name, string email, string address,
            string reference, string mrs, string uuid, short language, out Customer c)
        {
            c = null;
            if (string.IsNullOrWhiteSpace(phone) || phone.Trim().Length < 9)
            {
                return RegisterCode.WrongInfo;
            }

            var referrer = string.IsNullOrWhiteSpace(reference) ? null : Find(s, reference, phone);
            if (!string.IsNullOrWhiteSpace(reference) && referrer == null)
            {
                return RegisterCode.InvalidReference;
            }

            c = s.Find(phone) ?? New(s, phone);
            Profile(c, name, email, address, language);
            c.Mrs = mrs ?? c.Mrs;
            c.Reference = referrer?.ReferCode ?? c.Reference;
            c.Uuid = uuid ?? c.Uuid;
            s.SendSms(c);
            return RegisterCode.JustSend;
        }

        /// <summary>The code sent last, if still good: gives the session password (first sign-in or again).</summary>
        private static (ValidateCode, Customer) Validate(ServerState s, string phone, string verifyCode, string password, string uuid)
        {
            var c = s.Find(phone);
            if (c?.SmsCode == null || verifyCode?.Trim() != c.SmsCode || string.IsNullOrEmpty(password))
            {
                return (ValidateCode.Error, null);
            }

            c.SmsCode = null;
            if (c.SmsExpire < ServerState.Now)
            {
                return (ValidateCode.CodeTimeout, null);
            }

            var status = c.Active ? ValidateCode.Exist : ValidateCode.New;
            c.Active = true;
            c.Password = password;
            c.Uuid = uuid ?? c.Uuid;
            Log.Write($"{c.Phone} signed in ({status})");
            return (status, c);
        }

        private static Customer New(ServerState s, string phone)
        {
            var c = new Customer
            {
                Phone = phone.Trim(),
                Uuid = Guid.NewGuid().ToString(),
                ReferCode = "BZ" + s.Random.Next(100000, 1000000),
                CreatedTime = ServerState.Now
            };
            s.Customers[c.Phone] = c;
            return c;
        }

        /// <summary>Keeps the details given; an edit (clear) also empties a field sent empty, a field not sent (null) stays.</summary>
        private static void Profile(Customer c, string name, string email, string address, short language, bool clear = false)
        {
            c.Name = Value(name, c.Name, clear);
            c.Email = Value(email, c.Email, clear);
            c.Address = Value(address, c.Address, clear);
            c.Language = language;
        }

        private static string Value(string value, string old, bool clear)
        {
            return !string.IsNullOrWhiteSpace(value) ? value.Trim() : clear && value != null ? null : old;
        }

        private static bool Pending(Customer c)
        {
            return c.SmsCode != null && c.SmsExpire >= ServerState.Now;
        }

        /// <summary>The other active customer whose referral code (or phone) this is.</summary>
        private static Customer Find(ServerState s, string reference, string phone)
        {
            foreach (var other in s.Customers.Values)
            {
                if (other.Active && other.Phone != phone?.Trim()
                                 && (string.Equals(other.ReferCode, reference.Trim(), StringComparison.OrdinalIgnoreCase) || other.Phone == reference.Trim()))
                {
                    return other;
                }
            }

            return null;
        }

        /// <summary>The customer who referred this one: the app keeps that person's code (ReferCode) and name (ReferUser).</summary>
        private static Customer Referrer(ServerState s, Customer c)
        {
            return string.IsNullOrEmpty(c?.Reference) ? null : Find(s, c.Reference, c.Phone);
        }

        /// <summary>Takes a known referral code (or phone) as this customer's referrer.</summary>
        private static bool Refer(ServerState s, Customer c, string reference)
        {
            var referrer = string.IsNullOrWhiteSpace(reference) ? null : Find(s, reference, c.Phone);
            c.Reference = referrer?.ReferCode ?? c.Reference;
            return referrer != null;
        }

        private static string Message(RegisterCode code)
        {
            switch (code)
            {
                case RegisterCode.First:
                    return "A code was sent by SMS";
                case RegisterCode.Success:
                    return "A new code was sent by SMS";
                case RegisterCode.NotExistPhone:
                    return "This number has no account: please register";
                case RegisterCode.InvalidReference:
                    return "Unknown referral code";
                default:
                    return "Wrong phone number";
            }
        }
    }
}
