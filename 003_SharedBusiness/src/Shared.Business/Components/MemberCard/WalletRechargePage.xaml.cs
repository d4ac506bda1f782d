/*
 * Code-behind for a build-time-compiled XAML page, derived from LfContentPage, whose constructor
 * only loads the markup-defined layout.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletRechargePage : LfContentPage
    {
        public WalletRechargePage()
        {
            // Builds the controls declared in the XAML; without this call the page renders empty.
            InitializeComponent();
        }
    }
}
