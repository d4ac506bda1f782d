/*
 * Code-behind for a compiled XAML view extending MainGrid, whose constructor only loads its
 * markup.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.Components.Branch.Delivery
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class OrderDriverInfoFragment : MainGrid
	{
		public OrderDriverInfoFragment () {
			// Builds the controls declared in the paired XAML, so it must run before any of them
			// are accessed.
			InitializeComponent();
		}
	}
}
