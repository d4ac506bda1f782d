using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryDetailPage : NoSwipeBackPage
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryDetailPage"/> class.
        /// </summary>
        /// <param name="history">History model</param>
        /// <param name="param">Page data passed</param>
        public HistoryDetailPage(HistoryModel history, HistoryPageParam param)
        {
            // Runs first because the next line reads the view model from BindingContext, which is
            // only set once the page's XAML is loaded.
            this.InitializeComponent();
            // Hands the page data and history to the view model.
            ObjectExtender.CastObject<HistoryDetailViewModel>(this.BindingContext).UpdateParam(param, history);
        }

        #endregion
    }
}
