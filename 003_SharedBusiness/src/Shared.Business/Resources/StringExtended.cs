/*
 * Fetches localized text through the inherited Strings lookups and replaces the [AppName] token
 * with the app name from CoreStore. All three methods check for a '[' first and run Replace only
 * if one is found, so text without brackets passes through unchanged.
 */
using System.Collections.Generic;
using Shared.Core;
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public class StringExtended : Shared.Core.Resources.Strings
    {
        public static string AppName => CoreStore.Current.AppName;

        public static string GetString(string keyName, string vn = null, string en = null, string zh = null)
        {
            var text = GetLanguageString(keyName, vn, en, zh);
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            // For example, "Welcome to [AppName]" has '[' at index 11, so Replace yields "Welcome
            // to " followed by AppName. Text whose brackets hold anything else is returned
            // unchanged.
            var index = text.IndexOf("[", System.StringComparison.Ordinal);
            if (index != -1)
            {
                return text.Replace("[AppName]", AppName);
            }

            return text;
        }

        public static List<string> GetStrings(string keyName, string[] vn, string[] en, string[] zh)
        {
            var texts = GetLanguageStrings(keyName, vn, en, zh);
            var show = new List<string>();
            foreach (var text in texts)
            {
                var index = text.IndexOf("[", System.StringComparison.Ordinal);
                show.Add(index == -1 ? text : text.Replace("[AppName]", AppName));
            }

            return show;
        }

        public static string[] GetStrings(string[] vn, string[] en = null, string[] zh = null)
        {
            // Null or empty results are returned as they are, before any list is built.
            var texts = GetDefaultString(vn, en, zh);
            if (texts == null || texts.Length == 0)
            {
                return texts;
            }

            var show = new List<string>();
            foreach (var text in texts)
            {
                var index = text.IndexOf("[", System.StringComparison.Ordinal);
                show.Add(index == -1 ? text : text.Replace("[AppName]", AppName));
            }

            return show.ToArray();
        }
    }
}
