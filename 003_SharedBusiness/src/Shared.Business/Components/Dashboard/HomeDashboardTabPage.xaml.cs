/*
 * Code-behind for the home dashboard page. It builds the XAML, takes the view model from
 * BindingContext, and gives the view model a DashboardTabManager that wraps the page's SfTabView.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;

namespace Shared.Business.Components.Dashboard
{
    public partial class HomeDashboardTabPage
    {
        private readonly HomeDashboardTabPageViewModel _viewModel;
        public HomeDashboardTabPage()
        {
            InitializeComponent();
            // The view model must already be bound by InitializeComponent, because the manager is
            // attached to it on the next line.
            _viewModel = BindingContext.CastObject<HomeDashboardTabPageViewModel>();
            _viewModel.DashboardTabManager = new DashboardTabManager { SfTabView = SfTabView };
        }

        private void SfTabView_OnTabItemTapped(object sender, Syncfusion.XForms.TabView.TabItemTappedEventArgs e)
        {
        }

        private void SfTabView_OnSelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            // Passes the new tab index to the manager that the constructor attached.
            _viewModel.DashboardTabManager.OnSelectionChanged(e.Index);
        }
    }
}
