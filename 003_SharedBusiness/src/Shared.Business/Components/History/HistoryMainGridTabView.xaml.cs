/*
 * Shows two booking-history grids as tabs and refreshes the view model of whichever tab becomes
 * selected. The constructor captures both grids' view models from their binding contexts once, and
 * the selection handler calls Update on the matching one.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Extender;
using Syncfusion.XForms.TabView;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryMainGridTabView : SfTabView
    {
        public HistoryMainGridViewModel HistoryMainGridViewModel { get; set; }
        public HistoryLimousineViewModel HistoryLimousineViewModel { get; set; }

        public HistoryMainGridTabView()
        {
            InitializeComponent();
            // Binding contexts are read after InitializeComponent so the grids already exist;
            // later Update calls go to these captured instances.
            HistoryMainGridViewModel = HistoryMainGrid.BindingContext.CastObject<HistoryMainGridViewModel>();
            HistoryLimousineViewModel = HistoryLimousineMainGrid.BindingContext.CastObject<HistoryLimousineViewModel>();
        }

        private HistoryMainGrid HistoryMainGrid => HistoryPageVm;

        private HistoryLimousineMainGrid HistoryLimousineMainGrid => HistoryLimousinePageVm;

        private void HistoryMainGridTabView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only index 0 refreshes the main grid; any other index refreshes the limousine grid.
            if (e.Index == 0)
                HistoryMainGridViewModel.Update();
            else
                HistoryLimousineViewModel.Update();
        }
    }
}
