/*
 * Sends web view navigations that leave the admin site to the system browser: the handler cancels
 * the in-view load, opens the URL externally, then goes back.
 */
using Shared.Core.Extender;
using Shared.Connect;
using System;
using Xamarin.Forms;
using Shared.Business.Resources;

namespace Shared.Business.Form
{
    public class WebViewProcess
    {
        public static void ForwardingIfHas(object sender, WebNavigatingEventArgs e)
        {
            if (!IsExternalLink(e.Url))
            {
                return;
            }
            e.Cancel = true;

            PageMap.ShowSystemPreferredWeb(e.Url);
            PageMap.Back();
        }
        /// <summary>
        /// A link counts as external if it contains the formatted home store text, or if its
        /// upper-cased host differs from the admin URL's host.
        /// </summary>
        public static bool IsExternalLink(string externalLink)
        {
            var temp = ConfigSystem.HomeStore.Formats(NetStore.Current.Admin);
            if (externalLink.ToUpper().Contains(temp))
            {
                return true; ;
            }
            // new Uri throws UriFormatException for a relative or malformed URL.
            var s1 = new Uri(externalLink).Host.ToUpper();
            var s2 = new Uri(NetStore.Current.Admin).Host.ToUpper();
            if (s1 != s2)
            {
                return true;
            }
            return false;
        }
    }
}
