/*
 * Shows a history tab that hosts one of two history grids and passes the tab's calls on to that
 * grid. The grid is chosen by whether any route in the session's regions books limousines. The
 * view builds itself from XAML, takes its view model from BindingContext, then hands the view
 * model the header flag and the page parameter. The view model passes parameters and tab update,
 * appear and disappear calls to the hosted grid's view model.
 */
using System.Linq;
using Shared.Business.Components.Dashboard;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardHistoryTabView : Grid
    {
        public DashboardHistoryTabView(bool isVisibleHeaderTab, HistoryPageParam param = null)
        {
            InitializeComponent();

            // The view model is read from the BindingContext after InitializeComponent, so this
            // step must follow it.
            var context = BindingContext.CastObject<DashboardHistoryTabViewViewModel>();
            context.UpdateParam(isVisibleHeaderTab, param);
        }
    }

    public class DashboardHistoryTabViewViewModel : Core.MVVM.ViewModel, ITabItem, ITabReload, ITabUpdate, ITabAppear
    {
        private bool _isVisibleHeaderTab;
        private View _contentView;

        public bool IsVisibleHeaderTab
        {
            get { return this._isVisibleHeaderTab; }
            set { this.SetProperty(ref _isVisibleHeaderTab, value); }
        }

        public View ContentView
        {
            get { return this._contentView; }
            set { this.SetProperty(ref _contentView, value); }
        }

        public DashboardHistoryTabViewViewModel()
        {
            // For example, one region with a BookingLimousine route selects the tabbed grid. With
            // no regions, Any returns false and the plain grid is used.
            var isEnable = SessionStore.Current.Regions.Any(c => c.Value.Routes.Any(route => route.RouteOption.RouteActionType == RouteActionType.BookingLimousine));
            if (isEnable)
            {
                this.ContentView = new HistoryMainGridTabView();
            }
            else
            {
                this.ContentView = new HistoryMainGrid();
            }
        }

        public void UpdateParam(bool isVisibleHeaderTab, HistoryPageParam param)
        {
            this.IsVisibleHeaderTab = isVisibleHeaderTab;

            // The tabbed grid exposes its view model through a property, and the plain grid's
            // BindingContext is tried otherwise. If neither implements IUpdateParam, context is
            // null and param is dropped.
            var context = (this.ContentView as HistoryMainGridTabView)?.HistoryMainGridViewModel ?? this.ContentView.BindingContext as Core.Interface.IUpdateParam<HistoryPageParam>;
            context?.UpdateParam(param);
        }

        public void OnTabReload()
        {
            // A reload shows the header again, whatever flag the constructor received.
            this.IsVisibleHeaderTab = true;

            this.OnCreateView();
        }

        public void OnTabUpdate()
        {
            // A content view whose BindingContext is not an ITabItem gets no update. Appear and
            // disappear below behave the same way.
            var context = this.ContentView.BindingContext as ITabItem;
            context?.OnTabUpdate();
        }

        public void OnTabAppearView()
        {
            var context = this.ContentView.BindingContext as ITabItem;
            context?.OnTabAppearView();
        }

        public void OnTabDisappearView()
        {
            var context = this.ContentView.BindingContext as ITabItem;
            context?.OnTabDisappearView();
        }
    }
}
