/*
 * Builds the page's XAML on init and passes two entry fields to JsEvent.FillGap, each with a
 * callback that runs OnClickNext.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Extensions;
using Shared.Core;
using Shared.Core.Config;
using Shared.Core.Enum;
using Shared.Core.Helper;
using Shared.Core.Op;
using Shared.Core.Service;
using Shared.Core.Widget;
using CorePriceHelper = Shared.Core.Helper.PriceHelper;

namespace Shared.Business.Components.Branch.Delivery
{
	[XamlCompilation(XamlCompilationOptions.Compile)]

	public partial class OrderConfirmPage : NoSwipeBackPage
	{
		protected override void onInit()
		{
			// This must run first: it creates the named XAML entries, which are null before it
			// runs.
			InitializeComponent();

			JsEvent.FillGap(RecvFullNameEntry, () => OnClickNext());
			JsEvent.FillGap(RecvPhoneEntry, () => OnClickNext());
		}
	}
}
