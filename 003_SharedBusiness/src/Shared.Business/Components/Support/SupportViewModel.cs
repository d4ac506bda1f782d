/*
 * Loads the customer help topics from the server into a list and opens each tapped topic's link in
 * a web view page. OnCreateView runs the base setup and then the load. When offline, the load
 * stops with a no-network state. Otherwise the controller's result feeds the success, no-result or
 * error state, and each outcome ends with RefreshComplete. Each item picks its Vi or En text
 * through SessionStore.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Form;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Strings = Shared.Business.Resources.Strings;
using Shared.Connect.Http;
using Shared.Core;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Syncfusion.DataSource.Extensions;
using Shared.Connect.Http.Core;

namespace Shared.Business.Components.Support
{
    public class SupportViewModel : WaitListViewViewModel<HelperNewItem>
    {
        /// <summary>
        /// One request instance is reused for every load.
        /// </summary>
        private readonly GetCustomerHelperRequest _request = new GetCustomerHelperRequest();

        public SupportViewModel() 
        {
           
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            await GenerateSupportItemInfo();
        }

        private async Task GenerateSupportItemInfo() 
        {
            // Without a connection no request is sent and the list shows the no-network state.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            await new GetCustomerHelperController().OnSubscribe(_request)
                                                .IsError(response => response.Helpers.Count == 0)
                                                .OnNoResult(r => SetNoResult(Strings.SupportEmpty))
                                                .OnError((i, response) => SetError(Strings.SupportEmpty))
                                                .OnFinish(RefreshComplete)
                                                .OnComplete(response =>
                                                {
                                                    // Each server entry becomes one HelperNewItem; a
                                                    // null Helpers list passes null to SetSuccess.
                                                    var items = 
                                                        response.Helpers?.Select(newResponse => new HelperNewItem(newResponse)).ToObservableCollection();
                                                    SetSuccess(items);
                                                }).GetAwaiter();
        }

        public override void ItemTappedExecute(HelperNewItem helper)
        {
            base.ItemTappedExecute(helper);
            // The tapped item's title, icon and link fill the web page, under the shared support
            // header.
            PageMap.Next(new WebViewPage(new WebViewPageParams()
            {
                Title = helper.Title, 
                Header = Strings.SSupport, 
                IsVisibleTitle = true, 
                VisibleImage = true, 
                ImageSource = helper.Icon, 
                TintColor = Colors.Primary, 
                WebUrl = helper.Link 
            }));
        }
    }

    public class HelperNewItem : BindableBase
    {
        public string Title { get; set; }

        public string Link { get; set; }

        public string Icon { get; set; }

        public HelperNewItem(HelperNewResponse helper)
        {
            // Each field chooses between its Vi and En values through
            // SessionStore.GetDefaultStrings.
            Title = SessionStore.GetDefaultStrings(helper.TitleVi, helper.TitleEn);
            Icon = SessionStore.GetDefaultStrings(helper.IconVi, helper.IconEn);
            Link = SessionStore.GetDefaultStrings(helper.LinkVi, helper.LinkEn);
        }
    }
}
