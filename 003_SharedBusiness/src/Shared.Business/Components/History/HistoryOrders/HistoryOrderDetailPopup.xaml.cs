/*
 * Popup page that passes the order-detail parameter it is given to its view model, then closes
 * itself when its tap gesture fires.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Widget;
using Shared.Core.Extender;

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
            // Forwards param, which defaults to null, unchanged to the view model held in
            // BindingContext.
            this.BindingContext.CastObject<HistoryOrderDetailViewModel>().UpdateParam(param);
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // DismissAsync is called on the LfPopupPage type, not on this page instance.
            await LfPopupPage.DismissAsync();
        }
    }
}
