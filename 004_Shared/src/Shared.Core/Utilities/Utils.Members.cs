namespace Shared.Core.Utilities
{
    public static partial class Utils
    {
        /// <summary>
        /// A whole amount of VND as money text (see FormatMoney(double)).
        /// </summary>
        public static string FormatMoney(this int number)
        {
            // Every int converts to double exactly, so no amount is rounded here.
            return FormatMoney((double)number);
        }
    }
}
