/*
 * Creates a page that shows the history dashboard tab view, and defines the parameter object
 * passed to it, whose date range defaults to the last 30 days.
 */
using System;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.ApiHistory;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryPage : LfContentPage
    {
        public HistoryPage(string title, HistoryPageParam param)
        {
            InitializeComponent();
            // A blank or whitespace title leaves the page's existing Title unchanged.
            if (!string.IsNullOrWhiteSpace(title))
                Title = title;

            Content = new DashboardHistoryTabView(false, param);
        }
    }

    public class HistoryPageParam
    {
        public Action<ScheduleOrder> BookAgain { get; set; }
        public HistoryFilterStateEnum FilterState { get; set; }
        /// <summary>
        /// Each instance computes its range when created: ToDate is the current moment and FromDate
        /// 30 days before it, both converted with UiUtils.GetLongFromDateTime.
        /// </summary>
        public long FromDate = Shared.Business.Utilities.UiUtils.GetLongFromDateTime(DateTime.Now.AddDays(-30));
        public long ToDate = Shared.Business.Utilities.UiUtils.GetLongFromDateTime(DateTime.Now);

        public bool IsActive { get; set; }

        public HistoryPageParam()
        {
           
        }
    }
}
