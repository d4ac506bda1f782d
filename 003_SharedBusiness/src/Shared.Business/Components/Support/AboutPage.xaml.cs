/*
 * Page whose layout comes entirely from its XAML, compiled at build time.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Support
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : LfContentPage
	{
		public AboutPage ()
		{
            // Builds the controls declared in XAML; without this call the page shows nothing.
            InitializeComponent();
        }
	}
}
