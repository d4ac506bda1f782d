/*
 * Page class for a Xamarin.Forms page whose layout is declared in XAML and compiled at build time,
 * so the constructor's only job is to build that layout.
 */
using Plugin.StoreReview;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.CardGroup;
using Shared.Business.Components.CardGroup.GroupList;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Helper;
using Shared.Core.Widget;
using Shared.Data.Enum;
using Shared.Data.Models;
using Shared.Data.Models.Base;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;






using ListView = Syncfusion.ListView.XForms.SfListView;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderListPage : LfContentPage
    {
        public OrderListPage()
        {
            // This loads the XAML and assigns its named elements, so any code reading those
            // elements must run after this call.
            InitializeComponent();
        }
    }
}
