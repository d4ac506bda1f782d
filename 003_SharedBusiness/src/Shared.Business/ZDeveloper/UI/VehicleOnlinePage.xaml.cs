/*
 * Declares a XAML-backed page built on LfContentPage, whose constructor loads the page's markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control.Helpers;

using Shared.Core;
using Shared.Core.Widget;
using Shared.Core.Converter;

using Shared.Business.Components.Home.Book;
using Shared.Business.Resources;

namespace Shared.Business.ZDeveloper.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VehicleOnlinePage : LfContentPage
	{
		public VehicleOnlinePage()
		{
			// Builds the controls declared in the page's XAML, which XamlCompilation compiles at
			// build time rather than parsing at runtime.
			InitializeComponent();
		}
    }
}
