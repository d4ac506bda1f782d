/*
 * Builds a bottom popup page and passes the caller's title, as the subtitle, and the string
 * callback to the view model in its BindingContext.
 */
using System;

using Rg.Plugins.Popup.Services;

using Shared.Core.Extender;

using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EntryPopupPage : BottomPopupPage
	{
        public EntryPopupPage(string title, Action<string> callback)
		{
			InitializeComponent();

            BindingContext.CastObject<EntryPopupPageViewModel>().SubTitle = title;
            BindingContext.CastObject<EntryPopupPageViewModel>().Callback = callback;
		}
	}
}
