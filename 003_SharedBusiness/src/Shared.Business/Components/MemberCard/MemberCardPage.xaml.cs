/*
 * Displays a member card by replacing the page's XAML content with a MemberCardTabView and passing
 * the card-detail response to that view's MemberCardViewModel.
 */
using Shared.Business.Storage;
using Shared.Core.Constant;
using Shared.Core.Extender;
using Shared.Connect.Http;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberCardPage : LfContentPage {
        public MemberCardPage(CustGetCardDetailV3Response response) {
            InitializeComponent();

            Content = new MemberCardTabView();
            Content.BindingContext.CastObject<MemberCardViewModel>().UpdateParam(response);
        }
    }
}
