/*
 * Plain data for one selectable language: its flag, native and translated names, an enabled switch
 * and its LocaleLanguage.
 */
using Shared.Core.Constant;
namespace Shared.Business.Languages
{
    public class Language
    {
        public string Flag { get; set; }
        public string Native { get; set; }
        public string Translate { get; set; }
        public bool Enable { get; set; }
        public LocaleLanguage LocaleLanguage { get; set; }
    }
}
