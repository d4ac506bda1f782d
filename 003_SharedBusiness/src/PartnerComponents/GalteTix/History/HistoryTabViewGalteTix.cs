/*
 * Grid-based history tab built from compiled XAML; the constructor loads the layout, then passes
 * the optional history parameter to the view model held in BindingContext.
 */
using Shared.Core.Extender;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	[XamlFilePath("PartnerComponents/GalteTix/History/HistoryTabViewGalteTix.xaml")]
	public partial class HistoryTabViewGalteTix : Grid
	{
		public HistoryTabViewGalteTix(bool isVisibleHeaderTab, Components.History.HistoryPageParam param = null)
		{
			InitializeComponent ();
			// A null param is passed on to UpdateParam unchanged.
			this.BindingContext.CastObject<HistoryTabViewGalteTixViewModel>().UpdateParam(param);
		}
	}
}
