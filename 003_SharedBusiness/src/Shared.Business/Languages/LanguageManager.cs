/*
 * Builds the list of selectable languages. Vietnamese is always included, while English and
 * Chinese appear only when the language config enables them. Active picks the entry that matches
 * the session language, or falls back to the first one. LanguageViewModel copies a Language's
 * display fields into bindable properties for list items.
 */
using Xamarin.Forms;
using Shared.Business.Config;
using Shared.Business.Storage;
using System.Collections.Generic;
using Shared.Core.Resources;
using Shared.Core.Constant;
using System.Linq;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Core.MVVM;
using System;

namespace Shared.Business.Languages
{
    public static class LanguageManager
    {
        public static List<Language> Languages
        {
            get
            {
                // The config is read on every get, and a new list is built each time, so callers
                // never share or change a cached copy.
                var config = ConfigParam.GetLanguageConfig();
                return new List<Language>
                {
                    new Language
                    {
                        // Vietnamese is always enabled and Where keeps the order, so the filtered
                        // list is never empty and Vietnamese is always at index 0.
                        Flag = Images.IcSettingFlagVn,
                        Native = Strings.LanguageViLabel,
                        LocaleLanguage = LocaleLanguage.vi,
                        Translate = Strings.LanguageViLabelBy,
                        Enable = true
                    },
                    new Language
                    {
                        Flag = Images.IcSettingFlagEn,
                        Native = Strings.LanguageEnLabel,
                        LocaleLanguage = LocaleLanguage.en,
                        Translate = Strings.LanguageEnLabelBy,
                        Enable = config.IsEn
                    },
                    new Language
                    {
                        Flag = Images.IcSettingFlagZh,
                        Native = Strings.LanguageZhLabel,
                        LocaleLanguage = LocaleLanguage.zh,
                        Translate = Strings.LanguageZhLabelBy,
                        Enable = config.IsZh
                    }
                }.Where(language => language.Enable).ToList();
            }
        }

        public static Language Active
        {
            get
            {
                // Example: if the session language is en but config.IsEn is false, nothing
                // matches, so Languages[0] (Vietnamese) is returned; the getter builds the list
                // twice in that case.
                var ret = Languages.FirstOrDefault(
                    language => language.LocaleLanguage == SessionStore.Current.Language) ?? Languages[0];
                return ret;
            }
        }
    }

    public class LanguageViewModel : ViewViewModel<Language>
    {
        public string Flag { get; set; }
        public string Native { get; set; }
        public string Translate { get; set; }

        public bool Checked { get; set; }

        /// <summary>
        /// The original Language is kept as Model so the popup can compare its LocaleLanguage with
        /// the session language; Checked is not set here, only by the creator.
        /// </summary>
        public LanguageViewModel(Language language, Action action = null) : base(action, 500)
        {
            Flag = language.Flag;
            Native = language.Native;
            Translate = language.Translate;
            Model = language;
        }
    }
}
