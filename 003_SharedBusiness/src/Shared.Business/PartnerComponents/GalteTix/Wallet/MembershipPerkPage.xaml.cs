/*
 * Loads the signed-in user's membership perks and opens a tapped perk's link in a web view. The
 * page passes view creation on to the view model in its content's binding context. That view model
 * calls the perk controller with the stored phone and password. It then turns each returned model
 * into an item view model and sets the wait-list base to an error, no-result or success state.
 */
using System;
using System.Linq;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.Wallet;
using Shared.Connect.Http.Core;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MembershipPerkPage
    {
        public MembershipPerkPage()
        {
            InitializeComponent();
        }

        public override void OnCreateView()
        {
            // Relies on the XAML having bound Content to a MembershipPerkPageViewModel.
            Content.BindingContext.CastObject<MembershipPerkPageViewModel>().OnCreateView();
        }
    }

    public class MembershipPerkPageViewModel : WaitListViewViewModel<MembershipPerkItemViewModel>
    {
        public override async void OnCreateView()
        {
            // A response with null Data is reported through its Message as an error. Because the
            // method is async void, the page's call returns before the request finishes.
            await new GetMembershipPerkController()
                  .OnSubscribe(new GetMembershipPerkRequest
                  {
                      PhoneNumber = SessionStore.User.Phone,
                      Password = SessionStore.User.Password
                  })
                  .IsError(response => response.Data == null)
                  .OnError((i, response) => { SetError(response.Message); })
                  .OnNoResult(res => { SetNoResult(""); })
                  .OnFinish(SetSuccess)
                  .OnComplete(response =>
                  {
                      // When Models is null, no list is set here.
                      if (response.Models != null)
                      {
                          SetSuccess(response.Models.Select(model => new MembershipPerkItemViewModel(model)).ToObservableCollection());
                      }
                  });
        }

        public override void ItemTappedExecute(MembershipPerkItemViewModel t)
        {
            // The item's text becomes the header, and the model's Url is loaded under the fixed
            // perk title.
            PageMap.ShowWebView(new WebViewPageParams
            {
                Title = Strings.MembershipPerk,
                Header = t.Text,
                WebUrl = t.Model.Url
            });
        }
    }

    public class MembershipPerkItemViewModel : IconTextViewModel<string, MembershipPerkItemModel>
    {
        public bool IsImage { get; set; }

        public MembershipPerkItemViewModel(MembershipPerkItemModel model) : base((Action)null)
        {
            Model = model;
            // The icon string is kept as IconText either way, so IsImage is what tells an image
            // path from other icon text.
            IsImage = Utils.IsValidImagePath(model.Icon);
            IconText = model.Icon;
            Text = model.Text;
        }
    }
}
