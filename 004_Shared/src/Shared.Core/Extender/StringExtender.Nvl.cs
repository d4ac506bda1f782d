namespace Shared.Core.Extender
{
    public static partial class StringExtender
    {
        /// <summary>
        /// The text, or an empty string for null.
        /// </summary>
        public static string Nvl(this string text)
        {
            return text ?? string.Empty;
        }
    }
}
