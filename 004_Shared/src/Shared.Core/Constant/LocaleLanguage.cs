using System.ComponentModel;

namespace Shared.Core.Constant
{
    /// <summary>
    /// The app's languages; the description is the two-letter culture name. NotFound = nothing saved yet.
    /// The other names are the same languages under the names callers use.
    /// </summary>
    public enum LocaleLanguage
    {
        NotFound = -1,

        [Description("vi")]
        Vietnamese = 0,

        [Description("en")]
        English = 1,

        [Description("zh")]
        Chinese = 2,

        [Description("vi")]
        Vn = Vietnamese,
        [Description("vi")]
        vi = Vietnamese,

        [Description("en")]
        En = English,
        [Description("en")]
        EN = English,
        [Description("en")]
        en = English,

        [Description("zh")]
        Zh = Chinese,
        [Description("zh")]
        zh = Chinese
    }
}
