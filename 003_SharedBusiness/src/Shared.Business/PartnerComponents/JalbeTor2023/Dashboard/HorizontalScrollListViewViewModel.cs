using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Dashboard;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.MVVM;
using Shared.Core.Utilities;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{
    /// <summary>
    /// View model of one highlight group on the dashboard: its name, at most maxDisplayItem places in a row
    /// (a tap books to the place, as in the group's page), and "see more" opening the group's page when it
    /// has more places.
    /// </summary>
    public class HorizontalScrollListViewViewModel : HighLightLocationListPageViewModel
    {
        private string _groupName;
        private HighlightGroup _group;

        public HorizontalScrollListViewViewModel()
        {
            ItemTapCommand = new DelegateCommand<DashboardHighLight>(HighLightTapItem, 500);
            SeeMoreIcon = new ViewViewModel(() => PageMap.Next(new HighLightLocationListPage(_group))) { IsVisible = false };
        }

        public DelegateCommand<DashboardHighLight> ItemTapCommand { get; }

        public ViewViewModel SeeMoreIcon { get; }

        public string GroupName
        {
            get => _groupName;
            set => SetProperty(ref _groupName, value);
        }

        public void UpdateData(List<DashboardHighLight> list, HighlightGroup group, int maxDisplayItem)
        {
            _group = group;
            GroupName = group?.GroupName;
            WidthRequest = (Utils.DeviceWidth - 24) / 2;
            ItemSize = WidthRequest + 70;
            list ??= new List<DashboardHighLight>();
            DataSet = new ObservableCollection<DashboardHighLight>(list.Take(maxDisplayItem));
            SeeMoreIcon.IsVisible = list.Count > maxDisplayItem;
        }
    }
}
