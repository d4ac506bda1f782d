namespace Shared.Business.Resources
{
    /// <summary>
    /// A Vietnamese text (or texts) followed by its English and Chinese versions: the one of the app's language.
    /// </summary>
    public static class StringResourceExtender
    {
        public static string GetDefaultString(this string vn, string en, string zh = null)
        {
            return Shared.Core.Resources.Strings.GetDefaultString(vn, en, zh);
        }

        public static string[] GetStrings(this string[] vn, string[] en, string[] zh = null)
        {
            return StringExtended.GetStrings(vn, en, zh);
        }
    }
}
