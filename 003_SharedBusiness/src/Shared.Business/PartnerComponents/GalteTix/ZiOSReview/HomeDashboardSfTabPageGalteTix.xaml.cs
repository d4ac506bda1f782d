/*
 * Builds a four-tab dashboard page. On construction it takes its view model from the binding
 * context and gives it a tab manager that wraps the SfTabView, with one model per tab header.
 * Selection changes from the tab view and taps on header contents both go through that manager. A
 * tap reads the tab index from the header's gesture recognizer and selects that tab only when it
 * differs from the current one.
 */
using Shared.Business.Components.Dashboard;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.GalteTix.Dashboard;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Syncfusion.XForms.TabView;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.ZiOSReview
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeDashboardSfTabPageGalteTix : LfContentPage
    {
        private readonly HomeDashboardSfTabPageViewModelGalteTix _viewModelGalteTix;
        private IDashboardTabManager DashboardTabManager => _viewModelGalteTix.DashboardTabManager;

        public HomeDashboardSfTabPageGalteTix()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which provides the BindingContext and the named
            // header controls used below.
            _viewModelGalteTix = BindingContext.CastObject<HomeDashboardSfTabPageViewModelGalteTix>();
            _viewModelGalteTix.DashboardTabManager = new DashboardTabManagerSfTabView
            {
                SfTabView = SfTabView,
                TabItems =
                    new ObservableCollection<DashboardTabManagerGalteTixModel>
                    {
                        new DashboardTabManagerGalteTixModel
                        {
                            // There are four entries, one per named header content, in the order
                            // header, activity, notify, account.
                            HeaderContent = HeaderTabItemHeaderContent
                        },
                        new DashboardTabManagerGalteTixModel
                        {
                            HeaderContent = ActivityTabItemHeaderContent
                        },
                        new DashboardTabManagerGalteTixModel
                        {
                            HeaderContent = NotifyTabItemHeaderContent
                        },
                        new DashboardTabManagerGalteTixModel
                        {
                            HeaderContent = AccountTabItemHeaderContent
                        },
                    }
            };
        }

        private void SfTabView_OnSelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            // Passes the index chosen in the tab view to the manager.
            DashboardTabManager.OnSelectionChanged(e.Index);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            var tabItemHeaderContent = (TabItemHeaderContent) sender;
            // The header's first gesture recognizer must be the tap recognizer, or this cast
            // throws.
            var tapGesture = (TapGestureRecognizer) tabItemHeaderContent.GestureRecognizers[0];
            // The CommandParameter holds the tab index as text, so "2" becomes 2. A non-numeric
            // value makes int.Parse throw.
            var tabIndex = int.Parse(tapGesture.CommandParameter.ToString());

            // Tapping the header of the tab that is already selected does nothing.
            if (tabIndex == DashboardTabManager.SelectedIndex) return;

            DashboardTabManager.SelectedIndex = tabIndex;
        }
    }
}
