/*
 * Shows a popup asking the user to allow an action, titled with the app name and showing the given
 * text; either button dismisses it, then passes the choice and that text to the callback.
 */
using System;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Shared.Business.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Button = Xamarin.Forms.Button;
using Label = Xamarin.Forms.Label;
using StackLayout = Xamarin.Forms.StackLayout;

namespace Shared.Business.Components.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmsOtpPopup : LfPopupPage
    {
        private readonly Action<Boolean, String> _allow;

        public SmsOtpPopup(String s, Action<Boolean, String> allow)
        {
            InitializeComponent();

            _allow = allow;

            MessageTitle.Text = Strings.UserRegisterMessageAllow.Formats(AppInfo.Name);
            MessageName.Text = s;
        }

        private async void Button_Deny_OnClicked(Object sender, EventArgs e)
        {
            // Dismissal is awaited before the callback runs, so the callback sees the popup
            // already closed; a null callback is skipped.
            await DismissAsync();

            _allow?.Invoke(false, MessageName.Text);
        }

        private async void Button_Allow_OnClicked(Object sender, EventArgs e)
        {
            await DismissAsync();

            _allow?.Invoke(true, MessageName.Text);
        }
    }
}
