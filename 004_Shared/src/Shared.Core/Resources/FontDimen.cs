/*
 * Platform-dependent font sizes, fixed once when the class initializes: each field takes Get's
 * first argument on iOS and its second on every other platform.
 */
using Xamarin.Forms;

namespace Shared.Core.Resources
{
    public class FontDimen : ResValue
    {
        private static int Get(int iOs, int android)
        {
            // For example, Title = Get(28, 24) becomes 28 on iOS and 24 on Android; the int result
            // is widened to double on assignment.
            return Device.RuntimePlatform == Device.iOS ? iOs : android;
        }
        /// <summary>
        /// Unlike ResValue lookups, these values never consult the resource dictionary.
        /// </summary>
        public static readonly double Default = Get(16, 14);
        public static readonly double Micro = Get(11, 10);
        public static readonly double Small = Get(13, 14);
        public static readonly double SmallPlus = Get(14, 15);
        public static readonly double MediumMinus = Get(15, 16);
        public static readonly double Medium = Get(16, 17);
        public static readonly double MediumPlus = Get(17, 18);
        public static readonly double Large = Get(20, 22);
        public static readonly double LargeMinus = Get(20, 21);
        public static readonly double BodyPlus = Get(19, 20);
        public static readonly double Body = Get(18, 18);
        public static readonly double SmallBody = Get(17, 16);
        public static readonly double Header = Get(17, 16);
        public static readonly double Title = Get(28, 24);
        public static readonly double SmallHeader = Get(26, 22);
        public static readonly double Subtitle = Get(22, 16);
        public static readonly double Caption = Get(12, 12);
    }
}
