/*
 * Builds the promotion page from its compiled XAML, then passes the constructor parameter to the
 * page's view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;

using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PromotionPage : LfContentPage
	{
		public PromotionPage(PromotionPageParam param)
		{
			this.InitializeComponent ();
			// Runs after InitializeComponent, so any binding context declared by the loaded XAML
			// is already in place.
			this.BindingContext.CastObject<PromotionPageViewModel>().UpdateParams(param);
		}
    }
}
