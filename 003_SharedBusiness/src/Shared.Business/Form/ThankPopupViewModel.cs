/*
 * Holds the text lines the thank-you popup binds to, supplied once at construction.
 */
using System.Collections.ObjectModel;

namespace Shared.Business.Form
{
    public class ThankPopupViewModel
    {
        public ThankPopupViewModel(ObservableCollection<string> content)
        {
            Content = content;
        }

        public ObservableCollection<string> Content { get; set; }
    }
}
