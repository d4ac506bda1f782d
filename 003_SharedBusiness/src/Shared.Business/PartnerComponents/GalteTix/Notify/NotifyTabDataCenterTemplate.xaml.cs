/*
 * Code-behind for a XAML-compiled data template; the constructor loads its XAML-defined content
 * through InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Notify
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NotifyTabCenterDataTemplate : DataTemplate
	{
		public NotifyTabCenterDataTemplate ()
		{
			InitializeComponent ();
		}
	}
}
