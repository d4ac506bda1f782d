/*
 * Hosts a four-tab dashboard whose tab logic lives in a tab manager stored on the view model. The
 * constructor builds that manager from the named tab view and header items. Selection changes and
 * header taps are then forwarded to it, so both handlers depend on the constructor having run
 * first.
 */
using System;
using System.Collections.ObjectModel;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Components.Dashboard;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using SelectionChangedEventArgs = Syncfusion.XForms.TabView.SelectionChangedEventArgs;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard;

public partial class HomeDashboardSfTabPageJalbeTor : LfContentPage
{
    private HomeDashboardSfTabPageViewModelJalbeTor _viewModelGalteTix;
    /// <summary>
    /// Reads through the view model, so it yields the manager assigned in the constructor.
    /// </summary>
    private IDashboardTabManager DashboardTabManager => _viewModelGalteTix.DashboardTabManager;

    public HomeDashboardSfTabPageJalbeTor(HomeDashboardSfTabPageViewModelJalbeTor vm)
    {
        InitializeComponent();
        _viewModelGalteTix = vm;

        BindingContext = vm;

        // Runs after InitializeComponent because the named controls are assigned only then.
        _viewModelGalteTix.DashboardTabManager = new DashboardTabManagerJalbeTor
        {
            SfTabView = SfTabView,
            TabItems = new ObservableCollection<TabItemHeaderContent>
            {
                HeaderTabItemHeaderContent,
                ActivityTabItemHeaderContent,
                PromotionTabItemHeaderContent,
                AccountTabItemHeaderContent
            }
        };
    }

    private void SfTabView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        DashboardTabManager.OnSelectionChanged(e.Index);
    }

    private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
    {
        var tab = (TabItemHeaderContent)sender;
        // Expects the header's first recognizer to be a tap whose CommandParameter parses as an
        // integer, e.g. "2" gives index 2; anything else throws.
        var tapGestureRecognizer = (TapGestureRecognizer)tab.GestureRecognizers[0];
        var index = int.Parse(tapGestureRecognizer.CommandParameter.ToString());

        // Tapping the current tab returns early, so the setter is not called again.
        if (index == DashboardTabManager.SelectedIndex) return;

        DashboardTabManager.SelectedIndex = index;
    }
}
