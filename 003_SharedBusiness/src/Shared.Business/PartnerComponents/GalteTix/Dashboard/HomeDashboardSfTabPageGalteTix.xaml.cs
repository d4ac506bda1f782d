/*
 * Code-behind for a dashboard page with tabs. The constructor takes the view model from the
 * XAML-set binding context and gives it a tab manager that wraps the page's SfTabView and five
 * header items, in the order header, activity, wallet, notify, account. Tab selection changes and
 * header taps are then passed to that manager, which holds the selected index.
 */
using System;
using System.Collections.ObjectModel;
using Shared.Business.Components.Dashboard;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.TabView;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    public partial class HomeDashboardSfTabPageGalteTix
    {
        private readonly HomeDashboardSfTabPageViewModelGalteTix _viewModelGalteTix;
        private IDashboardTabManager DashboardTabManager => _viewModelGalteTix.DashboardTabManager;
        public HomeDashboardSfTabPageGalteTix()
        {
            InitializeComponent();
            // This must follow InitializeComponent, since the binding context comes from the XAML.
            _viewModelGalteTix = BindingContext.CastObject<HomeDashboardSfTabPageViewModelGalteTix>();
            _viewModelGalteTix.DashboardTabManager = new DashboardTabManagerSfTabView()
            {
                SfTabView = SfTabView,
                TabItems = new ObservableCollection<DashboardTabManagerGalteTixModel>()
                {
                    new DashboardTabManagerGalteTixModel()
                    {
                        HeaderContent = HeaderTabItemHeaderContent
                    },

                    new DashboardTabManagerGalteTixModel()
                    {
                        HeaderContent = ActivityTabItemHeaderContent
                    },

                    new DashboardTabManagerGalteTixModel()
                    {
                        HeaderContent = WalletTabItemHeaderContent
                    },

                    new DashboardTabManagerGalteTixModel()
                    {
                        HeaderContent = NotifyTabItemHeaderContent
                    },

                    new DashboardTabManagerGalteTixModel()
                    {
                        HeaderContent = AccountTabItemHeaderContent
                    }
                }
            };
        }

        private void SfTabView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The manager is told the new index whenever the tab view's selection changes.
            DashboardTabManager.OnSelectionChanged(e.Index);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // The handler expects its sender to be a header whose first gesture recognizer is the
            // tap that carries the index.
            var tabItem = (TabItemHeaderContent)sender;
            var tapGesture = (TapGestureRecognizer)tabItem.GestureRecognizers[0];
            // A CommandParameter of "2" gives index 2; int.Parse throws if the parameter is not
            // integer text.
            int index = int.Parse(tapGesture.CommandParameter.ToString());
            // Tapping the tab that is already selected does nothing, so the index is not set
            // again.
            if (index == DashboardTabManager.SelectedIndex)
                return;
            DashboardTabManager.SelectedIndex = index;
        }
    }
}
