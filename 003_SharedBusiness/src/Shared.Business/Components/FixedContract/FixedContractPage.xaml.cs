/*
 * Code-behind for a page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;

namespace Shared.Business.Components.FixedContract {

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FixedContractPage : LfContentPage {
		public FixedContractPage() {
			// Elements named in the XAML stay unset until this call builds them.
			InitializeComponent();
		}
	}
}
