/*
 * Carries display settings for a web view page: header and title text, icon and image visibility
 * and sources, the URL to load, and a tint color.
 */
using Xamarin.Forms;

namespace Shared.Business.Form
{
    public class WebViewPageParams
    {
        public string Header { get; set; }
        public bool IsVisibleTitle { get; set; }
        public string TextIcon { get; set; }
        public bool VisibleIcon { get; set; }
        public string Title { get; set; }
        public string WebUrl { get; set; }
        public bool VisibleImage { get; set; }
        public string ImageSource { get; set; }
        public Color TintColor { get; set; }
    }
}
