/*
 * Shows a money-entry popup: the constructor loads the XAML and passes the parameters to the view
 * model taken from its binding context, while Show supplies default parameters when none are
 * given.
 */
using Rg.Plugins.Popup.Services;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EntryMoneyPopup
	{
		public EntryMoneyPopup(EntryMoneyParam entryMoneyParam)
		{
			InitializeComponent();

			// The view model comes from the binding context the XAML set up, so
			// InitializeComponent must run first.
			var viewModel = BindingContext.CastObject<EntryMoneyPopupViewModel>();
			viewModel.UpdateParam(entryMoneyParam);
		}
		public static void Show(EntryMoneyParam param)
		{
			if (param == null)
			{
				// A null argument gets parameters titled with the alert string, so the popup still
				// opens.
				param = new EntryMoneyParam
				{
					Title = Strings.Alert,
				};
			}

			var entryMoneyPopup = new EntryMoneyPopup(param)
			{
				Title = param.Title,
			};

			LfPopupPage.Show(entryMoneyPopup);
		}
	}
}
