using Shared.Business.Form;

namespace Shared.Business.Components.Limousine
{
    /// <summary>
    /// The limousine booking site of a route, in the app's web view page under the route's name.
    /// </summary>
    public class LimousinePage : WebViewPage
    {
        public LimousinePage(string url, string title) : base(new WebViewPageParams
        {
            Title = title,
            Header = title,
            IsVisibleTitle = true,
            WebUrl = url
        })
        {
        }
    }
}
