/*
 * A page whose checkbox starts checked and flips on each tap, and whose policy tap pushes a web
 * view page showing the terms-of-use address.
 */
using System;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Connect;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Permissions
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AlertLocationPermissionPage : LfContentPage
    {
        public AlertLocationPermissionPage ()
		{
            InitializeComponent();

            // This must follow InitializeComponent, because CheckBox exists only once the XAML is
            // loaded.
            CheckBox.IsChecked = true;
		}

        private void OnCheck_OnTapped(object sender, EventArgs e)
        {
            CheckBox.IsChecked = !CheckBox.IsChecked;
        }

        private void Policy_OnTapped(object sender, EventArgs e)
        {
            // The terms URL is filled in with the current NetStore admin value before the page is
            // pushed.
            PageMap.Next(new WebViewPage(new WebViewPageParams
            {
                Header = Strings.TermOfUsed,
                WebUrl = ConfigSystem.TermOfUserUrl.Formats(NetStore.Current.Admin),
            }));
        }
    }
}
