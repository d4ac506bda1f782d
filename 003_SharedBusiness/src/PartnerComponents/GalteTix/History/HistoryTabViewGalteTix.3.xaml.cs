/*
 * Code-behind for a Grid-based history tab view whose layout comes from XAML compiled at build
 * time.
 */
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HistoryTabViewGalteTix : Grid
	{
        public HistoryTabViewGalteTix()
		{
			// Builds the XAML-declared content; named elements stay null until this call runs.
			InitializeComponent();
		}

    }
}
