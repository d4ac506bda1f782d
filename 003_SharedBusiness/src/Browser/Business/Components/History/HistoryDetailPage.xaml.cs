/*
 * Code-behind for a compiled XAML page deriving from Core.Widget.NoSwipeBackPage; its constructor
 * only loads the markup.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryDetailPage : Core.Widget.NoSwipeBackPage
    {
        public HistoryDetailPage()
        {
            // Named XAML elements stay null until this call returns, so constructor code using
            // them must follow it.
            InitializeComponent();
        }
    }
}
