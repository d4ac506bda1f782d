// Stand-in for Rg.Plugins.Popup (not served here): only the members this project calls, written from its callers.
using Rg.Plugins.Popup.Animations.Base;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    /// <summary>A page shown above the app through PopupNavigation.Instance; its animation is only kept.</summary>
    public class PopupPage : ContentPage
    {
        public IPopupAnimation Animation { get; set; }

        public bool CloseWhenBackgroundIsClicked { get; set; } = true;

        /// <summary>Host hook: a touch outside the popup's content; closes it when CloseWhenBackgroundIsClicked.</summary>
        public void SendBackgroundClicked()
        {
            if (CloseWhenBackgroundIsClicked)
            {
                ((PopupNavigationImpl)PopupNavigation.Instance).Remove(this);
            }
        }
    }
}
