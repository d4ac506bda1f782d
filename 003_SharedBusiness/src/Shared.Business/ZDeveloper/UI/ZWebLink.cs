/*
 * Builds a developer page with one button per admin web page: each URL is formatted from a
 * ConfigSystem template with the admin base address, shown under its name, and opened in a
 * WebViewPage when tapped.
 */
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.ZDeveloper.UI
{
    /// <summary>
    /// Developer page: the admin site's web pages the app opens (store, policy, company, joining as a driver,
    /// wallet, promotions), each opened in the app's web view.
    /// </summary>
    public class ZWebLink : LfContentPage
    {
        public ZWebLink()
        {
            Title = "Web links";
            var admin = SessionStore.Net.Admin;
            var layout = new StackLayout { Padding = 10 };
            // The URLs are formatted once here, so later changes to SessionStore are not seen
            // until the page is built again.
            foreach (var (name, url) in new[]
                     {
                         ("Home store", string.Format(ConfigSystem.HomeStore, admin)),
                         ("Term of use", string.Format(ConfigSystem.TermOfUserUrl, admin)),
                         ("Company info", string.Format(ConfigSystem.CompanyInfo, admin, SessionStore.ActiveBooked?.Company?.Id)),
                         ("Join driver", string.Format(ConfigSystem.JoinDriverAppUrl, admin)),
                         ("Wallet info", string.Format(ConfigSystem.WalletInfoUrl, admin)),
                         ("Advertise promotion", string.Format(ConfigSystem.AdvertisePromotionUrl, admin))
                     })
            {
                var button = new Button { Text = name + "\n" + url };
                // The deconstructed name and url are fresh each iteration, so each button opens
                // its own link.
                button.Clicked += (sender, args) => Open(name, url);
                layout.Children.Add(button);
            }

            Content = new ScrollView { Content = layout };
        }

        private static void Open(string name, string url)
        {
            PageMap.Next(new WebViewPage(new WebViewPageParams { Title = name, Header = name, IsVisibleTitle = true, WebUrl = url }));
        }
    }
}
