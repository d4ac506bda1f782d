/*
 * A layout block that shows the user's referral code, which is their phone number, and offers two
 * tap actions. One opens the driver sign-up page in the system browser. The other shares the
 * referral code through the platform share sheet.
 */
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.Widget;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Colors = Shared.Core.Resources.Colors;
using FontDimen = Shared.Core.Resources.FontDimen;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverJoinApp : StackLayout
    {
        public DriverJoinApp()
        {
            InitializeComponent();
            LabelRefCode.Text = Strings.UserRefcodeDefault + ": " + SessionStore.User.Phone;
        }

        async void DriverJoin_OnTapped(object sender, EventArgs e)        
        {                                    
            // The sign-up URL is built by filling the configured template with
            // SessionStore.Net.Admin. SystemPreferred lets the platform pick its in-app browser
            // when one is available.
            await Browser.OpenAsync(ConfigSystem.JoinDriverAppUrl.Formats(SessionStore.Net.Admin), new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = Core.Resources.Colors.Primary,
                PreferredControlColor = Shared.Business.Resources.Colors.White
            });
        }

        async void RefCode_OnTapped(object sender, EventArgs e)
        {
            // The shared text pairs the referral label with the user's phone number, and the share
            // sheet title includes the app name.
            await Share.RequestAsync(new ShareTextRequest
            {
                Text = Strings.UserRefcodeDefaultApp + ": " + SessionStore.User.Phone,
                Title = "Chia sẻ mã giới thiệu " + CoreStore.Current.AppName
            });
        }
    }
}
