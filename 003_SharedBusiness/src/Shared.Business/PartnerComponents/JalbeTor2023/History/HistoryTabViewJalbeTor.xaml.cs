/*
 * Loads a history tab grid from its XAML and passes the optional page parameter to the view model
 * serving as its binding context.
 */
using Rg.Plugins.Popup.Services;
using Shared.Business.Components;
using Shared.Business.Components.History;
using Shared.Core.Extender;
using Shared.Core.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor2023.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryTabViewJalbeTor : Grid
    {
        public HistoryTabViewJalbeTor(bool isVisibleHeaderTab, HistoryPageParam param = null)
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, which loads the XAML that supplies this binding
            // context.
            this.BindingContext.CastObject<HistoryTabViewJalbeTorViewModel>().UpdateParam(param);
        }
    }
}
