using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    /// <summary>
    /// Builds the footer of the GalteTix history list: empty room so the last item clears the dashboard's
    /// floating tab bar.
    /// </summary>
    public class HistoryFooterTemplateLoader
    {
        /// <summary>
        /// The history tab whose list the footer is in.
        /// </summary>
        public HistoryTabViewGalteTix root;

        /// <summary>
        /// The template, the list and the layouts around it, outermost last.
        /// </summary>
        public object[] parentValues;

        public object LoadDataTemplate()
        {
            // The DataTemplate calls this each time it needs a footer, so every call returns a new
            // 80-unit spacer rather than a shared view.
            return new ContentView { HeightRequest = 80 };
        }
    }
}
