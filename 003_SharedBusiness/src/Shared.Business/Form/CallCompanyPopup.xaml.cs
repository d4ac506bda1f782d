/*
 * Bottom popup that takes a caller-supplied collection of phone company models and passes it to
 * its view model's DataSet.
 */
using System.Collections.ObjectModel;
using Shared.Business.Popups;
using Shared.Core.Extender;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace Shared.Business.Form
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CallCompanyPopup : BottomCollapsePopup
	{
		public CallCompanyPopup(ObservableCollection<PhoneCompanyModel> models)
		{
			InitializeComponent();
			// Passes the same collection, not a copy, so the caller's later changes reach the view
			// model.
			BindingContext.CastObject<CallCompanyPopupViewModel>().DataSet = models;
		}
	}
}
