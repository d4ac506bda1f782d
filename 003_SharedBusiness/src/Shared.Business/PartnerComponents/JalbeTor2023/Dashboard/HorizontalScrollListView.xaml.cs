/*
 * Builds a horizontal list of dashboard highlights by loading the view's layout, then passing the
 * highlights, their group and a display limit to its view model.
 */
using System.Collections.Generic;
using Shared.Connect.Http.Sync.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Extender;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HorizontalScrollListView : StackLayout
    {
        public HorizontalScrollListView(List<Components.Dashboard.DashboardHighLight> list, HighlightGroup group, int maxDisplayItem)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so BindingContext must already hold a
            // HorizontalScrollListViewViewModel when the data is handed over.
            BindingContext.CastObject<HorizontalScrollListViewViewModel>()            
                .UpdateData(list, group, maxDisplayItem);
        }
    }
}
