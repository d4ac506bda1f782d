using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Widget;
using Shared.Core.Keyboard;
using Shared.Core.Extender;
using Shared.Core.OnFormsBase;
using Shared.Core.Settings;
using Shared.Core.NotifyPropertyChanged;
using Shared.Core.Widget.FormItem;
using Shared.Connect.Api;
using Shared.Connect.Api.Param;
using Shared.Connect.Api.Response;
using Shared.Business.Components.Mall;

namespace Shared.Business.Components.History.HistoryOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    
    /// <summary>
    /// 訂單更新歷程詳情
    /// </summary>
    public partial class HistoryOrderDetailPopup : LfPopupPage
    {
        public HistoryOrderDetailPopup(OrderDetailParam param = null) : base()
        {
            InitializeComponent();
            this.BindingContext.CastObject<HistoryOrderDetailViewModel>().UpdateParam(param);
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            await LfPopupPage.DismissAsync();
        }
    }
}
