namespace Shared.Core.Resources
{
    public partial class ResValue
    {
        /// <summary>
        /// Keys of values a partner may replace at start (see StringKey).
        /// </summary>
        public const string Primary = nameof(Primary);
        public const string Second = nameof(Second);
        public const string AboutCopyright = nameof(AboutCopyright);
    }
}
