/*
 * Code-behind for a popup derived from BottomPopupPage. The constructor loads the compiled XAML,
 * then binds the page to the given label view model, so the page's bindings resolve against it.
 */
using Rg.Plugins.Popup.Extensions;
using Shared.Business.Resources;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Resources;

namespace Shared.Business.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VoiceRecognizerPopupPage : BottomPopupPage
    {
		public VoiceRecognizerPopupPage (LabelViewModel vm)
		{
			InitializeComponent ();
			
			BindingContext = vm;
        }
	}
}
