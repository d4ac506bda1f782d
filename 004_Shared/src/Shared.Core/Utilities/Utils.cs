using FFImageLoading.Forms;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Model;
using Shared.Core.Resources;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Core.Utilities
{
    public static partial class Utils
    {
        public readonly static bool Android = Device.RuntimePlatform == Device.Android;
        public readonly static bool iOS = Device.RuntimePlatform == Device.iOS;

        public static bool IsTablet = DeviceInfo.Idiom == DeviceIdiom.Tablet;
        public static int DeviceWidth = (int)(DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density);
        public static int DeviceHeight = (int)(DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density);

        public readonly static Regex RegexNotLetter = new Regex(@"[^a-zA-Z0-9]");
        public readonly static Regex RegexNumber = new Regex(@"[0-9]");

        /// <summary>
        /// Vi Vn
        /// </summary>
        public const string ViVn = "vi-VN";

        public static bool IsDebug()
        {
#if PRO
            return false;
#else
            return true;
#endif
        }

        /// <summary>
        /// Kiểm tra kiểu data base
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsPrimitiveType(Type type)
        {
            return type == typeof(object)
                  || type == typeof(string)
                  || type == typeof(char) || type == typeof(bool)
                  || type == typeof(byte)
                  || type == typeof(short)
                  || type == typeof(int)
                  || type == typeof(long)
                  || type == typeof(ushort)
                  || type == typeof(uint) || type == typeof(ulong)
                  || type == typeof(IntPtr)
                  || type == typeof(float)
                  || type == typeof(double)
                  || type == typeof(decimal);
        }

        public static bool IsNumericType(this object o)
        {
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Single:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Hashes the unicode by sha1. (hex bytes separated by "-")
        /// </summary>
        /// <returns>The unicode by sha1.</returns>
        /// <param name="value">Value.</param>
        public static string GetUnicodeSha1(string value)
        {
            //Get sha1 base 
            var bytes = System.Text.Encoding.Unicode.GetBytes(value);
            var hashedBytes = new System.Security.Cryptography.SHA1Managed().ComputeHash(bytes);
            var passwordHash = string.Empty;
            //Convert to sha1 string
            foreach (var item in hashedBytes)
            {
                if (!string.IsNullOrEmpty(passwordHash))
                {
                    passwordHash += "-";
                }
                passwordHash += item.ToString("X2");
            }
            return passwordHash;
        }

        static readonly string[] chars = new[]
        {
            "aAeEoOuUiIdDyY",
            "áàạảãâấầậẩẫăắằặẳẵ",
            "ÁÀẠẢÃÂẤẦẬẨẪĂẮẰẶẲẴ",
            "éèẹẻẽêếềệểễ",
            "ÉÈẸẺẼÊẾỀỆỂỄ",
            "óòọỏõôốồộổỗơớờợởỡ",
            "ÓÒỌỎÕÔỐỒỘỔỖƠỚỜỢỞỠ",
            "úùụủũưứừựửữ",
            "ÚÙỤỦŨƯỨỪỰỬỮ",
            "íìịỉĩ",
            "ÍÌỊỈĨ",
            "đ",
            "Đ",
            "ýỳỵỷỹ",
            "ÝỲỴỶỸ"
        };

        public static string Unsign(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            for (int i = 1; i < chars.Length; i++)
            {
                for (int j = 0; j < chars[i].Length; j++)
                {
                    str = str.Replace(chars[i][j], chars[0][i - 1]);
                }
            }
            return str.ToLower();
        }


        public static bool IsHttp(string url)
        {
            return Uri.IsWellFormedUriString(url, UriKind.Absolute);
        }

        /// <summary>
        /// Checks whether the text is not made of 1 to 100 characters of A-Z, a-z and 0-9.
        /// </summary>
        /// <returns><c>true</c>, if the text has other characters or is too long, <c>false</c> otherwise.</returns>
        /// <param name="txt">Text.</param>
        public static bool HasSpecialCharacter(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return false;
            }
            var expression = $@"^[a-zA-Z0-9]{{1,100}}$"; //escape expression
            Regex re = new Regex(expression);

            return !re.IsMatch(txt);
        }

        /// <summary>
        /// Validate vehicle plate list. (32 characters include a-z && A-Z && 0-9 and space)
        /// </summary>
        /// <returns><c>true</c>, if vehicle plate was valided, <c>false</c> otherwise.</returns>
        /// <param name="txt">Text</param>
        public static bool ValidateVehiclePlateList(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return false;
            }
            var expression = $@"^[a-zA-Z0-9 ]{{1,32}}$"; //escape expression
            Regex re = new Regex(expression);

            return re.IsMatch(txt);
        }

        public static string ConvertDistanceToString(double distance)
        {
            return distance >= 1000 ? $"{distance / 1000:0.0} km" : $"{distance:0} m";
        }

        public static string ConvertDistanceToString(this int distance)
        {
            return ConvertDistanceToString((double)distance);
        }

        public static int GetMonth(int totalMonths)
        {
            int mon = totalMonths % 12;
            if (mon == 0)
                mon = 12;
            return mon;
        }

        public static int GetYear(int totalMonths)
        {
            int mon = totalMonths % 12;
            int year = totalMonths / 12;
            if (mon == 0)
                year--;
            return year;
        }

        public static int GetHour(int totalSeconds)
        {
            return (totalSeconds / 3600);
        }

        public static int GetMinute(int totalSeconds)
        {
            return ((totalSeconds % 3600) / 60);
        }

        public static int GetSecond(int totalSeconds)
        {
            return ((totalSeconds % 3600) % 60);
        }

        public static bool IphoneX()
        {
            if (iOS)
            {
                return DeviceDisplay.MainDisplayInfo.Height == 2436;

            }
            return false;
        }

        public static bool IphoneSafeArea()
        {
            if (iOS)
            {
                return DeviceDisplay.MainDisplayInfo.Height == 2436 || DeviceDisplay.MainDisplayInfo.Height == 2688 || DeviceDisplay.MainDisplayInfo.Height == 1792;
            }
            return false;
        }

        public static int PortraitTopHeight(int height)
        {
            if (IphoneSafeArea())
            {
                return height + 34;
            }
            else
            {
                return height;
            }
        }

        public static int PortraitBottomHeight(int height)
        {
            if (IphoneSafeArea())
            {
                return height + 34;
            }
            else
            {
                return height;
            }
        }

        public static int LandscapeBottomHeight(int height)
        {
            if (IphoneSafeArea())
            {
                return height + 21;
            }
            else
            {
                return height;
            }
        }

        public static int LandscapeLeftRightHeight(int height)
        {
            if (IphoneSafeArea())
            {
                return height + 44;
            }
            else
            {
                return height;
            }
        }

        public static int VersionCode => Int32.Parse(VersionTracking.CurrentBuild);

        /// <summary>
        /// Lat, Lng =>> can not get location
        /// </summary>
        /// <param name="lat">Lat.</param>
        /// <param name="lng">Lng.</param>
        public static bool IsOrigin(double lat, double lng)
        {
            return lat.Equals(0) || lng.Equals(0);
        }

        /// <summary>
        /// Calls the phone.
        /// </summary>
        /// <returns><c>true</c>, if phone was called, <c>false</c> otherwise.</returns>
        /// <param name="phone">Phone.</param>
        public static bool CallPhone(string phone)
        {
            if (string.IsNullOrWhiteSpace(phone))
            {
                return false;
            }
            try
            {
                //Call the specified phone with PhoneDialer
                PhoneDialer.Open(phone);
                return true;
            }
            catch (ArgumentNullException)
            {
            }
            catch (FeatureNotSupportedException)
            {
            }
            catch (Exception)
            {
            }
            return false;
        }


        /// <summary>
        /// Formats to phone number.
        /// </summary>
        /// <returns>The phone number.</returns>
        /// <param name="number">Number.</param>
        public static string FormatToPhoneNumber(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                return null;
            }

            try
            {
                number = number.Trim();
                var length = number.Length;

                //If number length <=6 =>> return number
                if (length <= 6)
                {
                    return number;
                }

                StringBuilder sb = new StringBuilder();
                //Format follow x... xxx xxx
                sb.Append(number.Substring(0, length - 6))
                                                         .Append(" ")
                                                         .Append(number.Substring(length - 6, 3))
                                                         .Append(" ")
                                                         .Append(number.Substring(length - 3, 3));

                return sb.ToString();
            }
            catch (Exception ex)
            {
                Logger.WriteFile($"FormatToPhoneNumber =>>", ex);
            }
            return null;
        }




        /// <summary>
        /// Format vnd money to VND, example 50000 =>> 50.000 ₫
        /// </summary>
        /// <returns>The vnd money.</returns>
        /// <param name="number">Money of VND</param>
        public static string FormatVndMoney(double number)
        {
            return FormatMoney(number);
        }

        /// <summary>
        /// Formats the money.
        /// </summary>
        /// <returns>The money. with divided by dot </returns>
        /// <param name="number">Number.</param>
        public static string FormatMoney(double number)
        {
            return string.Format(CultureInfo.GetCultureInfo(ViVn), "{0:c0}", number);
        }

        public static string FormatMoneyByVnd(int? money)
        {
            return FormatMoney(money.GetValueOrDefault());
        }

        public static string FormatNumber(double number)
        {
            if (number == 0)
            {
                return $"{0:#,0}";
            }

            return String.Format(CultureInfo.GetCultureInfo("es-ES"), "{0:##,#}", number);
        }

        public static int ConvertMoney(string p)
        {
            try
            {
                double temp = double.Parse(p);
                return ((int)(temp / 1000)) * 1000;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Parses the money.
        /// </summary>
        /// <returns>The money.</returns>
        /// <param name="data">Data.</param>
        public static double ParseMoney(string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return 0;
            }


            try
            {
                var price = string.Empty;
                double total = 0;
                foreach (char c in data)
                {
                    if (char.IsDigit(c))
                    {
                        price += c;
                    }
                }

                if (price.Length > 0)
                {
                    total = double.Parse(price);
                }

                return total;
            }
            catch (Exception ex)
            {
                Logger.Debug("ParseMoney", ex);
                return 0;
            }
        }

        /// <summary>
        /// Filters the number.
        /// </summary>
        /// <returns>The number.</returns>
        /// <param name="data">Data.</param>
        public static string FilterNumber(string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return string.Empty;
            }

            var price = string.Empty;

            foreach (char c in data)
            {
                if (char.IsDigit(c))
                {
                    price += c;
                }
            }

            return price;
        }

        public static string ConvertLongToFullDate(long inputNumber)
        {
            DateTime dateTime = inputNumber.Second2DateTime();
            DayOfWeek dayOfWeek = dateTime.DayOfWeek;
            TimeSpan ts = dateTime.TimeOfDay;
            string resuilt = "";
            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    resuilt = "Chủ nhật";
                    break;
                case DayOfWeek.Monday:
                    resuilt = "Thứ hai";
                    break;

                case DayOfWeek.Tuesday:
                    resuilt = "Thứ ba";
                    break;

                case DayOfWeek.Wednesday:
                    resuilt = "Thứ tư";
                    break;

                case DayOfWeek.Thursday:
                    resuilt = "Thứ năm";
                    break;

                case DayOfWeek.Saturday:
                    resuilt = "Thứ bảy";
                    break;

                case DayOfWeek.Friday:
                    resuilt = "Thứ sáu";
                    break;
            }
            resuilt = resuilt + ", " + ts.Hours.ToString() + ":" + ts.Minutes.ToString() + ", " + dateTime.ToString("dd/MM/yyyy");
            return resuilt;
        }

        public static string ConvertLongToDayHour(this long inputNumber)
        {
            DateTime dateTime = inputNumber.Second2DateTime();
            TimeSpan ts = dateTime.TimeOfDay;
            return ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ", " + dateTime.ToString("dd/MM/yyyy");
        }

        public static string ConvertLongToDay(this long inputNumber)
        {
            DateTime dateTime = inputNumber.Second2DateTime();
            return dateTime.ToString("dd/MM/yyyy");
        }

        public static string ConvertLongToHourDay(long inputNumber)
        {
            int Minute = (int)inputNumber / 60;
            int Hour = Minute / 60;
            int Day = Hour / 24;
            if (Day > 1)
            {
                return string.Format(Strings.PromotionExpire, Day.ToString() + Strings.Day);
            }
            else if (Hour >= 1)
            {
                return string.Format(Strings.PromotionExpire, Hour.ToString() + Strings.Hour);
            }

            return string.Format(Strings.PromotionExpire, Minute.ToString() + Strings.Minute);
        }

        /// <summary>
        /// Increase the specified first and seconds.
        /// </summary>
        /// <returns>The increase.</returns>
        /// <param name="first">First.</param>
        /// <param name="seconds">Seconds.</param>
        public static int Increase(double first, double seconds)
        {
            if (first < seconds)
            {
                return -1;
            }
            else if (first > seconds)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Increase the specified first and seconds.
        /// </summary>
        /// <returns>The increase.</returns>
        /// <param name="first">First.</param>
        /// <param name="seconds">Seconds.</param>
        public static int Increase(Enum first, Enum seconds)
        {
            return first.CompareTo(seconds);
        }

        /// <summary>
        /// Minus the specified first and seconds.
        /// </summary>
        /// <returns>The minus.</returns>
        /// <param name="first">First.</param>
        /// <param name="seconds">Seconds.</param>
        public static int Decrease(double first, double seconds)
        {
            if (first < seconds)
            {
                return 1;
            }
            else if (first > seconds)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Minus the specified first and seconds.
        /// </summary>
        /// <returns>The minus.</returns>
        /// <param name="first">First.</param>
        /// <param name="seconds">Seconds.</param>
        public static int Decrease(Enum first, Enum seconds)
        {
            return seconds.CompareTo(first);
        }

        /// <summary>
        /// Determines whether location not set the specified location.
        /// </summary>
        /// <returns><c>true</c> if location set the specified location; otherwise, <c>false</c>.</returns>
        /// <param name="location">Location.</param>
        public static bool IsOriginLocation(LatLng location)
        {
            return location == null || location.Latitude == 0 || location.Longitude == 0;
        }

        /// <summary>
        /// Creates the keys.
        /// </summary>
        /// <returns>The keys.</returns>
        /// <param name="min">Minimum password's length.</param>
        /// <param name="max">Maximum password's length.</param>
        public static string CreateKeys(int min, int max)
        {
            int length = GetRandomInt(max - min + 1) + min;
            string password = "";
            for (int i = 0; i < length; i++)
            {
                var temp = (char)((char)GetSecureRandomInt(80) + 48);
                password += temp;
            }

            Logger.Debug($"CreateKeys =={password.Length}", null);

            return password;
        }

        public static int GetRandomInt(int max)
        {
            Random _random = new Random();
            return (int)Math.Floor(_random.NextDouble() * max);
        }

        static int GetSecureRandomInt(int max)
        {
            var bytes = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            return (int)Math.Floor(BitConverter.ToUInt32(bytes, 0) / (uint.MaxValue + 1.0) * max);
        }

        /// <summary>
        /// Determines whether the device has a network connection.
        /// </summary>
        /// <returns><c>true</c> if the network is connected; otherwise, <c>false</c>.</returns>
        public static bool IsNetConnected()
        {
            return Connectivity.NetworkAccess.IsConnected();
        }

        public static bool IsValidImagePath(this string url)
        {
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                return false;

            var regex = @"\.(jpg|jpeg|png)$";
            return new Regex(regex, RegexOptions.IgnoreCase).IsMatch(url);
        }

        public static bool IsValidWebLink(this string url)
        {
            return Uri.IsWellFormedUriString(url, UriKind.Absolute);
        }

        public static string GetImageValid(string imageLink, string defaultSource = "")
        {
            if (string.IsNullOrEmpty(imageLink))
            {
                return defaultSource;
            }

            if (IsValidImagePath(imageLink))
            {
                return imageLink;
            }

            return defaultSource;
        }

        /// <summary>
        /// Gets the enum description.
        /// </summary>
        /// <returns>The enum description.</returns>
        /// <param name="value">Value.</param>
        public static string GetEnumDescription(Enum value)
        {
            var fi = value.GetType().GetField(value.ToString());

            var attributes = (fi
                .GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[]);

            if (attributes != null && attributes.Any())
            {

                return attributes.First().Description;
            }
            return value.ToString();
        }

        public static string RandomString(int size, bool lowerCase = false)
        {
            var random = new Random();
            StringBuilder builder = new StringBuilder(size);

            char offset = lowerCase ? 'a' : 'A';
            for (var i = 0; i < size; i++)
            {
                var @char = (char)random.Next(offset, offset + 26);
                builder.Append(@char);
            }

            return lowerCase ? builder.ToString().ToLower() : builder.ToString();
        }

        public static string RemoveCharNotNumber(this string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return string.Empty;
            }

            try
            {
                var price = string.Empty;

                foreach (char c in data)
                {
                    if (char.IsDigit(c))
                    {
                        price += c;
                    }
                }

                return price;
            }
            catch (Exception ex)
            {
                Console.WriteLine("RemoveCharNotNumber =>> {0}", ex.Message);
                return string.Empty;
            }
        }

        public static string FormatMoneyByThousand(double money)
        {
            if (money < 0)
                money = 0;
            return (money / 1000) + "k";
        }
    }
}
