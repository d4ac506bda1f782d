/*
 * Builds a compiled XAML page whose constructor passes the caller's boolean callback to the page's
 * view model.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmExtraToAddressPage : LfContentPage {

		#region Init
		public ConfirmExtraToAddressPage(System.Action<bool> callback) {
			this.InitializeComponent();

			// Runs after InitializeComponent, so the binding context it casts must already be a
			// ConfirmExtraToAddressViewModel by then.
			this.BindingContext.CastObject<ConfirmExtraToAddressViewModel>().Callback = callback;
        }
		#endregion
	}
}
