/*
 * Loads the page's compiled XAML, then starts the view model bound to its content.
 */
namespace Shared.Business.PartnerComponents.JalbeTor2023.Notify
{
    using Shared.Core.Extender;
    using Shared.Core.Widget;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotifyJALBETORPage : LfContentPage
    {
        public NotifyJALBETORPage()
        {
            this.InitializeComponent();   
            
            // Must follow InitializeComponent, because Content is only set once the XAML is
            // loaded.
            this.Content.BindingContext.CastObject<NotifyTabViewJalbeTorViewModel>().OnCreateView();
        }
    }
}
