/*
 * Passes view lifecycle events to the tab manager that the page assigns. On create it selects the
 * home tab, and on appear and disappear it casts the manager to the matching interface. An
 * activity result with request code 7 restarts location updates.
 */
using System.Collections.Generic;
using Shared.Business.Components.Home.Main;
using Shared.Core.MVVM;
using Shared.Core.Widget;

namespace Shared.Business.Components.Dashboard
{
    public class HomeDashboardTabPageViewModel : ViewModel
    {
        public IDashboardTabManager DashboardTabManager { get; set; }

        public override void OnCreateView()
        {
            // Does nothing if the page has not yet assigned a manager.
            DashboardTabManager?.OnSelectionChanged(FooterMenuPosition.HomeDashboard);
        }

        /// <summary>
        /// A null manager skips the call, but a non-null manager that lacks IOnAppearView makes the
        /// cast throw.
        /// </summary>
        public override void OnAppearView()
        {
            ((IOnAppearView) DashboardTabManager)?.OnAppearView();
        }

        public override void OnDisappearView()
        {
            ((IOnDisappearView) DashboardTabManager)?.OnDisappearView();
        }

        public override async void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            if (requestCode == 7)
            {
                await LocationUpdateChanged.StartLocationUpdateWhenEnableGps();
            }
        }
    }
}
