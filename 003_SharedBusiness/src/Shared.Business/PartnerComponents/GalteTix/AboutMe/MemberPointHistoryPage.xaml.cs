/*
 * Builds a member point history page from its XAML and hands the page's list view control to the
 * page's view model.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Shared.Connect;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberPointHistoryPage : LfContentPage
    {
        public MemberPointHistoryPage()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the XAML-named SfListView
            // control that is passed to the view model here.
            BindingContext.CastObject<MemberPointHistoryPageViewModel>().SfListView = SfListView;
        }
    }
}
