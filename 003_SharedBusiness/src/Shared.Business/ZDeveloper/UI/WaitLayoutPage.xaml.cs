/*
 * Code-behind for a compiled XAML page; each new instance gets its own fresh ZWaitLayoutViewModel
 * as binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.MVVM;
using Syncfusion.ListView.XForms;

using Newtonsoft.Json;
using Shared.Core.Widget;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitLayoutPage : LfContentPage
    {
        public WaitLayoutPage()
        {
            InitializeComponent();
            BindingContext = new ZWaitLayoutViewModel();
        }
    }
}
