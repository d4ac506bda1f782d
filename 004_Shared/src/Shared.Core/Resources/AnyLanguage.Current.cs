namespace Shared.Core.Resources
{
    public partial class AnyLanguage<T>
    {
        /// <summary>
        /// The value in the app's current language.
        /// </summary>
        public T GetAnyLanguageString()
        {
            return Strings.GetAnyLanguageString(this);
        }
    }
}
