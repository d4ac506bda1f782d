/*
 * A MainGrid subclass whose layout is declared in XAML, compiled at build time and loaded by the
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    using Home.Main;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryMainGrid : MainGrid
    {
        public HistoryMainGrid()
        {
            // Creates the elements declared in the XAML markup; without this call they are never
            // built.
            InitializeComponent();
        }
    }
}
